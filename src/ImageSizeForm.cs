/*
 * Small always-on-top tool window for scaling the image: three 22×22 buttons and a percent box,
 * whose events are all passed unchanged to the matching handlers on MainForm. The form holds no
 * scaling state of its own.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PrintingPosters
{
	public class ImageSizeForm : BaseDialogForm
	{
		private IContainer components = null;
		public Button btnImageSize100;
		public Button btnImageSizeDecrease;
		public Button btnImageSizeIncrease;
		/// <summary>
		/// Ranges from 0 (the NumericUpDown default minimum) to 500 and starts at 100. The
		/// forwarded sender is this control.
		/// </summary>
		public NumericUpDown nbImageSize;
		private Label label4;
		public ImageSizeForm()
		{
			InitializeComponent();
		}
		protected override void SetToolTips()
		{
			ToolTips.SetToolTip(btnImageSize100, "Original Image Size");
			ToolTips.SetToolTip(btnImageSizeIncrease, "Increase image size by 10% from current");
			ToolTips.SetToolTip(btnImageSizeDecrease, "Decrease image size by 10% from current");
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ImageSizeForm));
			this.btnImageSize100 = new System.Windows.Forms.Button();
			this.btnImageSizeDecrease = new System.Windows.Forms.Button();
			this.btnImageSizeIncrease = new System.Windows.Forms.Button();
			this.nbImageSize = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.nbImageSize)).BeginInit();
			this.SuspendLayout();
			this.btnImageSize100.BackColor = System.Drawing.Color.White;
			this.btnImageSize100.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnImageSize100.BackgroundImage")));
			this.btnImageSize100.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnImageSize100.Location = new System.Drawing.Point(54, 27);
			this.btnImageSize100.Name = "btnImageSize100";
			this.btnImageSize100.Size = new System.Drawing.Size(22, 22);
			this.btnImageSize100.TabIndex = 16;
			this.btnImageSize100.Click += new System.EventHandler(this.btnImageSize100_Click);
			this.btnImageSizeDecrease.BackColor = System.Drawing.Color.White;
			this.btnImageSizeDecrease.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnImageSizeDecrease.BackgroundImage")));
			this.btnImageSizeDecrease.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnImageSizeDecrease.Location = new System.Drawing.Point(33, 27);
			this.btnImageSizeDecrease.Name = "btnImageSizeDecrease";
			this.btnImageSizeDecrease.Size = new System.Drawing.Size(22, 22);
			this.btnImageSizeDecrease.TabIndex = 15;
			this.btnImageSizeDecrease.Click += new System.EventHandler(this.btnImageSizeDecrease_Click);
			this.btnImageSizeIncrease.BackColor = System.Drawing.Color.White;
			this.btnImageSizeIncrease.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnImageSizeIncrease.BackgroundImage")));
			this.btnImageSizeIncrease.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnImageSizeIncrease.Location = new System.Drawing.Point(12, 27);
			this.btnImageSizeIncrease.Name = "btnImageSizeIncrease";
			this.btnImageSizeIncrease.Size = new System.Drawing.Size(22, 22);
			this.btnImageSizeIncrease.TabIndex = 14;
			this.btnImageSizeIncrease.Click += new System.EventHandler(this.btnImageSizeIncrease_Click);
			this.nbImageSize.Location = new System.Drawing.Point(80, 28);
			this.nbImageSize.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
			this.nbImageSize.Name = "nbImageSize";
			this.nbImageSize.Size = new System.Drawing.Size(48, 20);
			this.nbImageSize.TabIndex = 17;
			this.nbImageSize.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.nbImageSize.ValueChanged += new System.EventHandler(this.nbImageSize_ValueChanged);
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label4.Location = new System.Drawing.Point(128, 29);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(16, 16);
			this.label4.TabIndex = 18;
			this.label4.Text = "%";
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(152, 56);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.nbImageSize);
			this.Controls.Add(this.btnImageSize100);
			this.Controls.Add(this.btnImageSizeDecrease);
			this.Controls.Add(this.btnImageSizeIncrease);
			this.Name = "ImageSizeForm";
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.Controls.SetChildIndex(this.btnImageSizeIncrease, 0);
			this.Controls.SetChildIndex(this.btnImageSizeDecrease, 0);
			this.Controls.SetChildIndex(this.btnImageSize100, 0);
			this.Controls.SetChildIndex(this.nbImageSize, 0);
			this.Controls.SetChildIndex(this.label4, 0);
			((System.ComponentModel.ISupportInitialize)(this.nbImageSize)).EndInit();
			this.ResumeLayout(false);
		}
		/// <summary>
		/// Delegates to MainForm.SetImageSizeFormUncheck, so BaseDialogForm's uncheck step is
		/// handled there.
		/// </summary>
		protected override void SetUcheckMenuItem()
		{
			MainForm.SetImageSizeFormUncheck();
		}
		private void btnImageSizeIncrease_Click(object sender, EventArgs e)
		{
			this.MainForm.mnIncreas10_Click(sender, e);
		}
		private void btnImageSizeDecrease_Click(object sender, EventArgs e)
		{
			this.MainForm.mnDecrease10_Click(sender, e);
		}
		private void btnImageSize100_Click(object sender, EventArgs e)
		{
			this.MainForm.mnOriginalSize_Click(sender, e);
		}
		/// <summary>
		/// Raised for every value change, whether it comes from arrow steps or from code.
		/// </summary>
		private void nbImageSize_ValueChanged(object sender, EventArgs e)
		{
			this.MainForm.nbImageSize_ValueChanged(sender, e);
		}
		protected override string GetCaption()
		{
			return "Image Size Tool";
		}
	}
}
