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
			// Each step: where the pointer hovers and presses, where it is released, and the frame
			// then, all in picture pixels. The frame starts on the whole 200 x 160 picture.
			int[,] steps = {
				// the sides: right, bottom, left, top
				{ 200, 80, 180, 80, 0, 0, 180, 160 },
				{ 90, 160, 90, 150, 0, 0, 180, 150 },
				{ 0, 75, 10, 75, 10, 0, 170, 150 },
				{ 95, 0, 95, 10, 10, 10, 170, 140 },
				// the corners: top-left, top-right, bottom-right, bottom-left
				{ 10, 10, 20, 15, 20, 15, 160, 135 },
				{ 180, 15, 170, 20, 20, 20, 150, 130 },
				{ 170, 150, 160, 140, 20, 20, 140, 120 },
				{ 20, 140, 30, 130, 30, 20, 130, 110 },
				// inside, the whole frame moves with the grab point
				{ 80, 80, 70, 90, 20, 30, 130, 110 },
				// released beyond the picture's left edge, the left side stops on the edge
				{ 20, 85, -40, 85, 0, 30, 150, 110 }
			};
			using (FormMain form = Ui.Start(new Bitmap(200, 160)))
			{
				form.imageSizeForm.nbImageSize.Value = zoom;
				for (int i = 0; i < steps.GetLength(0); i++)
				{
					Ui.Drag(form.drawArea, steps[i, 0] * zoom / 100, steps[i, 1] * zoom / 100, steps[i, 2] * zoom / 100, steps[i, 3] * zoom / 100);
					Assert.Equal(new Rectangle(steps[i, 4], steps[i, 5], steps[i, 6], steps[i, 7]), form.drawArea.CatchRectangleObject.Rect);
				}
			}
		}
	}
}
