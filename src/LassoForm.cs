/*
 * Floating always-on-top lasso tool window with start and cancel buttons, a color swatch, an Apply
 * button and a width box. It passes each event straight to MainForm handlers. BlurWidth exposes
 * the width box for callers to read, and Display restyles Apply after the base setup runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PrintingPosters
{
	public class LassoForm : BaseDialogForm
	{
		private IContainer components = null;
		public NumericUpDown nbBlurWidth;
		private Label label6;
		public System.Windows.Forms.Button btnMagneticLassoCancel;
		private Label label5;
		/// <summary>
		/// Its BackColor starts as RoyalBlue and serves as the lasso color swatch.
		/// </summary>
		public System.Windows.Forms.Button btnContourColor;
		public System.Windows.Forms.Button btnMagicLasso;
		public ColorButton.ColorButton btnApply;
		/// <summary>
		/// Live decimal value of nbBlurWidth. It ranges from 0 to 100 under the NumericUpDown
		/// defaults and starts at 5.
		/// </summary>
		public decimal BlurWidth
		{
			get { return nbBlurWidth.Value; }
		}
		protected override void SetToolTips()
		{
			ToolTips.SetToolTip(btnMagicLasso, "Start Lasso");
			ToolTips.SetToolTip(btnMagneticLassoCancel, "Cancel Lasso");
			ToolTips.SetToolTip(btnContourColor, "Lasso Color");
			ToolTips.SetToolTip(btnApply, "Apply Lasso");
			ToolTips.SetToolTip(nbBlurWidth, "Smooth Width");
		}
		/// <summary>
		/// Runs the base display first, then applies the shared color styling to btnApply.
		/// </summary>
		public override void Display(FormMain form)
		{
			base.Display(form);
			BaseDialogForm.SetColorForButton(btnApply);
		}
		public LassoForm()
		{
			InitializeComponent();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LassoForm));
			this.nbBlurWidth = new System.Windows.Forms.NumericUpDown();
			this.label6 = new System.Windows.Forms.Label();
			this.btnMagneticLassoCancel = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.btnContourColor = new System.Windows.Forms.Button();
			this.btnMagicLasso = new System.Windows.Forms.Button();
			this.btnApply = new ColorButton.ColorButton();
			((System.ComponentModel.ISupportInitialize)(this.nbBlurWidth)).BeginInit();
			this.SuspendLayout();
			this.nbBlurWidth.Location = new System.Drawing.Point(46, 56);
			this.nbBlurWidth.Name = "nbBlurWidth";
			this.nbBlurWidth.Size = new System.Drawing.Size(40, 20);
			this.nbBlurWidth.TabIndex = 33;
			this.nbBlurWidth.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.nbBlurWidth.ValueChanged += new System.EventHandler(this.nbBlurWidth_ValueChanged);
			this.nbBlurWidth.Leave += new System.EventHandler(this.nbBlurWidth_Leave);
			this.label6.Location = new System.Drawing.Point(6, 56);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(40, 24);
			this.label6.TabIndex = 32;
			this.label6.Text = "Border Width";
			this.btnMagneticLassoCancel.BackColor = System.Drawing.Color.White;
			this.btnMagneticLassoCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnMagneticLassoCancel.BackgroundImage")));
			this.btnMagneticLassoCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnMagneticLassoCancel.Location = new System.Drawing.Point(43, 24);
			this.btnMagneticLassoCancel.Name = "btnMagneticLassoCancel";
			this.btnMagneticLassoCancel.Size = new System.Drawing.Size(22, 22);
			this.btnMagneticLassoCancel.TabIndex = 30;
			this.btnMagneticLassoCancel.Click += new System.EventHandler(this.btnMagneticLassoCancel_Click);
			this.label5.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label5.Location = new System.Drawing.Point(88, 24);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(40, 23);
			this.label5.TabIndex = 29;
			this.label5.Text = "Lasso Color";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnContourColor.BackColor = System.Drawing.Color.RoyalBlue;
			this.btnContourColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnContourColor.Location = new System.Drawing.Point(128, 24);
			this.btnContourColor.Name = "btnContourColor";
			this.btnContourColor.Size = new System.Drawing.Size(22, 22);
			this.btnContourColor.TabIndex = 28;
			this.btnContourColor.Click += new System.EventHandler(this.btnContourColor_Click);
			this.btnMagicLasso.BackColor = System.Drawing.Color.White;
			this.btnMagicLasso.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnMagicLasso.BackgroundImage")));
			this.btnMagicLasso.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnMagicLasso.Location = new System.Drawing.Point(11, 24);
			this.btnMagicLasso.Name = "btnMagicLasso";
			this.btnMagicLasso.Size = new System.Drawing.Size(22, 22);
			this.btnMagicLasso.TabIndex = 27;
			this.btnMagicLasso.TabStop = false;
			this.btnMagicLasso.Click += new System.EventHandler(this.btnMagicLasso_Click);
			this.btnApply.Active = true;
			this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnApply.ButtonStyle = ColorButton.ColorButton.ButtonStyles.HorizontalGradient;
			this.btnApply.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.btnApply.GradientStyle = ColorButton.ColorButton.GradientStyles.Elliptical;
			this.btnApply.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
			this.btnApply.HoverColorA = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(191)))), ((int)(((byte)(191)))));
			this.btnApply.HoverColorB = System.Drawing.Color.White;
			this.btnApply.Location = new System.Drawing.Point(89, 54);
			this.btnApply.Name = "btnApply";
			this.btnApply.NormalBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(191)))), ((int)(((byte)(191)))));
			this.btnApply.NormalColorA = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
			this.btnApply.NormalColorB = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(231)))), ((int)(((byte)(239)))));
			this.btnApply.Size = new System.Drawing.Size(62, 24);
			this.btnApply.SmoothingQuality = ColorButton.ColorButton.SmoothingQualities.AntiAlias;
			this.btnApply.TabIndex = 34;
			this.btnApply.Text = "Apply";
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(160, 88);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.nbBlurWidth);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.btnMagneticLassoCancel);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.btnContourColor);
			this.Controls.Add(this.btnMagicLasso);
			this.Name = "LassoForm";
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.Controls.SetChildIndex(this.btnMagicLasso, 0);
			this.Controls.SetChildIndex(this.btnContourColor, 0);
			this.Controls.SetChildIndex(this.label5, 0);
			this.Controls.SetChildIndex(this.btnMagneticLassoCancel, 0);
			this.Controls.SetChildIndex(this.label6, 0);
			this.Controls.SetChildIndex(this.nbBlurWidth, 0);
			this.Controls.SetChildIndex(this.btnApply, 0);
			((System.ComponentModel.ISupportInitialize)(this.nbBlurWidth)).EndInit();
			this.ResumeLayout(false);
		}
		protected override void SetUcheckMenuItem()
		{
			MainForm.SetLassoFormUncheck();
		}
		private void btnMagicLasso_Click(object sender, EventArgs e)
		{
			this.MainForm.btnMagicLasso_Click(sender, e);
		}
		private void btnMagneticLassoCancel_Click(object sender, EventArgs e)
		{
			this.MainForm.btnMagneticLassoCancel_Click(sender, e);
		}
		private void nbBlurWidth_ValueChanged(object sender, EventArgs e)
		{
			this.MainForm.nbBlurWidth_ValueChanged(sender, e);
		}
		/// <summary>
		/// Leave fires when focus exits the box, giving MainForm a second hook beside ValueChanged.
		/// </summary>
		private void nbBlurWidth_Leave(object sender, EventArgs e)
		{
			this.MainForm.nbBlurWidth_Leave(sender, e);
		}
		private void btnContourColor_Click(object sender, EventArgs e)
		{
			this.MainForm.btnContourColor_Click(sender, e);
		}
		private void btnApply_Click(object sender, EventArgs e)
		{
			this.MainForm.btnApply_Click(sender, e);
		}
		protected override string GetCaption()
		{
			return "Lasso Tool";
		}
	}
}
