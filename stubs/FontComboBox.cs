// Stand-in for the outside FontCombo control (no registry serves it): a ComboBox listing the installed font families, each optionally drawn in its own font.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FontCombo
{
	public class FontComboBox : System.Windows.Forms.ComboBox
	{
		private bool showFonts;

		public void Populate(bool showFonts)
		{
			this.showFonts = showFonts;
			Items.Clear();
			foreach (FontFamily family in FontFamily.Families)
			{
				Items.Add(family.Name);
			}
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index < 0)
				return;
			string name = Items[e.Index].ToString();
			Font itemFont = null;
			if (showFonts)
			{
				try
				{
					using (FontFamily family = new FontFamily(name))
					{
						if (family.IsStyleAvailable(FontStyle.Regular))
							itemFont = new Font(family, Font.Size, FontStyle.Regular);
					}
				}
				catch (ArgumentException)
				{
					itemFont = null;
				}
			}
			using (SolidBrush brush = new SolidBrush(e.ForeColor))
			{
				e.Graphics.DrawString(name, itemFont != null ? itemFont : Font, brush, e.Bounds);
			}
			if (itemFont != null)
				itemFont.Dispose();
			e.DrawFocusRectangle();
		}
	}
}
