using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Resources;

namespace PrintingPosters
{
	/// <summary>
	/// The DrawArea class is a UserControl that shows the image at the current
	/// zoom together with the catch rectangle, page bounds, scissors and text
	/// </summary>
	public partial class DrawArea : System.Windows.Forms.UserControl
	{
		// Turn on or off drawing of the scissors contour
		private bool				drawScissors;
		private Color				ignoreColor;
		// Store a page size for printing
		private int					pageWidth;
		private int					pageHeight;
		
		// This is used for drawing page boundaries for multipage printing
		private bool				drawPageBounds;

		// This is used for drawing grayscaled image 
		private bool				graying;

		// The DrawPicture to show on the DrawArea
		private DrawPicture			imageObject;
		// The CatchRectangle that represents the clip region for printing
		private CatchRectangle		catchRectangle;
		// The scissors to carve the photo and print only the region carved
		private Scissors			scissors;
		//The colorObject to change image color
		private Scissors			colorObject;
		// The text added to the image
		private TextObject			textObject;
		// The zoom level (100 = normal, 200 = 2x zoom in, 50 = 2x zoom out)
		private float				zoom;
		// the offset of the image from the drawing area
		private Point				objectZeroPoint;

		private System.ComponentModel.Container components;

		public DrawArea()
		{
			InitializeComponent();
			zoom = 100;
			imageObject = new DrawPicture(RectangleF.Empty, null);
			catchRectangle = new CatchRectangle(this);
		}

		public Color IgnoreColor
		{
			get
			{
				return ignoreColor;
			}
			set
			{
				ignoreColor = value;
			}
		}


		/// <summary>
		/// Getter/Setter for drawScissors data member.  If you change the
		/// value during program execution, you should call <b><code>Refresh()</code></b> to cause
		/// the DrawArea to be redrawn.
		/// </summary>
		public bool DrawScissors
		{
			get
			{
				return drawScissors;
			}
			set
			{
				drawScissors = value;
			}
		}

			/// <summary>
		/// Getter for drawPageBounds data member.
		/// </summary>
		public bool DrawPageBounds
		{
			get
			{
				return drawPageBounds;
			}
		}

		/// <summary>
		/// Getter/Setter for pageWidth data member.
		/// </summary>
		public int PageWidth
		{
			get
			{
				return pageWidth;
			}
			set
			{
				pageWidth = value;
			}
		}

		/// <summary>
		/// Getter/Setter for pageHeight data member.
		/// </summary>
		public int PageHeight
		{
			get
			{
				return pageHeight;
			}
			set
			{
				pageHeight = value;
			}
		}
			
		/// <summary>
		/// Getter for catchRectangle data member
		/// </summary>
		public CatchRectangle CatchRectangleObject
		{
			get
			{
				return catchRectangle;
			}
		}
		public float Zoom
		{
			get
			{
				return zoom;
			}
			set
			{
				this.zoom  = value;
			}
		}
		public Point ObjectZeroPoint
		{
			get
			{
				return objectZeroPoint;
			}
			set
			{
				objectZeroPoint = value;
			}
		}

		public bool Graying
		{
			get
			{
				return graying;
			}
			set
			{
				graying = value;
			}
		}

		public int ImageWidthWhenLassoStart;
		public float ZoomWhenLassoStart;
		public int BlurWidth;

		public void RefreshImage(Image image)
		{
			imageObject.RefreshImage(image);
	
		}


		public void RefreshScissors(Scissors scissors)
		{
			this.scissors = scissors;
		}

		public void RefreshColorObject(Scissors colorObject)
		{
			this.colorObject = colorObject;
		}


