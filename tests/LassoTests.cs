using System;
using System.Drawing;
using System.Windows.Forms;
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
			// From the top of a dark disc to its bottom the path runs round half its rim in about 70
			// steps, diagonal where the rim is. A path across the disc, or one that steps square
			// where the rim runs diagonally, is another path or a longer one.
			Bitmap picture = Ui.Picture(80, 80, Color.White, Color.White, Rectangle.Empty);
			using (Graphics g = Graphics.FromImage(picture))
				g.FillEllipse(Brushes.Black, 15, 15, 50, 50);
			using (Form host = new Form())
			{
				DrawArea area = new DrawArea();
				host.Controls.Add(area);
				Scissors scissors = new Scissors(picture, area, picture, false);
				scissors.MouseDown(area, new MouseEventArgs(MouseButtons.Left, 1, 40, 15, 0));
				scissors.MouseMove(area, new MouseEventArgs(MouseButtons.None, 0, 40, 64, 0));
				scissors.MouseDown(area, new MouseEventArgs(MouseButtons.Left, 1, 40, 64, 0));

				Point[] path = scissors.GetAllPoints();
				Assert.InRange(path.Length, 60, 72);
				foreach (Point point in path)
				{
					double radius = Math.Sqrt((point.X - 39.5) * (point.X - 39.5) + (point.Y - 39.5) * (point.Y - 39.5));
					Assert.InRange(radius, 23, 27);
				}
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
