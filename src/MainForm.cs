#region Using directives

using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Security.Cryptography.X509Certificates;
using System.Management;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Resources;

#endregion

// The namespace PrintingPosters contains code for the PrintingPosters WinForms example
namespace PrintingPosters
{
	/// <summary>
	/// The main window: the picture with its print frame in a scrolling panel, a menu that opens,
	/// zooms and shows the tool windows, and the handlers the tool windows forward to.
	/// </summary>
	public class FormMain : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem mnFile;
		private System.Windows.Forms.MenuItem mnOpen;
		private System.Windows.Forms.MenuItem mnImage;
		private System.Windows.Forms.MenuItem mnIncreas10;
		private System.Windows.Forms.MenuItem mnDecrease10;
		private System.Windows.Forms.MenuItem mnOriginalSize;
		private System.Windows.Forms.MenuItem mnTools;
		private System.Windows.Forms.MenuItem mnImageSizeForm;
		private System.Windows.Forms.MenuItem mnLassoForm;
		private System.Windows.Forms.MenuItem mnTextForm;
		private System.Windows.Forms.Panel pnlPicture;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		public System.Windows.Forms.ColorDialog colorDialog1;
		public DrawArea drawArea;
		public ImageSizeForm imageSizeForm;
		public LassoForm lassoForm;
		public TextForm textForm;

		// The picture as opened, at its own size; null until a picture is open
		private Bitmap originalImage;
		private Scissors scissors;
		private TextObject textObject;
		// The colour the next text label starts with
		private Color fontColor = Color.Black;

		[STAThread]
		static void Main(string[] args)
		{
			FormMain form = new FormMain();
			if (args.Length > 0)
				form.OpenImage(args[0]);
			Application.Run(form);
		}

