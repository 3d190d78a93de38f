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
		/// Opens a red square on a blue ground, lassoes it with clicks on its corners, closing on
		/// the first, and applies the lasso.
		/// </summary>
		static FormMain StartWithTheSquareLassoed()
		{
			FormMain form = Ui.Start(Ui.Picture(120, 120, Ground, Color.Red, new Rectangle(40, 40, 40, 40)));
			form.lassoForm.btnMagicLasso.PerformClick();
			foreach (Point corner in new[] { new Point(40, 40), new Point(79, 40), new Point(79, 79), new Point(40, 79), new Point(40, 40) })
				Ui.Click(form.drawArea, corner.X, corner.Y);
			form.lassoForm.btnApply.PerformClick();
			return form;
		}

		static Color Shown(FormMain form, int x, int y)
		{
			return ((Bitmap)form.drawArea.GetDrawingImage()).GetPixel(x, y);
		}

		[Fact]
		public void ApplyGreysTheGroundAndCancelBringsItsColourBack()
		{
			using (FormMain form = StartWithTheSquareLassoed())
			{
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
			using (FormMain form = StartWithTheSquareLassoed())
			{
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
