/*
 * Modal dialog that edits a TextObject's text: Execute copies the text into the box, places the
 * dialog at the mouse pointer and shows it. The edited text is written back only when Ok closed
 * it, and each button ends ShowDialog by setting DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ColorButton;

namespace PrintingPosters
{
	public partial class TextEditDlg : PrintingPosters.BaseDialogForm
	{
		private System.Windows.Forms.TextBox tbText;
		private ColorButton.ColorButton buttonCancel;
		private ColorButton.ColorButton buttonOk;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public TextEditDlg()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tbText = new System.Windows.Forms.TextBox();
			this.buttonCancel = new ColorButton.ColorButton();
			this.buttonOk = new ColorButton.ColorButton();
			this.SuspendLayout();
			// 
			// tbText
			// 
			this.tbText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tbText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbText.Location = new System.Drawing.Point(0, 12);
			this.tbText.Multiline = true;
			this.tbText.Name = "tbText";
			this.tbText.Size = new System.Drawing.Size(234, 95);
			this.tbText.TabIndex = 1;
			this.tbText.Text = "";
			// 
			// buttonCancel
			// 
			this.buttonCancel.Active = true;
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.ButtonStyle = ColorButton.ColorButton.ButtonStyles.Rounded;
			this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.buttonCancel.GradientStyle = ColorButton.ColorButton.GradientStyles.Vertical;
			this.buttonCancel.HoverBorderColor = System.Drawing.Color.MediumVioletRed;
			this.buttonCancel.HoverColorA = System.Drawing.Color.MediumVioletRed;
			this.buttonCancel.HoverColorB = System.Drawing.Color.White;
			this.buttonCancel.Location = new System.Drawing.Point(160, 110);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.NormalBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(191)), ((System.Byte)(191)), ((System.Byte)(191)));
			this.buttonCancel.NormalColorA = System.Drawing.Color.FromArgb(((System.Byte)(253)), ((System.Byte)(253)), ((System.Byte)(253)));
			this.buttonCancel.NormalColorB = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(231)), ((System.Byte)(239)));
			this.buttonCancel.Size = new System.Drawing.Size(72, 24);
			this.buttonCancel.SmoothingQuality = ColorButton.ColorButton.SmoothingQualities.High;
			this.buttonCancel.TabIndex = 207;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOk
			// 
			this.buttonOk.Active = true;
			this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOk.ButtonStyle = ColorButton.ColorButton.ButtonStyles.Rounded;
			this.buttonOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.buttonOk.GradientStyle = ColorButton.ColorButton.GradientStyles.Vertical;
			this.buttonOk.HoverBorderColor = System.Drawing.Color.MediumVioletRed;
			this.buttonOk.HoverColorA = System.Drawing.Color.MediumVioletRed;
			this.buttonOk.HoverColorB = System.Drawing.Color.White;
			this.buttonOk.Location = new System.Drawing.Point(80, 110);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.NormalBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(191)), ((System.Byte)(191)), ((System.Byte)(191)));
			this.buttonOk.NormalColorA = System.Drawing.Color.FromArgb(((System.Byte)(253)), ((System.Byte)(253)), ((System.Byte)(253)));
			this.buttonOk.NormalColorB = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(231)), ((System.Byte)(239)));
			this.buttonOk.Size = new System.Drawing.Size(72, 24);
			this.buttonOk.SmoothingQuality = ColorButton.ColorButton.SmoothingQualities.High;
			this.buttonOk.TabIndex = 206;
			this.buttonOk.Text = "Ok";
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// TextEditDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(234, 136);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.tbText);
			this.MaximizeBox = false;
			this.Name = "TextEditDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Edit Text";
			this.Controls.SetChildIndex(this.tbText, 0);
			this.Controls.SetChildIndex(this.buttonOk, 0);
			this.Controls.SetChildIndex(this.buttonCancel, 0);
			this.ResumeLayout(false);

		}
		#endregion

		private Point  position;

		/// <summary>
		/// Returns true only for Ok; Cancel or closing the window leaves textObject unchanged.
		/// </summary>
		public bool Execute( PrintingPosters.TextObject textObject )
		{
			tbText.Text = textObject.Text;
			SetHeaderPosition();
			SetColorForButton( buttonCancel);
			SetColorForButton( buttonOk);
			// Set before ShowDialog; with StartPosition set to Manual these coordinates are kept
			// when the form opens.
			Left = position.X;
			Top = position.Y;
			bool tAnswer = ( ShowDialog() == DialogResult.OK );
			if ( tAnswer)
				textObject.Text = tbText.Text;
			return tAnswer;
		}

		/// <summary>
		/// The dialog opens with its header where the mouse pointer is, on the Edit Text button
		/// that was just clicked.
		/// </summary>
		private void SetHeaderPosition()
		{
			position = Control.MousePosition;
		}

		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			// Assigning DialogResult on a modal form closes it and becomes the value ShowDialog
			// returns.
			DialogResult = DialogResult.OK;
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}
	}
}
