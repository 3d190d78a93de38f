using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PrintingPosters
{
	/// <summary>
	/// Base of the tool windows and the Edit Text dialog. A tool window belongs to the main window,
	/// is shown beside it, and hides rather than closes when the user closes it.
	/// </summary>
	public class BaseDialogForm : System.Windows.Forms.Form
	{
		// The main window this window belongs to, set by Display
		protected FormMain MainForm;
		protected System.Windows.Forms.ToolTip ToolTips = new System.Windows.Forms.ToolTip();

		/// <summary>
		/// Shows the window beside the main window, under the other tool windows that are showing,
		/// so that none covers the picture or another.
		/// </summary>
		public virtual void Display(FormMain form)
		{
			MainForm = form;
			Owner = form;
			Text = GetCaption();
			SetToolTips();
			// Removed first, so that showing the window again does not add the handler twice.
			this.Click -= new System.EventHandler(form.UnableDuringText);
			this.Click += new System.EventHandler(form.UnableDuringText);
			int top = form.Top;
			foreach (Form toolWindow in form.OwnedForms)
			{
				if (toolWindow != this && toolWindow.Visible)
					top = Math.Max(top, toolWindow.Bottom);
			}
			StartPosition = FormStartPosition.Manual;
			Location = new Point(form.Right, top);
			Show();
		}

		/// <summary>
		/// Gives a ColorButton the colours most of the designer code uses.
		/// </summary>
		public static void SetColorForButton(ColorButton.ColorButton button)
		{
			button.NormalColorA = Color.FromArgb(253, 253, 253);
			button.NormalColorB = Color.FromArgb(224, 231, 239);
			button.HoverColorA = Color.FromArgb(191, 191, 191);
			button.HoverColorB = Color.White;
			button.NormalBorderColor = Color.FromArgb(191, 191, 191);
			button.HoverBorderColor = Color.FromArgb(150, 150, 150);
		}

		// A tool window registers its tool tips here; the base window has none to register.
		protected virtual void SetToolTips()
		{
		}

		// A tool window unchecks its item in the main window's menu here; the base window has none.
		protected virtual void SetUcheckMenuItem()
		{
		}

		protected virtual string GetCaption()
		{
			return Text;
		}

		/// <summary>
		/// Closing a tool window hides it and unchecks its menu item; a modal dialog closes as
		/// usual, and so does a tool window whose main window closes.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (!Modal && e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Hide();
				SetUcheckMenuItem();
			}
			base.OnFormClosing(e);
		}
	}
}
