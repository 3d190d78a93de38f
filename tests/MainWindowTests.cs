using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PrintingPosters.Tests
{
	public class MainWindowTests
	{
		[Fact]
		public void OpensAPictureAtItsSizeInTheFrame()
		{
			// A GIF opens as an indexed picture, which Graphics can't draw on until it is copied.
			Bitmap picture = Ui.Picture(120, 80, Color.White, Color.Black, new Rectangle(20, 10, 30, 30));
			using (FormMain form = Ui.Start(picture, ImageFormat.Gif))
			{
				Assert.True(form.drawArea.Visible);
				Assert.Equal(new Size(120, 80), form.drawArea.Size);
				Bitmap shown = (Bitmap)form.drawArea.GetDrawingImage();
				Assert.Equal(new Size(120, 80), shown.Size);
				// The GIF's palette may shift a colour a little.
				Assert.True(shown.GetPixel(30, 20).R < 16);
				Assert.True(shown.GetPixel(100, 60).R > 240);
				Assert.Equal(new Rectangle(0, 0, 120, 80), form.drawArea.CatchRectangleObject.Rect);
				Graphics.FromImage(form.drawArea.CatchRectangleObject.CurrentImage).Dispose();
			}
		}

		[Fact]
		public void ToolWindowsStandBesideAndHideWhenClosed()
		{
			using (FormMain form = Ui.Start(new Bitmap(50, 50)))
			{
				Form[] toolWindows = { form.imageSizeForm, form.lassoForm, form.textForm };
				foreach (Form toolWindow in toolWindows)
				{
					Assert.True(toolWindow.Visible);
					Assert.True(toolWindow.Left >= form.Right);
					Assert.Equal(1, toolWindows.Count(other => other.Bounds.IntersectsWith(toolWindow.Bounds)));
				}
				MenuItem lassoItem = form.Menu.MenuItems[2].MenuItems[1];
				Assert.True(lassoItem.Checked);

				form.lassoForm.Close();
				Assert.False(form.lassoForm.IsDisposed);
				Assert.False(form.lassoForm.Visible);
				Assert.False(lassoItem.Checked);

				lassoItem.PerformClick();
				Assert.True(form.lassoForm.Visible);
				Assert.True(lassoItem.Checked);

				// Closing the main window is not held up by its tool windows.
				form.Close();
				Assert.True(form.IsDisposed);
			}
		}

		[Fact]
		public void OtherToolWindowsAskOnceToApplyTheTextFirst()
		{
			using (FormMain form = Ui.Start(new Bitmap(50, 50)))
			{
				int messages = 0;
				form.textForm.btnNewFontObject.PerformClick();
				// The Lasso window is shown a second time, which must not route its Click twice.
				form.Menu.MenuItems[2].MenuItems[1].PerformClick();
				form.Menu.MenuItems[2].MenuItems[1].PerformClick();
				Timer closer = new Timer();
				closer.Interval = 50;
				closer.Tick += delegate
				{
					Form message = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
					if (message != null)
					{
						messages++;
						message.Close();
					}
				};
				closer.Start();
				Ui.Mouse(form.lassoForm, "Click", MouseButtons.Left, 5, 5);
				Ui.Mouse(form.textForm, "Click", MouseButtons.Left, 5, 5);
				closer.Dispose();
				Assert.Equal(1, messages);
			}
		}
	}
}
