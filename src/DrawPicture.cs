using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrintingPosters
{
	/// <summary>
	/// This class defines the main picture object used to draw
	/// the picture.
	/// </summary>
	
	public partial class DrawPicture
	{

		// Rectangle specifies the size of the rectangle enclosing
		// This instance of the picture object.  The dimensions of the
		// rectangle may differ from the original picture dimensions because
		// the object may be scaled.
		private RectangleF	rect;
		
		// Original image
		private System.Drawing.Image	image;
		private System.Drawing.Image	drawingImage;

		public Image DrawingImage
		{
			get
			{
				return drawingImage;
			}
			set
			{
				this.drawingImage = value;
			}
		}

		public Image OriginalImage
		{
			get
			{
				return image;
			}
		}

		public RectangleF Rect
		{
			get
			{
				return rect;
			}
			set
			{
				rect = value;
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="rect"></param>
		/// <param name="image"></param>
		public DrawPicture(RectangleF rect, Image image)
		{
			this.rect = rect;
			this.image = image;
		}


		public void RefreshImage(Image image)
		{
			this.image = image;
		}

		/// <summary>
		/// Takes a new original picture; Rect becomes its size in image units, or empty for none.
		/// </summary>
		public void AssignOriginalImage(Bitmap image)
		{
			this.image = image;
			if(image != null)
				rect = new RectangleF(0, 0, image.Width, image.Height);
			else
				rect = RectangleF.Empty;
		}


		// Refresh the structures if zoom setting changed.
		public void RefreshDrawingPicture(float zoom)
		{
			// Disposes the old zoomed bitmap before replacing it, so GDI handles are not leaked on
			// each zoom change.
			if(drawingImage != null)
			{
				drawingImage.Dispose();
			}
			drawingImage = null;
			// At zoom 150, a 200×100 original becomes 300×150. A zoom small enough to round a side
			// to 0 makes the Bitmap constructor throw.
			int width = Convert.ToInt32(Math.Round(OriginalImage.Width * zoom / 100f));
			int height = Convert.ToInt32(Math.Round(OriginalImage.Height * zoom / 100f));
			drawingImage = new Bitmap(width, height);
			((Bitmap)drawingImage).SetResolution(OriginalImage.HorizontalResolution, OriginalImage.VerticalResolution);
			Graphics g = Graphics.FromImage(drawingImage);
			g.DrawImage(OriginalImage, new RectangleF(0.0f, 0.0f, width, height));
			g.Dispose();

		}
	}
}
