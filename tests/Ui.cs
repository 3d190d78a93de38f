using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The windows are made on the test's thread, one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PrintingPosters.Tests
{
	/// <summary>
	/// Starts the program's main window on a picture and plays the user's part in it.
	/// </summary>
	static class Ui
	{
		/// <summary>
		/// Saves the picture to a file and opens it as Main does with a first argument.
		/// </summary>
		public static FormMain Start(Bitmap picture, ImageFormat format = null)
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			picture.Save(file, format ?? ImageFormat.Png);
			FormMain form = new FormMain();
			form.OpenImage(file);
			form.Show();
			Application.DoEvents();
			File.Delete(file);
			return form;
		}

		/// <summary>
		/// A plain ground with a filled rectangle, both in the given colours.
		/// </summary>
		public static Bitmap Picture(int width, int height, Color ground, Color shape, Rectangle rect)
		{
			Bitmap picture = new Bitmap(width, height);
			using (Graphics g = Graphics.FromImage(picture))
			{
				g.Clear(ground);
				using (Brush brush = new SolidBrush(shape))
					g.FillRectangle(brush, rect);
			}
			return picture;
		}

		/// <summary>
		/// Raises a mouse event on the control as Windows Forms does for the pointer.
		/// </summary>
		public static void Mouse(Control control, string eventName, MouseButtons button, int x, int y)
		{
			MethodInfo raise = typeof(Control).GetMethod("On" + eventName, BindingFlags.NonPublic | BindingFlags.Instance);
			raise.Invoke(control, new object[] { new MouseEventArgs(button, button == MouseButtons.None ? 0 : 1, x, y, 0) });
		}

		/// <summary>
		/// Hovers over a point, presses the left button, drags to another point and releases there.
		/// </summary>
		public static void Drag(Control control, int fromX, int fromY, int toX, int toY)
		{
			Mouse(control, "MouseMove", MouseButtons.None, fromX, fromY);
			Mouse(control, "MouseDown", MouseButtons.Left, fromX, fromY);
			Mouse(control, "MouseMove", MouseButtons.Left, toX, toY);
			Mouse(control, "MouseUp", MouseButtons.Left, toX, toY);
		}

		/// <summary>
		/// Moves the pointer to a point and clicks there.
		/// </summary>
		public static void Click(Control control, int x, int y, MouseButtons button = MouseButtons.Left)
		{
			Mouse(control, "MouseMove", MouseButtons.None, x, y);
			Mouse(control, "MouseDown", button, x, y);
			Mouse(control, "MouseUp", button, x, y);
		}

		/// <summary>
		/// Answers the next modal window, once it is open, with the given action.
		/// </summary>
		public static void AnswerModal(Action<Form> answer)
		{
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				Form modal = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
				if (modal == null)
					return;
				timer.Stop();
				timer.Dispose();
				answer(modal);
			};
			timer.Start();
		}

		/// <summary>
		/// Clicks the button of a window that shows the given text.
		/// </summary>
		public static void Press(Form form, string text)
		{
			form.Controls.OfType<Button>().First(b => b.Text == text).PerformClick();
		}

		public static bool IsGrey(Color color)
		{
			return color.R == color.G && color.G == color.B;
		}
	}
}
