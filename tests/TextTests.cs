using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PrintingPosters.Tests
{
	public class TextTests
	{
		/// <summary>
		/// Clicks Edit Text, types the text into the dialog and presses one of its buttons.
		/// </summary>
		static void EditText(FormMain form, string text, string button)
		{
			Ui.AnswerModal(dialog =>
			{
				dialog.Controls.OfType<TextBox>().Single().Text = text;
				Ui.Press(dialog, button);
			});
			form.textForm.btnEditText.PerformClick();
		}

		/// <summary>
		/// The bounds of the picture's pixels that are mostly blue.
		/// </summary>
		static Rectangle BlueBounds(Image image)
		{
			Bitmap bitmap = (Bitmap)image;
			Rectangle bounds = Rectangle.Empty;
			for (int x = 0; x < bitmap.Width; x++)
				for (int y = 0; y < bitmap.Height; y++)
				{
					Color color = bitmap.GetPixel(x, y);
					if (color.B > 200 && color.R < 100)
						bounds = bounds.IsEmpty ? new Rectangle(x, y, 1, 1) : Rectangle.Union(bounds, new Rectangle(x, y, 1, 1));
				}
			return bounds;
		}

		[Fact]
		public void TextIsAddedEditedColouredMovedAndApplied()
		{
			using (FormMain form = Ui.Start(Ui.Picture(300, 100, Color.White, Color.White, Rectangle.Empty)))
			{
				Image original = form.drawArea.CatchRectangleObject.CurrentImage;
				Ui.AnswerModal(dialog =>
				{
					form.colorDialog1.Color = Color.Blue;
					Ui.Press(dialog, "OK");
				});
				form.textForm.btnFontColor.PerformClick();

				// Cancel Text leaves the picture as it was.
				form.textForm.btnNewFontObject.PerformClick();
				EditText(form, "HELLO", "Ok");
				form.textForm.btnTextObjectDelete.PerformClick();
				form.textForm.btnApply.PerformClick();
				Assert.True(BlueBounds(original).IsEmpty);

				form.textForm.btnNewFontObject.PerformClick();
				EditText(form, "HELLO", "Ok");
				// Cancel in the dialog keeps the text as it was.
				EditText(form, "HELLO HELLO HELLO HELLO", "Cancel");
				form.textForm.nbFontSize.Value = 20;
				// The label is dragged by its square from (10,10).
				Ui.Drag(form.drawArea, 10, 10, 60, 40);
				form.textForm.btnApply.PerformClick();

				Rectangle text = BlueBounds(original);
				Assert.InRange(text.Left, 60, 70);
				Assert.InRange(text.Top, 40, 55);
				Assert.InRange(text.Width, 60, 140);
				Assert.True(text.Height > 12);
				// The picture shown is rebuilt with the text.
				Assert.Equal(text, BlueBounds(form.drawArea.GetDrawingImage()));
			}
		}
	}
}
