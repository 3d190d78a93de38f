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
				if (e.X >= 0 && e.Y >= 0 && e.X <= GetUnZoomCoordinate(CurrentImage.Width + zeroPoint.X) && e.Y <= GetUnZoomCoordinate(CurrentImage.Height + zeroPoint.Y))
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
		public Contour			prevNode;		// This property is used if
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