		public FormMain()
		{
			InitializeComponent();
			imageSizeForm = new ImageSizeForm();
			lassoForm = new LassoForm();
			textForm = new TextForm();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.mnFile = new System.Windows.Forms.MenuItem();
			this.mnOpen = new System.Windows.Forms.MenuItem();
			this.mnImage = new System.Windows.Forms.MenuItem();
			this.mnIncreas10 = new System.Windows.Forms.MenuItem();
			this.mnDecrease10 = new System.Windows.Forms.MenuItem();
			this.mnOriginalSize = new System.Windows.Forms.MenuItem();
			this.mnTools = new System.Windows.Forms.MenuItem();
			this.mnImageSizeForm = new System.Windows.Forms.MenuItem();
			this.mnLassoForm = new System.Windows.Forms.MenuItem();
			this.mnTextForm = new System.Windows.Forms.MenuItem();
			this.pnlPicture = new System.Windows.Forms.Panel();
			this.drawArea = new PrintingPosters.DrawArea();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			this.pnlPicture.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnFile,
																					  this.mnImage,
																					  this.mnTools});
			// 
			// mnFile
			// 
			this.mnFile.Index = 0;
			this.mnFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.mnOpen});
			this.mnFile.Text = "&File";
			// 
			// mnOpen
			// 
			this.mnOpen.Index = 0;
			this.mnOpen.Text = "&Open...";
			this.mnOpen.Click += new System.EventHandler(this.mnOpen_Click);
			// 
			// mnImage
			// 
			this.mnImage.Index = 1;
			this.mnImage.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnIncreas10,
																					this.mnDecrease10,
																					this.mnOriginalSize});
			this.mnImage.Text = "&Image";
			// 
			// mnIncreas10
			// 
			this.mnIncreas10.Index = 0;
			this.mnIncreas10.Text = "&Increase 10%";
			this.mnIncreas10.Click += new System.EventHandler(this.mnIncreas10_Click);
			// 
			// mnDecrease10
			// 
			this.mnDecrease10.Index = 1;
			this.mnDecrease10.Text = "&Decrease 10%";
			this.mnDecrease10.Click += new System.EventHandler(this.mnDecrease10_Click);
			// 
			// mnOriginalSize
			// 
			this.mnOriginalSize.Index = 2;
			this.mnOriginalSize.Text = "&Original Size";
			this.mnOriginalSize.Click += new System.EventHandler(this.mnOriginalSize_Click);
			// 
			// mnTools
			// 
			this.mnTools.Index = 2;
			this.mnTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnImageSizeForm,
																					this.mnLassoForm,
																					this.mnTextForm});
			this.mnTools.Text = "&Tools";
			// 
			// mnImageSizeForm
			// 
			this.mnImageSizeForm.Checked = true;
			this.mnImageSizeForm.Index = 0;
			this.mnImageSizeForm.Text = "Image &Size";
			this.mnImageSizeForm.Click += new System.EventHandler(this.mnImageSizeForm_Click);
			// 
			// mnLassoForm
			// 
			this.mnLassoForm.Checked = true;
			this.mnLassoForm.Index = 1;
			this.mnLassoForm.Text = "&Lasso";
			this.mnLassoForm.Click += new System.EventHandler(this.mnLassoForm_Click);
			// 
			// mnTextForm
			// 
			this.mnTextForm.Checked = true;
			this.mnTextForm.Index = 2;
			this.mnTextForm.Text = "&Text";
			this.mnTextForm.Click += new System.EventHandler(this.mnTextForm_Click);
			// 
			// pnlPicture
			// 
			this.pnlPicture.AutoScroll = true;
			this.pnlPicture.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.pnlPicture.Controls.Add(this.drawArea);
			this.pnlPicture.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlPicture.Location = new System.Drawing.Point(0, 0);
			this.pnlPicture.Name = "pnlPicture";
			this.pnlPicture.Size = new System.Drawing.Size(640, 480);
			this.pnlPicture.TabIndex = 0;
			// 
			// drawArea
			// 
			this.drawArea.Location = new System.Drawing.Point(0, 0);
			this.drawArea.Name = "drawArea";
			this.drawArea.Size = new System.Drawing.Size(100, 100);
			this.drawArea.TabIndex = 0;
			this.drawArea.Visible = false;
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "Image files|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tif;*.tiff|All files|*.*";
			// 
			// FormMain
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(640, 480);
			this.Controls.Add(this.pnlPicture);
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.Name = "FormMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Printing Posters";
			this.Load += new System.EventHandler(this.FormMain_Load);
			this.pnlPicture.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void FormMain_Load(object sender, System.EventArgs e)
		{
			imageSizeForm.Display(this);
			lassoForm.Display(this);
			textForm.Display(this);
		}

		private void mnOpen_Click(object sender, System.EventArgs e)
		{
			if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
				OpenImage(openFileDialog1.FileName);
		}

		/// <summary>
		/// Opens a picture as a new 32-bit copy, so that the file stays free and Graphics can draw
		/// on it, drops the previous picture's lasso and text, and frames the whole picture.
		/// </summary>
		public void OpenImage(string fileName)
		{
			Bitmap image;
			using (Image fileImage = Image.FromFile(fileName))
			{
				image = new Bitmap(fileImage.Width, fileImage.Height);
				image.SetResolution(fileImage.HorizontalResolution, fileImage.VerticalResolution);
				Graphics g = Graphics.FromImage(image);
				g.DrawImage(fileImage, 0, 0, fileImage.Width, fileImage.Height);
				g.Dispose();
			}
			btnTextObjectDelete_Click(this, EventArgs.Empty);
			btnMagneticLassoCancel_Click(this, EventArgs.Empty);
			originalImage = image;
			drawArea.AssignOriginalImage(image);
			drawArea.CatchRectangleObject.SetStartPoint(0, 0, image.Width, image.Height);
			drawArea.Visible = true;
			drawArea.Refresh();
		}

		private void mnImageSizeForm_Click(object sender, System.EventArgs e)
		{
			ShowOrHide(mnImageSizeForm, imageSizeForm);
		}

		private void mnLassoForm_Click(object sender, System.EventArgs e)
		{
			ShowOrHide(mnLassoForm, lassoForm);
		}

		private void mnTextForm_Click(object sender, System.EventArgs e)
		{
			ShowOrHide(mnTextForm, textForm);
		}

		private void ShowOrHide(MenuItem menuItem, BaseDialogForm toolWindow)
		{
			if (menuItem.Checked)
				toolWindow.Hide();
			else
				toolWindow.Display(this);
			menuItem.Checked = !menuItem.Checked;
		}

		public void SetImageSizeFormUncheck()
		{
			mnImageSizeForm.Checked = false;
		}

		public void SetLassoFormUncheck()
		{
			mnLassoForm.Checked = false;
		}

		public void SetTextFormUncheck()
		{
			mnTextForm.Checked = false;
		}

		public void mnIncreas10_Click(object sender, System.EventArgs e)
		{
			SetZoom(Math.Min((float)Math.Round(drawArea.Zoom * 1.1), (float)imageSizeForm.nbImageSize.Maximum));
		}

		public void mnDecrease10_Click(object sender, System.EventArgs e)
		{
			SetZoom((float)Math.Round(drawArea.Zoom * 0.9));
		}

		public void mnOriginalSize_Click(object sender, System.EventArgs e)
		{
			SetZoom(100);
		}

		public void nbImageSize_ValueChanged(object sender, System.EventArgs e)
		{
			SetZoom((float)imageSizeForm.nbImageSize.Value);
		}

		/// <summary>
		/// Shows the picture at a new zoom, and the zoom in force in the Image Size box. A zoom of 0
		/// can't be shown and leaves the zoom as it is.
		/// </summary>
		private void SetZoom(float zoom)
		{
			if (originalImage == null)
				return;
			if (zoom != 0 && zoom != drawArea.Zoom)
			{
				drawArea.Zoom = zoom;
				drawArea.RefreshDrawingPicture();
				drawArea.Refresh();
			}
			imageSizeForm.nbImageSize.Value = Convert.ToDecimal(drawArea.Zoom);
		}

		/// <summary>
		/// Starts a magnetic lasso on the picture as it is shown now, in place of any earlier one.
		/// </summary>
		public void btnMagicLasso_Click(object sender, System.EventArgs e)
		{
			if (originalImage == null)
				return;
			btnMagneticLassoCancel_Click(sender, e);
			scissors = new Scissors(drawArea.GetDrawingImage(), drawArea, originalImage, false);
			scissors.SetContourColor(lassoForm.btnContourColor.BackColor);
			drawArea.ImageWidthWhenLassoStart = originalImage.Width;
			drawArea.ZoomWhenLassoStart = drawArea.Zoom;
			drawArea.BlurWidth = (int)lassoForm.BlurWidth;
			drawArea.RefreshScissors(scissors);
			drawArea.DrawScissors = true;
			drawArea.Refresh();
		}

		/// <summary>
		/// Drops the lasso and its effect, and shows the picture in colour again.
		/// </summary>
		public void btnMagneticLassoCancel_Click(object sender, System.EventArgs e)
		{
			if (originalImage == null)
				return;
			scissors = null;
			drawArea.RefreshScissors(null);
			drawArea.DrawScissors = false;
			drawArea.Graying = false;
			drawArea.RefreshDrawingPicture();
			drawArea.Refresh();
		}

		public void btnContourColor_Click(object sender, System.EventArgs e)
		{
			if (originalImage == null)
				return;
			colorDialog1.Color = lassoForm.btnContourColor.BackColor;
			if (colorDialog1.ShowDialog(this) != DialogResult.OK)
				return;
			lassoForm.btnContourColor.BackColor = colorDialog1.Color;
			if (scissors != null)
				scissors.SetContourColor(colorDialog1.Color);
			drawArea.Refresh();
		}

		public void nbBlurWidth_ValueChanged(object sender, System.EventArgs e)
		{
			int blurWidth = (int)lassoForm.BlurWidth;
			if (originalImage == null || drawArea.BlurWidth == blurWidth)
				return;
			drawArea.BlurWidth = blurWidth;
			if (drawArea.Graying)
			{
				drawArea.RefreshDrawingPicture();
				drawArea.Refresh();
			}
		}

		/// <summary>
		/// Reading the box commits a width typed into it, which the value change then applies.
		/// </summary>
		public void nbBlurWidth_Leave(object sender, System.EventArgs e)
		{
			nbBlurWidth_ValueChanged(sender, e);
		}

		/// <summary>
		/// Ends the lasso and turns the picture grey outside it, with a soft border.
		/// </summary>
		public void btnApply_Click(object sender, System.EventArgs e)
		{
			if (scissors == null)
				return;
			scissors.workMode = -1;
			drawArea.DrawScissors = false;
			drawArea.Graying = true;
			drawArea.RefreshDrawingPicture();
			drawArea.Refresh();
		}

		/// <summary>
		/// Puts a new text label on the picture, its drag square at (10,10).
		/// </summary>
		public void btnFont_Click(object sender, System.EventArgs e)
		{
			if (originalImage == null)
				return;
			string fontName = "Arial";
			if (textForm.fontComboBox1.SelectedIndex >= 0)
				fontName = textForm.fontComboBox1.Text;
			textObject = new TextObject(originalImage, drawArea, fontColor, (float)textForm.nbFontSize.Value, fontName);
			drawArea.RefreshTextObject(textObject);
			drawArea.Refresh();
		}

		public void btnEditText_Click(object sender, System.EventArgs e)
		{
			if (textObject != null)
				new TextEditDlg().Execute(textObject);
		}

		public void btnFontColor_Click(object sender, System.EventArgs e)
		{
			colorDialog1.Color = fontColor;
			if (colorDialog1.ShowDialog(this) != DialogResult.OK)
				return;
			fontColor = colorDialog1.Color;
			if (textObject != null)
				textObject.FontColor = fontColor;
		}

		public void nbFontSize_ValueChanged(object sender, System.EventArgs e)
		{
			if (textObject != null)
				textObject.FontSize = (float)textForm.nbFontSize.Value;
		}

		public void fontComboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (textObject != null && textForm.fontComboBox1.SelectedIndex >= 0)
				textObject.FontName = textForm.fontComboBox1.Text;
		}

		/// <summary>
		/// Draws the label into the picture for good, then drops it.
		/// </summary>
		public void btnApplyText_Click(object sender, System.EventArgs e)
		{
			if (textObject == null)
				return;
			textObject.ApplyFontObject(originalImage);
			drawArea.RefreshDrawingPicture();
			btnTextObjectDelete_Click(sender, e);
		}

		/// <summary>
		/// Drops the label and leaves the picture as it was.
		/// </summary>
		public void btnTextObjectDelete_Click(object sender, System.EventArgs e)
		{
			if (textObject == null)
				return;
			textObject = null;
			drawArea.RefreshTextObject(null);
			drawArea.Refresh();
		}

		/// <summary>
		/// The other tool windows' Click: while a label is on the picture, it must be applied or
		/// cancelled first.
		/// </summary>
		public void UnableDuringText(object sender, System.EventArgs e)
		{
			if (textObject != null)
				MessageBox.Show("Apply or cancel the text first: click 'Apply' or 'Cancel' in the 'Text Tool' window.");
		}
	}

	/// <summary>
	/// The CatchRectangle class represents a region you can interact with through
	/// the user interface by dragging and clicking.
	/// </summary>
	public partial class CatchRectangle
		{
		// Data members for keeping track of the coordinates and size
		// of the catch rectangle
		int x;
		int y;
		int width;
		int height;
		
		Control parent;
		int oldXw, oldYw;
		Rectangle RectangleForRestore;
		int originalImageForStore;
		public Image CurrentImage;
		public int handleNumber;
		Point lastPoint;
		public Rectangle RestoreRectangle
		{
			get
			{
				return RectangleForRestore;
			}
		}

		public int OriginalImageForRestore
		{
			get
			{
				return originalImageForStore;
			}
			set
			{
				originalImageForStore = value;
			}
		}

		public CatchRectangle(Control parent)
		{
			this.parent = parent;
		}

		public void SetStartPoint(int x, int y, int width, int height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}


		// Provide a way to change the overall rectangle position and size
		public Rectangle Rect
			{
			get
				{
				return new Rectangle(x, y, width, height);
				}
			set
				{
				x = value.X;
				y = value.Y;
				width = value.Width;
				height = value.Height;
				}
			}
		
		// Draw the catch rectangle
		public void Draw(Graphics g)
			{
			Pen pen = new Pen(Color.Red, 1);
			g.DrawRectangle(pen, x, y, width - 1, height - 1);
			pen.Dispose();
			}


		/// <summary>
		/// The mouse is down, so record the position
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void MouseDown(object sender, MouseEventArgs e)
		{
			Point zeroPoint = ((DrawArea)parent).ObjectZeroPoint;

			// Stores the press point as an offset from the frame's top-left corner, in unzoomed
			// image units, so a later drag can keep the grab point under the cursor.
			oldXw = GetZoomCoordinate(e.X - zeroPoint.X) - x;
			oldYw = GetZoomCoordinate(e.Y - zeroPoint.Y) - y;
		}

		/// <summary>
		/// Turns a screen distance into image units. At Zoom 200 a screen offset of 50 becomes 25.
		/// Zoom must not be zero.
		/// </summary>
		int GetZoomCoordinate(float xcoord)
		{
			return Convert.ToInt32(Math.Round(xcoord * 100 / ((DrawArea)parent).Zoom));
		}

		/// <summary>
		/// Turns image units back into screen pixels. At Zoom 50 a value of 40 becomes 20.
		/// </summary>
		int GetUnZoomCoordinate(float xcoord)
		{
			return Convert.ToInt32(Math.Round(xcoord * ((DrawArea)parent).Zoom / 100));
		}

		public void MouseMove(object sender, MouseEventArgs e)
		{
			// If the mouse is within the handle when the mouse button is down,
			// remember which handle was clicked on in case the mouse 
			// moves.
			float handleSize = 5;
			Point zeroPoint = ((DrawArea)parent).ObjectZeroPoint;
			int tempRectX = x;
			int tempRectY = y;
			int tempRectWidth = width;
			int tempRectHeight = height;

			// The hit tests below work in screen pixels, so the fields are converted for a moment
			// and put back after the tests. Any early return before that restore would leave the
			// frame in screen units.
			x = GetUnZoomCoordinate(x) + zeroPoint.X;
			y = GetUnZoomCoordinate(y) + zeroPoint.Y;
			width = GetUnZoomCoordinate(width);
			height = GetUnZoomCoordinate(height);

			// The tests run only while no button is held, so the handle chosen on hover stays
			// fixed for the whole drag.
			bool handleFound = false;

			// If the left button is down, ignore this step.
			if (e.Button != MouseButtons.Left)
			{
				// Check for point within side 8 handle
				if (new RectangleF(x - handleSize,
					y + handleSize,
					2 * handleSize,
					height - 2 * handleSize).Contains(new Point(e.X, e.Y)))
				{
					parent.Cursor = Cursors.SizeWE;
					handleNumber = 8;
					handleFound = true;
				}
				// check for point within side 2
				if (new RectangleF(x + handleSize,
					y - handleSize,
					width - 2 * handleSize,
					2 * handleSize).Contains(new Point(e.X, e.Y)))
				{
					parent.Cursor = Cursors.SizeNS;
					handleNumber = 2;
					handleFound = true;
				}
				// Check for point within side 4 handle
				if (new RectangleF(x + width - handleSize,
					y + handleSize,
					2 * handleSize,
					height - 2 * handleSize).Contains(new Point(e.X, e.Y)))
				{
					parent.Cursor = Cursors.SizeWE;
					handleNumber = 4;
					handleFound = true;
				}
				// check for point within side 6
				if (new RectangleF(x + handleSize,
					y + height - handleSize,
					width - 2 * handleSize,
					2 * handleSize).Contains(new Point(e.X, e.Y)))
				{
					parent.Cursor = Cursors.SizeNS;
					handleNumber = 6;
					handleFound = true;
				}
				// check for point within corner 1
				if (new RectangleF(x - handleSize,
					y - handleSize,
					2 * handleSize,
					2 * handleSize).Contains(new Point(e.X, e.Y)))
				{
					parent.Cursor = Cursors.SizeNWSE;
					handleNumber = 1;
					handleFound = true;
				}
				// check for point within corner 5
				if (new RectangleF(x + width - handleSize,
					y + height - handleSize,
					2 * handleSize,
					2 * handleSize).Contains(new Point(e.X, e.Y)))
					{
					parent.Cursor = Cursors.SizeNWSE;
					handleNumber = 5;
					handleFound = true;
				}
				// check for point within corner 7
				if (new RectangleF(x - handleSize,
					y + height - handleSize,
					2 * handleSize,
					2 * handleSize).Contains(new Point(e.X, e.Y)))
				{
					parent.Cursor = Cursors.SizeNESW;
					handleNumber = 7;
					handleFound = true;
				}
				// check for point within corner 3
				if (new RectangleF(x + width - handleSize,
					y - handleSize,
					2 * handleSize,
					2 * handleSize).Contains(new Point(e.X, e.Y)))
				{
					parent.Cursor = Cursors.SizeNESW;
					handleNumber = 3;
					handleFound = true;
				}
				// Handle 9 means the pointer is inside the frame but on no handle. Handle 0 means
				// it is outside the frame.
				if (!handleFound)
					// check for point within center (not on a handle)
					if (new RectangleF(x,
						y,
						width,
						height).Contains(new Point(e.X, e.Y)))
				{
					if (((DrawArea)parent).DrawScissors)
						parent.Cursor = Cursors.Hand;
					else
						parent.Cursor = Cursors.Default;
					handleNumber = 9;
					handleFound = true;
				}
				// The mouse pointer isn't within a handle, so change the 
				// mouse pointer back to an arrow and mark the handle as empty.
				if (!handleFound)
				{
				if (((DrawArea)parent).DrawScissors)
						parent.Cursor = Cursors.Hand;
					else
						parent.Cursor = Cursors.Default;
					handleNumber = 0;
				}
			}
			// Restores the fields in image units before the drag code below uses them.
			x = tempRectX;
			y = tempRectY;
			width = tempRectWidth;
			height = tempRectHeight;


			// If the button is down, a handle is selected, and the mouse has
			// moved, redraw the catch rectangle.

			if ((e.Button == MouseButtons.Left))
			{
				// The pointer is converted into image units before the handle is moved, because
				// MoveHandleTo takes image coordinates.
				lastPoint.X = GetZoomCoordinate(e.X - zeroPoint.X);
				lastPoint.Y = GetZoomCoordinate(e.Y - zeroPoint.Y);

				// Moves that fall outside the image are dropped here. MouseUp clamps them instead,
				// so the frame still ends on the image edge.
				if (e.X >= 0 && e.Y >= 0 && e.X <= GetUnZoomCoordinate(CurrentImage.Width) + zeroPoint.X && e.Y <= GetUnZoomCoordinate(CurrentImage.Height) + zeroPoint.Y)
				{
					MoveHandleTo(lastPoint, this.handleNumber);
					((DrawArea)parent).Refresh();
				}
			}
		}

		public void MouseUp(object sender, MouseEventArgs e)
		{
			// Only act when the left button is released.
			if (e.Button == MouseButtons.Left)
			{
				float zoom = ((DrawArea)parent).Zoom / 100;

				lastPoint.X = GetZoomCoordinate(e.X - ((DrawArea)parent).ObjectZeroPoint.X);
				lastPoint.Y = GetZoomCoordinate(e.Y - ((DrawArea)parent).ObjectZeroPoint.Y);
				
				int maxX = GetUnZoomCoordinate(CurrentImage.Width) + ((DrawArea)parent).ObjectZeroPoint.X;
				int maxY = GetUnZoomCoordinate(CurrentImage.Height) + ((DrawArea)parent).ObjectZeroPoint.Y;

				if (e.X >= 0 && e.Y >= 0 && e.X <= maxX && e.Y <= maxY)
				{
					MoveHandleTo(lastPoint, this.handleNumber);
					parent.Refresh();
				}
				else
				{
					// The release point is clamped to the image bounds, so a release outside the
					// control still moves the handle, up to the edge.
					int newX = e.X;
					int newY = e.Y;

					if (e.X < 0)
						newX = 0;
					if (e.Y < 0)
						newY = 0;
					if (e.X > maxX)
						newX = maxX;
					if (e.Y > maxY)
						newY = maxY;
					
					lastPoint.X = GetZoomCoordinate(newX - ((DrawArea)parent).ObjectZeroPoint.X);
					lastPoint.Y = GetZoomCoordinate(newY - ((DrawArea)parent).ObjectZeroPoint.Y);

					MoveHandleTo(lastPoint, this.handleNumber);
					parent.Refresh();
				}
			}
		}

		/// <summary>
		/// Moves the handle to a point in image units: a corner (1, 3, 5, 7) or a side (2, 4, 6, 8)
		/// moves while the opposite sides stay, 9 moves the whole frame keeping the grab point
		/// under the pointer, and 0 moves nothing.
		/// </summary>
		void MoveHandleTo(Point point, int handleNumber)
		{
			int left = x;
			int top = y;
			int right = x + width;
			int bottom = y + height;
			switch (handleNumber)
			{
				case 1:
					left = point.X;
					top = point.Y;
					break;
				case 2:
					top = point.Y;
					break;
				case 3:
					right = point.X;
					top = point.Y;
					break;
				case 4:
					right = point.X;
					break;
				case 5:
					right = point.X;
					bottom = point.Y;
					break;
				case 6:
					bottom = point.Y;
					break;
				case 7:
					left = point.X;
					bottom = point.Y;
					break;
				case 8:
					left = point.X;
					break;
				case 9:
					left = point.X - oldXw;
					top = point.Y - oldYw;
					right = left + width;
					bottom = top + height;
					break;
			}
			x = left;
			y = top;
			width = right - left;
			height = bottom - top;
		}

		/// <summary>
		/// Restore Catch Rectangle from back-up according to change in a size of edited image
		/// </summary>
		public void Restore(int originalImageWidth)
		{
			// Scales the saved rectangle by the ratio of the new image width to the saved width.
			// With a saved width of 1000, a new width of 500 and a saved X of 200, X becomes 100.
			// OriginalImageForRestore must be nonzero.
			float scale = Convert.ToSingle(originalImageWidth) / originalImageForStore;
			this.x = Convert.ToInt32(Math.Round(this.RectangleForRestore.X * scale));
			this.y = Convert.ToInt32(Math.Round(this.RectangleForRestore.Y * scale));
			this.width = Convert.ToInt32(Math.Round(this.RectangleForRestore.Width * scale));
			this.height = Convert.ToInt32(Math.Round(this.RectangleForRestore.Height * scale));
		}
	}

	/// <summary>
	/// A Contour represents one path that corresponds to a closed figure
	/// on the screen.  A Contour is a linear list of PixelNodes that
	/// provides both random access and enumeration capabilities.
	/// </summary>
	public class Contour
	{
		public PixelNode		seed, end;
		public ArrayList		node;			// List of all nodes in a contour
		/// <summary>
		/// Points to the previous contour. It is used when this one holds too few nodes.
		/// </summary>
		public Contour			prevContour;	// This property is used if
												// contour does not have enough nodes
		private int				idx;

		/// <summary>
		/// StartNewContour property
		/// </summary>
		/// <returns>
		/// boolean value that indicates whether to start a new point sequence
		/// in the GraphicsPath (during path creation in CreateGraphicsPath() method
		/// of Scissors class) at this point or continue with the current sequence.
		/// </returns>
		public bool StartNewContour = false;

		/// <summary>
		/// Constructor.
		/// </summary>
		public Contour()
		{
			node   = new ArrayList();
			resetIndex();
		}

		/// <summary>
		/// Specify seed of the contour.
		/// </summary>
		/// <param name="theNode"></param>
		public void setSeed(PixelNode theNode)
		{
			this.seed = theNode;
		}

		/// <summary>
		/// Specify end of the contour.
		/// </summary>
		/// <param name="theNode"></param>
		public void setEnd(PixelNode theNode)
		{
			this.end = theNode;
		}

		/// <summary>
		/// Add a new PixelNode to the contour.
		/// </summary>
		/// <param name="theNode"></param>
		public void pushNode(PixelNode theNode)
		{
			node.Add(theNode);
		}

		/// <summary>
		/// Retrieve the nexd PixelNode in the contour.
		/// </summary>
		/// <returns></returns>
		public PixelNode getNext()
		{
			// Returns null once the list is used up. Call resetIndex to enumerate again.
			if (hasNext())
			{
				return (PixelNode)node[idx++];
			}
			else
				return null;
		}

		/// <summary>
		/// Reset the internal index used for enumeration of the nodes.
		/// </summary>
		public void resetIndex()
		{
			idx = 0;
		}

		/// <summary>
		/// Returns whether there are any more nodes in the contour.
		/// </summary>
		/// <returns></returns>
		public bool hasNext()
		{
			// Is true when at least one node has not yet been returned by getNext.
			return idx < node.Count;
		}

		/// <summary>
		/// Clear all nodes in this contour.
		/// </summary>
		public void clear()
		{
			// Clears the list and also rewinds the index, so getNext starts from the first node of
			// whatever is added next.
			node.Clear();
			idx = 0;
		}
	}
}
