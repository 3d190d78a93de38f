using System;
using System.Drawing;
using Xunit;

namespace PrintingPosters.Tests
{
	public class ImageSizeTests
	{
		[Fact]
		public void ButtonsAndBoxZoomThePicture()
		{
			using (FormMain form = Ui.Start(new Bitmap(200, 100)))
			{
				ImageSizeForm tool = form.imageSizeForm;
				Action<int, int, int> assertZoom = (zoom, width, height) =>
				{
					Assert.Equal(zoom, form.drawArea.Zoom);
					Assert.Equal(zoom, tool.nbImageSize.Value);
					Assert.Equal(new Size(width, height), form.drawArea.GetDrawingImage().Size);
					Assert.Equal(new Size(width, height), form.drawArea.Size);
				};

				tool.btnImageSizeIncrease.PerformClick();
				assertZoom(110, 220, 110);
				tool.btnImageSizeDecrease.PerformClick();
				assertZoom(99, 198, 99);
				tool.btnImageSize100.PerformClick();
				assertZoom(100, 200, 100);
				tool.nbImageSize.Value = 250;
				assertZoom(250, 500, 250);
				// A zoom of 0 can't be shown: the zoom stays and the box shows it again.
				tool.nbImageSize.Value = 0;
				assertZoom(250, 500, 250);
				// Increasing stops at the box's maximum.
				tool.nbImageSize.Value = 480;
				tool.btnImageSizeIncrease.PerformClick();
				assertZoom(500, 1000, 500);
			}
		}
	}
}
