/*
 * A small text-tool window whose seven controls each forward their event straight to a matching
 * handler on MainForm, so the dialog keeps no text state of its own. The constructor builds and
 * wires the controls through InitializeComponent. Only the font-list handler checks that MainForm
 * is set before forwarding. Display calls the base version first, then unhooks
 * form.UnableDuringText from the dialog's Click, colours the Apply and Edit buttons and fills the
 * font list.
 */
#region Using directives

using System;
using System.Timers;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using FontCombo;

#endregion

namespace PrintingPosters
{
	public class TextForm : BaseDialogForm
	{
		public System.Windows.Forms.Button btnTextObjectDelete;
		public System.Windows.Forms.NumericUpDown nbFontSize;
		public System.Windows.Forms.Button btnFontColor;
		public System.Windows.Forms.Button btnNewFontObject;
		public FontCombo.FontComboBox fontComboBox1;
		public ColorButton.ColorButton btnEditText;
		public ColorButton.ColorButton btnApply;

		private System.ComponentModel.IContainer components = null;

		public TextForm()
		{
			InitializeComponent();
			this.TopLevel = true;
		}

		protected override void Dispose(bool disposing)
		{
			// The container is disposed only on an explicit Dispose, not from the finalizer path.
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			var resources = new System.Resources.ResourceManager(typeof(TextForm));
			
			this.btnTextObjectDelete = new System.Windows.Forms.Button();
			this.nbFontSize = new System.Windows.Forms.NumericUpDown();
			this.btnFontColor = new System.Windows.Forms.Button();
			this.btnNewFontObject = new System.Windows.Forms.Button();
			this.fontComboBox1 = new FontCombo.FontComboBox();
			this.btnEditText = new ColorButton.ColorButton();
			this.btnApply = new ColorButton.ColorButton();
			((System.ComponentModel.ISupportInitialize)(this.nbFontSize)).BeginInit();
			this.SuspendLayout();

			// 
			// btnTextObjectDelete
			// 
			this.btnTextObjectDelete.BackColor = System.Drawing.Color.White;
			this.btnTextObjectDelete.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnTextObjectDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnTextObjectDelete.Image")));
			this.btnTextObjectDelete.Location = new System.Drawing.Point(8, 56);
			this.btnTextObjectDelete.Name = "btnTextObjectDelete";
			this.btnTextObjectDelete.Size = new System.Drawing.Size(24, 24);
			this.btnTextObjectDelete.TabIndex = 14;
			this.btnTextObjectDelete.Click += new System.EventHandler(this.btnTextObjectDelete_Click);
			// 
			// nbFontSize
			// 
			this.nbFontSize.Location = new System.Drawing.Point(152, 27);
			this.nbFontSize.Name = "nbFontSize";
			this.nbFontSize.Size = new System.Drawing.Size(48, 20);
			this.nbFontSize.TabIndex = 11;
			this.nbFontSize.Value = new decimal(new int[] {
																												  10,
																												  0,
																												  0,
																												  0});
			this.nbFontSize.ValueChanged += new System.EventHandler(this.nbFontSize_ValueChanged);
			// 
			// btnFontColor
			// 
			this.btnFontColor.BackColor = System.Drawing.Color.White;
			this.btnFontColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnFontColor.Image = ((System.Drawing.Image)(resources.GetObject("btnFontColor.Image")));
			this.btnFontColor.Location = new System.Drawing.Point(120, 24);
			this.btnFontColor.Name = "btnFontColor";
			this.btnFontColor.Size = new System.Drawing.Size(24, 24);
			this.btnFontColor.TabIndex = 10;
			this.btnFontColor.Click += new System.EventHandler(this.btnFontColor_Click);
			// 
			// btnNewFontObject
			// 
			this.btnNewFontObject.BackColor = System.Drawing.Color.White;
			this.btnNewFontObject.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnNewFontObject.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btnNewFontObject.Image = ((System.Drawing.Image)(resources.GetObject("btnNewFontObject.Image")));
			this.btnNewFontObject.Location = new System.Drawing.Point(8, 24);
			this.btnNewFontObject.Name = "btnNewFontObject";
			this.btnNewFontObject.Size = new System.Drawing.Size(24, 24);
			this.btnNewFontObject.TabIndex = 8;
			this.btnNewFontObject.Click += new System.EventHandler(this.btnNewFontObject_Click);
			// 
			// fontComboBox1
			// 
      this.fontComboBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.fontComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.fontComboBox1.IntegralHeight = false;
			this.fontComboBox1.Location = new System.Drawing.Point(40, 56);
			this.fontComboBox1.MaxDropDownItems = 20;
			this.fontComboBox1.Name = "fontComboBox1";
			this.fontComboBox1.Size = new System.Drawing.Size(224, 21);
			this.fontComboBox1.TabIndex = 15;
			this.fontComboBox1.SelectedIndexChanged += new System.EventHandler(this.fontComboBox1_SelectedIndexChanged);
			// 
			// btnEditText
			// 
			this.btnEditText.Active = true;
			this.btnEditText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnEditText.ButtonStyle = ColorButton.ColorButton.ButtonStyles.Normal;
			this.btnEditText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.btnEditText.GradientStyle = ColorButton.ColorButton.GradientStyles.Vertical;
			this.btnEditText.HoverBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(150)), ((System.Byte)(150)), ((System.Byte)(150)));
			this.btnEditText.HoverColorA = System.Drawing.Color.FromArgb(((System.Byte)(191)), ((System.Byte)(191)), ((System.Byte)(191)));
			this.btnEditText.HoverColorB = System.Drawing.Color.White;
			this.btnEditText.Location = new System.Drawing.Point(40, 24);
			this.btnEditText.Name = "btnEditText";
			this.btnEditText.NormalBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(191)), ((System.Byte)(191)), ((System.Byte)(191)));
			this.btnEditText.NormalColorA = System.Drawing.Color.FromArgb(((System.Byte)(253)), ((System.Byte)(253)), ((System.Byte)(253)));
			this.btnEditText.NormalColorB = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(231)), ((System.Byte)(239)));
			this.btnEditText.Size = new System.Drawing.Size(72, 24);
			this.btnEditText.SmoothingQuality = ColorButton.ColorButton.SmoothingQualities.HighQuality;
			this.btnEditText.TabIndex = 16;
			this.btnEditText.Text = "Edit text ...";
			this.btnEditText.Click += new System.EventHandler(this.btnEditText_Click);
			// 
			// btnApply
			// 
			this.btnApply.Active = true;
			this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnApply.ButtonStyle = ColorButton.ColorButton.ButtonStyles.Normal;
			this.btnApply.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.btnApply.GradientStyle = ColorButton.ColorButton.GradientStyles.Vertical;
			this.btnApply.HoverBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(150)), ((System.Byte)(150)), ((System.Byte)(150)));
			this.btnApply.HoverColorA = System.Drawing.Color.FromArgb(((System.Byte)(191)), ((System.Byte)(191)), ((System.Byte)(191)));
			this.btnApply.HoverColorB = System.Drawing.Color.White;
			this.btnApply.Location = new System.Drawing.Point(200, 24);
			this.btnApply.Name = "btnApply";
			this.btnApply.NormalBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(191)), ((System.Byte)(191)), ((System.Byte)(191)));
			this.btnApply.NormalColorA = System.Drawing.Color.FromArgb(((System.Byte)(253)), ((System.Byte)(253)), ((System.Byte)(253)));
			this.btnApply.NormalColorB = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(231)), ((System.Byte)(239)));
			this.btnApply.Size = new System.Drawing.Size(64, 24);
			this.btnApply.SmoothingQuality = ColorButton.ColorButton.SmoothingQualities.HighQuality;
			this.btnApply.TabIndex = 17;
			this.btnApply.Text = "Apply";
			this.btnApply.Click += new System.EventHandler(this.btnApplyText_Click);
			//
			// TextForm
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(272, 88);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.btnEditText);
			this.Controls.Add(this.fontComboBox1);
			this.Controls.Add(this.btnTextObjectDelete);
			this.Controls.Add(this.nbFontSize);
			this.Controls.Add(this.btnFontColor);
			this.Controls.Add(this.btnNewFontObject);
			this.Name = "TextForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			
			this.Controls.SetChildIndex(this.btnNewFontObject, 0);
			this.Controls.SetChildIndex(this.btnFontColor, 0);
			this.Controls.SetChildIndex(this.nbFontSize, 0);
			this.Controls.SetChildIndex(this.btnTextObjectDelete, 0);
			this.Controls.SetChildIndex(this.fontComboBox1, 0);
			this.Controls.SetChildIndex(this.btnEditText, 0);
			this.Controls.SetChildIndex(this.btnApply, 0);
			((System.ComponentModel.ISupportInitialize)(this.nbFontSize)).EndInit();
			this.ResumeLayout(false);
		}
		//Uncheck text in the menu
		protected override void	SetUcheckMenuItem() { MainForm.SetTextFormUncheck();}
		//Create ToolTips
		protected override void	SetToolTips()
		{
			ToolTips.SetToolTip(btnNewFontObject, "Add Text");
			ToolTips.SetToolTip(btnTextObjectDelete, "Cancel Text");
			ToolTips.SetToolTip(btnEditText, "Edit Text");
			ToolTips.SetToolTip(btnApply, "Apply Text");
			ToolTips.SetToolTip(btnFontColor, "Text Color");
			ToolTips.SetToolTip(fontComboBox1, "Font");
			ToolTips.SetToolTip(nbFontSize, "Font Size");
		}
		//SetColor for buttons
		public override void	Display(FormMain form)
		{
			base.Display(form);
			// Runs after base.Display; removing a handler that was never attached does nothing, so
			// this is harmless if nothing is hooked up.
			this.Click 				-= new System.EventHandler(form.UnableDuringText);
			SetColorForButton(btnApply);
			SetColorForButton(btnEditText);
			// The font list is refilled on every Display, not only once in the constructor.
			fontComboBox1.Populate(true);
		}
		//Click for button "btnNewFontObject"
		private void btnNewFontObject_Click(object sender, System.EventArgs e)
		{ MainForm.btnFont_Click(sender, e); }
		//Click for button "btnTextObjectDelete"
		private void btnTextObjectDelete_Click(object sender, System.EventArgs e)
		{ MainForm.btnTextObjectDelete_Click(sender, e); }
		//Click for button "btnEditText"
		private void btnEditText_Click(object sender, System.EventArgs e)
		{ MainForm.btnEditText_Click(sender, e); }		
		//Click for button "btnFontColor"
		private void btnFontColor_Click(object sender, System.EventArgs e)
		{ MainForm.btnFontColor_Click(sender,e); }		
		//ValueChanged for "nbFontSize"
		private void nbFontSize_ValueChanged(object sender, System.EventArgs e)
		{ MainForm.nbFontSize_ValueChanged(sender,e); }
		//SelectedIndexChanged for fontComboBox1
		private void fontComboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{ if(MainForm != null) MainForm.fontComboBox1_SelectedIndexChanged(sender,e);	}
		//Click for button "btnApply"
		private void btnApplyText_Click(object sender, System.EventArgs e)
		{ MainForm.btnApplyText_Click(sender,e);	}
	
		/// <summary>
		/// Overrides the base dialog's caption hook with a fixed title.
		/// </summary>
		protected override string GetCaption()
		{ return "Text Tool"; }
	}
}