		public void RefreshTextObject(TextObject textObject)
		{
			this.textObject = textObject;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			if(imageObject != null)
			{
				if(imageObject.DrawingImage != null)
				{
					imageObject.DrawingImage.Dispose();
				}
				imageObject = null;
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DrawArea));
			this.AutoScroll = true;
			this.AutoScrollMargin = new System.Drawing.Size(5, 5);
			this.AutoScrollMinSize = new System.Drawing.Size(5, 5);
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Name = "DrawArea";
			this.Click += new System.EventHandler(this.DrawArea_Click);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DrawArea_MouseUp);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawArea_Paint);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DrawArea_MouseMove);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DrawArea_MouseDown);

		}

		/// <summary>
		/// Draw the image, page bounds, scissors, and catch rectangle onto the DrawArea
		/// when the control gets a Paint event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DrawArea_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Everything drawn below is in image units. The translation to ObjectZeroPoint and the
			// Zoom/100 scale map it onto the screen.
			Matrix myMatrix = new Matrix();
			myMatrix.Translate(ObjectZeroPoint.X, ObjectZeroPoint.Y);
			myMatrix.Scale(Zoom / 100, Zoom / 100);
			e.Graphics.Transform = myMatrix;
			myMatrix.Dispose();

			// Draws the zoomed or grey copy when one exists, otherwise the original.
			if(imageObject.DrawingImage != null)
			{
				e.Graphics.DrawImage(imageObject.DrawingImage, imageObject.Rect);
			}
			else
			{
				e.Graphics.DrawImage(imageObject.OriginalImage, imageObject.Rect);
			}
			// The order sets the layering: image, then frame, page lines, contour, text, and the
			// colour contour on top.
			if (catchRectangle != null)
				catchRectangle.Draw(e.Graphics);

			if(drawPageBounds)
			{
				this.PaintPageBounds(e.Graphics);
			}

			if(scissors!= null && DrawScissors)
			{
				scissors.drawContour(e.Graphics);
			}
			if(textObject != null)
			{
				textObject.Draw(e.Graphics);
			}
			if(colorObject!= null)
			{
				colorObject.drawContour(e.Graphics);
			}
		}


		/// <summary>
		/// Draws textObject on top of originalImage
		/// </summary>

		public void DrawTextObjectToImage()
		{
			// Burns the text into the original image for good. Later zoom refreshes are rebuilt
			// from this image, so they will show the text.
			Graphics g = Graphics.FromImage(imageObject.OriginalImage);
			if(textObject != null)
			{
				textObject.Draw(g);
			}
			g.Dispose();

		}

		/// <summary>
		/// Draws the page boundaries for multipage printing inside the catch rectangle.
		/// </summary>
		/// <param name="g">
		/// The Graphics context to use
		/// </param>
		private void PaintPageBounds(Graphics g)
		{
			float x;
			float y;
			int iw = pageWidth;
			int ih = pageHeight;
			int w = catchRectangle.Rect.Width;
			int h = catchRectangle.Rect.Height;
			x = catchRectangle.Rect.Left;
			y = catchRectangle.Rect.Top;

			float lineWidth = 1f;
			Pen pen = new Pen(Color.Red, lineWidth);
			// Steps one page width at a time across the frame. The last line of each run is
			// clamped to the right or bottom edge. With a width of 250 and pages of 100, vertical
			// lines are drawn at offsets 100 and 200, then at the edge. PageWidth and PageHeight
			// must be positive, or the loops never end.
			while(x <= w + catchRectangle.Rect.Left)
			{
				x = x + iw;
				y = catchRectangle.Rect.Top;
				while(y <= h + catchRectangle.Rect.Top)
				{
					y = y + ih;
					if(y <= h + catchRectangle.Rect.Top)
					{
						g.DrawLine(pen, catchRectangle.Rect.Left, y, w + catchRectangle.Rect.Left, y);
					}
					else
					{
						g.DrawLine(pen, catchRectangle.Rect.Left, h + catchRectangle.Rect.Top, w + catchRectangle.Rect.Left, h + catchRectangle.Rect.Top);
						
					}

				}
				if(x <= w + catchRectangle.Rect.Left)
				{
					g.DrawLine(pen, x, catchRectangle.Rect.Top, x, h + catchRectangle.Rect.Top);
				}
				else{
					g.DrawLine(pen, w + catchRectangle.Rect.Left, (catchRectangle.Rect.Top), w + catchRectangle.Rect.Left, h + catchRectangle.Rect.Top);
				}
			}
			pen.Dispose();

		}


		/// <summary>
		/// Regenerate the drawing image based on zoom level.
		/// </summary>
		public void RefreshDrawingPicture()
		{
			// The old width is recorded before the image is rebuilt, so the scissors can rescale
			// their points from the old size to the new one.
			int oldWidth = 0;
			if(imageObject.DrawingImage != null)
			{
				oldWidth = imageObject.DrawingImage.Width;
			}

			// In grey mode the zoomed copy is built first and greyed after, and the intermediate
			// bitmap is disposed. With no drawing image yet, the original is greyed at its own
			// size.
			if (graying)
				if(imageObject.DrawingImage != null)
				{
					imageObject.RefreshDrawingPicture(this.Zoom);
					Bitmap bitmap = this.SetGrayscalePalette((Bitmap)imageObject.DrawingImage);
					imageObject.DrawingImage.Dispose();
					imageObject.DrawingImage = bitmap;
				}
				else
					imageObject.DrawingImage = this.SetGrayscalePalette((Bitmap)imageObject.OriginalImage);
			else
				imageObject.RefreshDrawingPicture(this.Zoom);

			if (scissors != null)
				scissors.ScissorsChangeDrawingImage(imageObject.DrawingImage, oldWidth);
			
			// The control is resized to the zoomed image size so that autoscroll covers the whole
			// picture.
			this.Width  = Convert.ToInt32(Math.Round(imageObject.OriginalImage.Width * zoom / 100f));
			this.Height = Convert.ToInt32(Math.Round(imageObject.OriginalImage.Height * zoom / 100f));
		}
		private void DrawArea_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Only one tool gets the mouse at a time: text first, then colour. The frame and
			// scissors share the mouse only when neither of those is active.
			if(textObject != null)
			{
				textObject.MouseMove(sender, e);
			}
			else if(colorObject != null)
			{
				colorObject.MouseMove(sender, e);
			}
			else
			{
				if(catchRectangle != null)
					catchRectangle.MouseMove(sender, e);
				if(scissors != null)
					scissors.MouseMove(sender, e);
			}
		}

		private void DrawArea_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(textObject != null)
			{
				textObject.MouseDown(sender, e);
			}
			else if (colorObject != null)
			{
				colorObject.MouseDown(sender, e);
			}
			else
			{
				if(catchRectangle != null)
					catchRectangle.MouseDown(sender, e);
				if(scissors != null)
					scissors.MouseDown(sender, e);
			}
		}

		private void DrawArea_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(textObject != null)
				textObject.MouseUp(sender, e);
			else
			{
				if (colorObject != null)
				{
					// While the colour tool is active, a release does nothing, and the cursor is
					// left as it is.
					return;
				}
				else if (catchRectangle != null)
				{
					catchRectangle.MouseUp(sender, e);
					// Resets the handle after release, so the next hover picks a fresh one.
					catchRectangle.handleNumber = 0;
				}
				this.Cursor = Cursors.Default;
			}

		}

		#endregion

		/// <summary>
		/// Set page size for paginated printing
		/// </summary>
		/// <param name="pageWidth"></param>
		/// <param name="pageHeight"></param>
		public void SetPageBounds(int pageWidth, int pageHeight)
		{
			this.pageWidth = pageWidth;
			this.pageHeight = pageHeight;
		}
		
		Point GetCenterPoint(System.Drawing.Drawing2D.GraphicsPath gp)
		{
			int maxX = 0;
			int maxY = 0;
			// Starting values for the running minimum and maximum. Any path point beyond 10000
			// will not lower them.
			int minX = 10000;
			int minY = 10000;

			int length = gp.PointCount;
			for(int i = 0; i < length; i++)
			{
				if (gp.PathPoints[i].X > maxX)
					maxX = Convert.ToInt32(gp.PathPoints[i].X);
				if (gp.PathPoints[i].Y > maxY)
					maxY = Convert.ToInt32(gp.PathPoints[i].Y);
				if (gp.PathPoints[i].X < minX)
					minX = Convert.ToInt32(gp.PathPoints[i].X);
				if (gp.PathPoints[i].Y < minY)
					minY = Convert.ToInt32(gp.PathPoints[i].Y);
			}
			// Returns the middle of the path's bounding box. For X from 10 to 30 and Y from 0 to
			// 40, it returns (20, 20).
			return new Point(minX + (maxX - minX) / 2, minY + (maxY - minY) / 2);
		}

		/// <summary>
		/// Returns a new flattened path: the figure grown by width pixels on every side, scaled
		/// about the middle of its bounding box. The given path stays as it is.
		/// </summary>
		GraphicsPath CreateWidePath(GraphicsPath gp, int width, float flatness)
		{
			GraphicsPath widePath = (GraphicsPath)gp.Clone();
			RectangleF bounds = gp.GetBounds();
			Point center = GetCenterPoint(gp);
			Matrix matrix = new Matrix();
			matrix.Translate(center.X, center.Y);
			matrix.Scale((bounds.Width + 2 * width) / bounds.Width, (bounds.Height + 2 * width) / bounds.Height);
			matrix.Translate(-center.X, -center.Y);
			widePath.Flatten(matrix, flatness);
			matrix.Dispose();
			return widePath;
		}

		private unsafe Bitmap SetGrayscalePalette(Bitmap srcImg, bool forPrinting, float dpi, int wholeSrcImageWidth)
		{

			System.Drawing.Drawing2D.GraphicsPath pathOrig = null;
			ArrayList graphicsPaths = new ArrayList();

			float wholeZoom = 1;

			if(scissors != null)
			{
				if(wholeSrcImageWidth < 0)
				{
					wholeSrcImageWidth = srcImg.Width;
				}
				// Scales the contour, which was traced at the lasso's starting image width and
				// zoom, to this image. With a start width of 400 at Zoom 100 and a target width of
				// 800, the factor is 2.
				wholeZoom = Convert.ToSingle(wholeSrcImageWidth) / ImageWidthWhenLassoStart * 100 / ZoomWhenLassoStart;
				scissors.AddPointsToPath(graphicsPaths, wholeZoom);
			}


			this.Parent.Cursor = Cursors.WaitCursor;
			Bitmap dstImg = new Bitmap(srcImg.Width, srcImg.Height, srcImg.PixelFormat);
			System.Drawing.Imaging.BitmapData dstImgData = dstImg.LockBits(new Rectangle(0, 0, srcImg.Width, srcImg.Height),
				System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			System.Drawing.Imaging.BitmapData srcImgData = srcImg.LockBits(new Rectangle(0, 0, srcImg.Width, srcImg.Height),
				System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

			Color curColor = Color.Empty;

            // The padding bytes at the end of each row. It is skipped so the pointers land on the
            // first pixel of the next row. Both bitmaps have the same width and format, so one
            // value serves both.
            int nOffset = srcImgData.Stride - srcImg.Width * 3;

			byte* pReadData = (byte*)srcImgData.Scan0.ToPointer();
			byte* pWriteData = (byte*)dstImgData.Scan0.ToPointer();

			int red, green, blue, gray;

			for(int y = 0; y < srcImg.Height; y++)
			{
				for(int x = 0; x < srcImg.Width; x++)
				{
					// Weighted grey, read from the 24bpp BGR bytes. The weights add up to 1, so
					// gray stays within 0 to 255.
					blue = Convert.ToInt32(Math.Round(0.3086f * (*(pReadData + 2))));
					green = Convert.ToInt32(Math.Round(0.6094f * (*(pReadData + 1))));
					red = Convert.ToInt32(Math.Round(0.0820f * (*(pReadData + 0))));
					gray = (blue + red + green);
					curColor = Color.FromArgb(gray, gray, gray);
					*(pWriteData + 2) = curColor.R;
					*(pWriteData + 1) = curColor.G;
					*(pWriteData + 0) = curColor.B;
					pReadData += 3;
					pWriteData += 3;
				}
                pReadData += nOffset;
                pWriteData += nOffset;

			}



			// Both bitmaps must be unlocked before GDI+ draws on dstImg below.
			srcImg.UnlockBits(srcImgData);
			dstImg.UnlockBits(dstImgData);

			// reassign the pixels from the background to the modified image...
			if(graphicsPaths.Count> 0)
			{

				Graphics gr = Graphics.FromImage(dstImg);

				// Pastes the original colour back inside the contour. With blur, it draws steps
				// from the widest band to the narrowest, each one more colourful, which gives a
				// soft edge. The blur width is scaled by zoom for the screen, with at least one
				// step.
				bool useBlur = BlurWidth > 0;
				int blurSteps = BlurWidth;
				if(!useBlur)
				{
					blurSteps = 1;
				}
				else
				{
					if(!forPrinting)
						blurSteps = (int)(zoom * BlurWidth / 100f);
					if(blurSteps == 0)
						blurSteps = 1;
				}

				for (int j = blurSteps-1; j >= 0; j--)
				{

					pathOrig = new System.Drawing.Drawing2D.GraphicsPath();
					for(int i = 0; i < graphicsPaths.Count; i++)
					{
						System.Drawing.Drawing2D.GraphicsPath figure;
						if(useBlur)
							figure = CreateWidePath((System.Drawing.Drawing2D.GraphicsPath)(graphicsPaths[i]), j+1, 1f);
						else
							figure = (System.Drawing.Drawing2D.GraphicsPath)((System.Drawing.Drawing2D.GraphicsPath)graphicsPaths[i]).Clone();
						pathOrig.AddPath(figure, false);
						figure.Dispose();
					}

					gr.SetClip(pathOrig);

					// create the ImageAttributes needed for the color

					ImageAttributes imageAttrib = new ImageAttributes();

					// The last pass (j = 0) has transparency 1, so no matrix is set and the
					// innermost band gets full colour. With 4 steps, j = 2 gives 0.5, a half-way
					// mix of colour and grey.
					float transparency = 1 - Convert.ToSingle(j)/Convert.ToSingle(blurSteps);

					if(transparency != 1.0f)
					{
						float complementary = 1 - transparency;
		
						float yGray	= 0.3086f * complementary;
						float uGray	= 0.6094f * complementary;
						float vGray	= 0.0820f * complementary;
		
						float[][] colorMatrixElements = {
															new float[] {yGray + transparency, yGray, yGray, 0.0f, 0.0f},
															new float[] {uGray, uGray + transparency, uGray, 0.0f, 0.0f},
															new float[] {vGray, vGray, vGray + transparency, 0.0f, 0.0f},
															new float[] {0f,			  0f,			0f, 1f, 0f},
															new float[] {0.0f,			  0f,			0f, 0f, 1f}
														};
		
						ColorMatrix colorMatrix = new ColorMatrix(colorMatrixElements);
						imageAttrib.SetColorMatrix(colorMatrix);
					}

					gr.DrawImage(
						srcImg,
						new Rectangle(0, 0, dstImg.Width, dstImg.Height),
						0,
						0,
						srcImg.Width,
						srcImg.Height,
						GraphicsUnit.Pixel,
						imageAttrib);
					imageAttrib.Dispose();

					gr.ResetClip();
					pathOrig.Dispose();
				}
				gr.Dispose();
				
			}
			
			this.Parent.Cursor = Cursors.Default;

			// The paths made by AddPointsToPath are disposed here. Callers get only the bitmap.
			for(int i  = 0; i <  graphicsPaths.Count; i++)
			{
				((System.Drawing.Drawing2D.GraphicsPath)graphicsPaths[i]).Dispose();
			}
			graphicsPaths.Clear();
		
			return dstImg;
		}

		public Bitmap SetGrayscalePalette(Bitmap srcImg)
		{
			return SetGrayscalePalette(srcImg, false, -1.0f, -1);
		}

		public Bitmap SetGrayScalePaletteForSave(Bitmap srcImg)
		{
			return SetGrayscalePalette(srcImg, true, -1.0f, -1);
		}

		public void AssignOriginalImage(Bitmap origImage)
		{
			// The frame owns CurrentImage. The old one is disposed before the new bitmap is
			// assigned.
			if(catchRectangle.CurrentImage != null)
				catchRectangle.CurrentImage.Dispose();

			catchRectangle.CurrentImage = origImage;
			imageObject.AssignOriginalImage(origImage);
			// A null image skips the zoom rebuild, which would otherwise read its width.
			if(origImage != null)
				RefreshDrawingPicture();
		
		}

		public Image GetDrawingImage()
		{
			return imageObject.DrawingImage;
		}

		public void DrawArea_Click(object sender, System.EventArgs e)
		{
			if(textObject != null)
			{
				if(textObject.isCanMove && !textObject.isMovingText)
				{
					System.Windows.Forms.MessageBox.Show("To move the text over the image click on the point on the left top side of the text and move the mouse. To save changes click on 'Apply' in 'Text' panel. To discard changes click on 'Cancel' in 'Text' panel.");
				}
			}
		}
	}
}
