using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Xunit;

namespace PrintingPosters.Tests
{
	public class LassoTests
	{
		static readonly Color Ground = Color.FromArgb(100, 150, 250);

		/// <summary>
		/// Starts a lasso and clicks at each point in turn, then on the first again to close it.
		/// </summary>
		static void Lasso(FormMain form, params Point[] points)
		{
			form.lassoForm.btnMagicLasso.PerformClick();
			foreach (Point point in points)
				Ui.Click(form.drawArea, point.X, point.Y);
			Ui.Click(form.drawArea, points[0].X, points[0].Y);
		}

		static Color Shown(FormMain form, int x, int y)
		{
			return ((Bitmap)form.drawArea.GetDrawingImage()).GetPixel(x, y);
		}

		[Fact]
		public void ApplyGreysTheGroundAndCancelBringsItsColourBack()
		{
			Bitmap picture = Ui.Picture(120, 120, Ground, Color.Red, new Rectangle(40, 40, 40, 40));
			using (FormMain form = Ui.Start(picture))
			{
				Lasso(form, new Point(40, 40), new Point(79, 40), new Point(79, 79), new Point(40, 79));
				form.lassoForm.btnApply.PerformClick();
				Assert.Equal(Color.Red.ToArgb(), Shown(form, 60, 60).ToArgb());
				Assert.True(Ui.IsGrey(Shown(form, 10, 10)));
				Assert.True(Ui.IsGrey(Shown(form, 110, 60)));

				// Zooming keeps the effect.
				form.imageSizeForm.nbImageSize.Value = 200;
				Assert.Equal(Color.Red.ToArgb(), Shown(form, 120, 120).ToArgb());
				Assert.True(Ui.IsGrey(Shown(form, 20, 20)));

				form.lassoForm.btnMagneticLassoCancel.PerformClick();
				Assert.Equal(Ground.ToArgb(), Shown(form, 20, 20).ToArgb());
				Assert.Equal(Color.Red.ToArgb(), Shown(form, 120, 120).ToArgb());
			}
		}

		[Fact]
		public void PathBetweenClicksRunsAlongTheEdge()
		{
			// On a disc the edge is an arc: straight lines between the four clicks would leave out
			// the disc's rim between them.
			Bitmap picture = Ui.Picture(120, 120, Ground, Ground, Rectangle.Empty);
			using (Graphics g = Graphics.FromImage(picture))
				g.FillEllipse(Brushes.Yellow, 30, 30, 60, 60);
			using (FormMain form = Ui.Start(picture))
			{
				form.lassoForm.nbBlurWidth.Value = 0;
				Lasso(form, new Point(60, 30), new Point(90, 60), new Point(60, 90), new Point(30, 60));
				form.lassoForm.btnApply.PerformClick();
				foreach (Point rim in new[] { new Point(78, 42), new Point(78, 78), new Point(42, 78), new Point(42, 42) })
					Assert.Equal(Color.Yellow.ToArgb(), Shown(form, rim.X, rim.Y).ToArgb());
				Assert.True(Ui.IsGrey(Shown(form, 84, 36)));
			}
		}

		[Fact]
		public void BorderWidthSoftensTheEdgeOutsideTheLasso()
		{
			Bitmap picture = Ui.Picture(120, 120, Ground, Color.Red, new Rectangle(40, 40, 40, 40));
			using (FormMain form = Ui.Start(picture))
			{
				Lasso(form, new Point(40, 40), new Point(79, 40), new Point(79, 79), new Point(40, 79));
				form.lassoForm.btnApply.PerformClick();
				// Within the border the ground keeps some of its colour; beyond it, none.
				Color border = Shown(form, 60, 37);
				Assert.False(Ui.IsGrey(border));
				Assert.NotEqual(Ground.ToArgb(), border.ToArgb());
				Assert.True(Ui.IsGrey(Shown(form, 60, 32)));

				form.lassoForm.nbBlurWidth.Value = 0;
				Assert.True(Ui.IsGrey(Shown(form, 60, 37)));
			}
		}
	}
}
