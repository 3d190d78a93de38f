using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PrintingPosters
{
	//Class of Text Object
	public class TextObject
	{
		//Property of Font Size
		public float FontSize
		{
			// Setters assign the field and then call drawArea.Refresh(), so drawArea must be
			// non-null before any property is set.
			get
			{
				return fontSize;
			}
			set
			{
				fontSize = value;
				drawArea.Refresh();
			}
		}
		//Property of Font Name
		public string FontName
		{
			get
			{
				return fontName;
			}
			set
			{
				fontName = value;
				drawArea.Refresh();
			}
		}
		//Property of Font Color
		public Color FontColor
		{
			get
			{
				return fontColor;
			}
			set
			{
				fontColor = value;
				drawArea.Refresh();
			}
		}
		//Property of Text
		public string Text 
		{ 
			get 
			{ 
				return text; 
			} 
			set 	
			{ 
				text = value; 
				drawArea.Refresh();
			} 
		}
		public bool		isMovingText				= false;             //A flag of the text, is the text moving
		public bool		isCanMove						= true;              //A flag of the moving cursor
		private int 	x										= 10;	              //A cursor position x
		private int 	y										= 10;                //A cursor position y
		private Image originalImage					= null;              //A copy of current image (in the format 100%)
		private DrawArea drawArea						= null;              //A copy of drawArea in FormMain class
		private float	fontSize						= 10;               //Size of text
		private string	fontName						= "Arial";              //Name of font
		private Color	fontColor						= Color.Black;      //Color of text
		private string	text							= "";               //Text
	
		//Class constructor
		public TextObject(Image originalImage, DrawArea drawArea, Color fontColor, float fontSize, string fontName)
		{
			// drawArea is assigned before FontSize and FontName are set, because their setters
			// refresh it.
			this.originalImage	= originalImage;
			this.drawArea				= drawArea;
			// The colour goes straight to the field, so construction refreshes drawArea twice, not
			// three times.
			this.fontColor			= fontColor;
			FontSize						= fontSize;
			FontName						= fontName;
		}
		//Method to Apply Text
		public void ApplyFontObject(Image currentImage)
		{
			Graphics gr					= Graphics.FromImage(originalImage);
			// A zero size becomes 1 because a Font cannot be built with a size of zero.
			if(fontSize == 0)
				fontSize = 1;
			Graphics g1					= drawArea.CreateGraphics();
			// Ratio of full-size width to preview width, for example 2000 / 500 = 4.
			float imgScale			= (float)originalImage.Width / (float)currentImage.Width;
			float rezScale			= imgScale * g1.DpiX / gr.DpiX;
			// With equal DPI, fontSize 10 and Zoom 100 this gives 10 * 4 * 100 / 100 = 40.
			float newFontSize		= fontSize * rezScale * 100 / drawArea.Zoom;
			g1.Dispose();

			//Preparing for output the text in the graphics object
			Font ft						= new Font(fontName, newFontSize);	//Select the font
			Brush br					= new SolidBrush(fontColor);				//Select the color

			// Label coordinates are stored at 100% preview scale, so with imgScale 4, x = 10 maps
			// to X = 40 on the full image.
			int X							= Convert.ToInt32(Math.Round(x * imgScale));
			int Y							= Convert.ToInt32(Math.Round(y * imgScale));
			//The output of the graphics object
			gr.DrawString(Text,ft,br,X,Y);
			//To clear memory
			br.Dispose();
			// Each Font, Brush and Graphics created here is disposed before the method returns.
			ft.Dispose();
			gr.Dispose();
		}
		//Method Draw
		public void Draw(Graphics g)
		{
			if(fontSize == 0)
				fontSize = 1;
						
			Graphics g1			= drawArea.CreateGraphics();
			float rezScale	= g1.DpiX / g.DpiX;
			float newFontSize = fontSize * rezScale * 100 / drawArea.Zoom;
			g1.Dispose();

			Font ft						= new Font(fontName, newFontSize);	//Select the font
			Brush br					= new SolidBrush(fontColor);				//Select the color

			// The small square marks the drag handle and is drawn only while the label can move.
			if(isCanMove)
				g.FillRectangle(br,x,y,fontSize/2,fontSize/2);

			g.DrawString(Text,ft,br,x,y);
			br.Dispose();
			ft.Dispose();
		}
		//EventHandler for MouseMove
		public void MouseMove(object sender, MouseEventArgs e)
		{
			// Hit radius shrinks as zoom grows: at Zoom 100 it is 35 units, giving a 70 by 70 box
			// around (x, y).
			float dXY = 3500/drawArea.Zoom;	//the sensitivity of the object
			// Converts a screen point to 100% coordinates: e.X 150, ObjectZeroPoint.X 50 and Zoom
			// 200 give 50.
			int IntX = Convert.ToInt32(Math.Round((e.X - drawArea.ObjectZeroPoint.X) * 100 / drawArea.Zoom));
			int IntY = Convert.ToInt32(Math.Round((e.Y - drawArea.ObjectZeroPoint.Y) * 100 / drawArea.Zoom));
			if(isMovingText)
			{
				//The move cursor and move captured object
				drawArea.Cursor		= Cursors.SizeAll;
				x					= IntX;
				y					= IntY;
				drawArea.Refresh();
			}
						
			if(new RectangleF(x - dXY, y - dXY, 2 * dXY, 2 * dXY).Contains(IntX, IntY))
					drawArea.Cursor = Cursors.SizeAll;
			else
				drawArea.Cursor = Cursors.Default;
		}
		//EventHandler for MouseDown
		public void MouseDown(object sender, MouseEventArgs e)
		{
			float dXY = 3500/drawArea.Zoom;	//the sensitivity of the object
			int IntX = Convert.ToInt32(Math.Round((e.X - drawArea.ObjectZeroPoint.X) * 100 / drawArea.Zoom));
			int IntY = Convert.ToInt32(Math.Round((e.Y - drawArea.ObjectZeroPoint.Y) * 100 / drawArea.Zoom));
			// A drag starts only when the press falls inside the hit box around the current label
			// position.
			if(new RectangleF(x - dXY, y - dXY, 2 * dXY, 2 * dXY).Contains(IntX, IntY))
			{
				drawArea.Cursor = Cursors.SizeAll;
				isMovingText = true;
			}
		}
		//EventHandler for MouseUp
		public void MouseUp(object sender, MouseEventArgs e)
		{
			// Any mouse release ends the drag, wherever it happens.
			isMovingText = false;
		}
	}
}
