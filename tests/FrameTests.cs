using System;
using System.Drawing;
using Xunit;

namespace PrintingPosters.Tests
{
	public class FrameTests
	{
		[Theory]
		[InlineData(100)]
		[InlineData(200)]
		public void HandlesResizeAndMoveTheFrame(int zoom)
		{
			using (FormMain form = Ui.Start(new Bitmap(200, 160)))
			{
				form.imageSizeForm.nbImageSize.Value = zoom;
				DrawArea area = form.drawArea;
				// Points are given in picture pixels and dragged on screen at the zoom.
				Action<int, int, int, int> drag = (fromX, fromY, toX, toY) =>
					Ui.Drag(area, fromX * zoom / 100, fromY * zoom / 100, toX * zoom / 100, toY * zoom / 100);

				// The right side moves; the others stay.
				drag(200, 80, 150, 80);
				Assert.Equal(new Rectangle(0, 0, 150, 160), area.CatchRectangleObject.Rect);
				// The top-left corner moves; the bottom and right stay.
				drag(0, 0, 20, 30);
				Assert.Equal(new Rectangle(20, 30, 130, 130), area.CatchRectangleObject.Rect);
				// Inside, the whole frame moves with the grab point.
				drag(80, 80, 90, 100);
				Assert.Equal(new Rectangle(30, 50, 130, 130), area.CatchRectangleObject.Rect);
				// Released beyond the picture's left edge, the left side stops on the edge.
				drag(30, 100, -40, 100);
				Assert.Equal(new Rectangle(0, 50, 160, 130), area.CatchRectangleObject.Rect);
			}
		}
	}
}
