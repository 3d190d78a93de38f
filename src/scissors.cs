/*
 * Implements a lasso selection over a bitmap: clicks place seed points, and each segment between
 * clicks is either a straight line (simple lasso) or the cheapest path through a grid of per-pixel
 * link costs built from gray-level edges. The constructor and ScissorsChangeDrawingImage build
 * that grid through loadPixelArray. MouseDown sets a seed and runs shortestPath, which links every
 * pixel back toward the seed through prevNode, and MouseMove then walks those links from the
 * pointer to rebuild the active contour. Finished segments collect in contourList, which
 * drawContour, AddPointsToPath, ApplyToImage and GetAllPoints read, while status decides what the
 * next click does.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections;

namespace PrintingPosters
{
	public class Scissors
	{
		/// <summary>
		/// Bitmap the gray levels and costs come from; its width and height bound every index into
		/// pixels and pixelArray, and ScissorsChangeDrawingImage replaces it.
		/// </summary>
		private Bitmap imgColor;
		private DrawArea drawArea;
		/// <summary>
		/// Only its width is used here, as the numerator of the scale in GetPointOriginal.
		/// </summary>
		private Bitmap originalImage;
		private Color contourColor = Color.Red;
		private bool isSimpleLasso = true;

		/// <summary>
		/// Cost grid indexed [x][y], built only when isSimpleLasso is false; in simple mode it is
		/// never assigned.
		/// </summary>
		public PixelNode[][] pixelArray;
		/// <summary>
		/// Gray intensity per pixel, indexed [x][y] like pixelArray.
		/// </summary>
		public byte[][] pixels;
		/// <summary>
		/// Finished Contour segments in click order; a segment with StartNewContour set begins a
		/// new closed figure in AddPointsToPath.
		/// </summary>
		private ArrayList contourList;
		private Contour activeContour;
		/// <summary>
		/// Holds STATUS_FREEZE when no segment is being drawn and STATUS_ON_SELECT while one
		/// follows the pointer.
		/// </summary>
		private int status;
		public int workMode = 1; // working mode: 1 - exact lasso; -1 - no lasso
		/// <summary>
		/// When 1, MouseDown scans the grid for the largest step count after a click.
		/// </summary>
		public int pathMode = 0;

		private Point GetPointOriginal(int x, int y)
		{
			// original position in picture
			float k = Convert.ToSingle(originalImage.Width)/imgColor.Width;
			return new Point( Convert.ToInt32(Math.Round(x*k)),
				Convert.ToInt32(Math.Round(y*k)));
		}

		
		private int GetZoomedCoordinate(int x)
		{
			// coordinate on zoomed image
			float k = 1.0f;
			// With the factor fixed at 1 the input comes back unchanged, so mouse offsets are used
			// directly as grid coordinates.
			return Convert.ToInt32(Math.Round(x*k)); 
		}

		public Bitmap OriginalImage
		{
			get
			{
				return originalImage;
			}
		}

		public bool InLasso
		{
			get
			{
				// True while a segment is in progress, false once a contour has been closed or
				// discarded.
				return status!=STATUS_FREEZE;
			}
		}

		public Scissors( Image img, DrawArea drawArea, Bitmap originalImage, bool isSimpleLasso )
		{
			imgColor = (Bitmap)img;
			workMode = 1;
			contourList = new ArrayList();
			this.isSimpleLasso = isSimpleLasso;			

			// Must run after isSimpleLasso and imgColor are set, since it reads both to decide
			// whether and how large a grid to build.
			loadPixelArray();
			status =STATUS_FREEZE;
			this.drawArea = drawArea;	
			this.originalImage = originalImage;
		}

		public void ScissorsChangeDrawingImage( Image drawingImage, int oldDrawingImageWidth )
		{
			imgColor = (Bitmap)drawingImage;
			// Rebuilds the gray and cost grids at the new image's size; any running shortestPath
			// result is discarded with them.
			loadPixelArray();		
		}

		/************** 
		 load pixel array
		 **************/
		private void  loadPixelArray()
		{
			// A simple lasso only joins clicked points with straight lines, so no grid is built.
			if( isSimpleLasso )
				return;

			double maxCost = 0;

			// init arrays
			pixels = new byte[imgColor.Width][];
			pixelArray = new PixelNode[imgColor.Width][];
			for( int i = 0; i < imgColor.Width; i++)
			{
				pixels[i] = new byte[imgColor.Height];
				pixelArray[i] = new PixelNode[imgColor.Height];
			}

			// gray intensity
			for( int x = 0; x < imgColor.Width; x++ )
				for( int y = 0; y < imgColor.Height; y++ )
				{
					Color cl = imgColor.GetPixel( x, y );
					// Weighted sum of the channels with the usual luma weights, truncated to a
					// byte.
					pixels[x][y] = (byte)(cl.R * 0.299 + cl.G * 0.587 + cl.B * 0.114);
				}			

			// create new pixel nodes
			PixelNode	node; 

			//x=xFrames
			for( int xFrames = 1; xFrames < imgColor.Width-1; xFrames++ )
			{
				// 1<y<Height-1
				for( int yFrames = 1; yFrames < imgColor.Height-1; yFrames++ )
				{
					// Even indices cost straight links by the difference between the averaged
					// pixel pairs on either side, halved; odd indices cost diagonals by the
					// difference of the two flanking pixels over √2. Integer division applies to
					// even ones: pairs 100,101 above and 40,41 below give |100 − 40| / 2 = 30.
					node = new PixelNode( xFrames, yFrames );
					node.linkCost[0] = Math.Abs( 
						(pixels[xFrames][yFrames-1]+pixels[xFrames+1][yFrames-1])/2 -
						(pixels[xFrames][yFrames+1]+pixels[xFrames+1][yFrames+1])/2 )/2;
					node.linkCost[4] = Math.Abs((pixels[xFrames][yFrames-1]+pixels[xFrames-1][yFrames-1])/2-(pixels[xFrames][yFrames+1]+pixels[xFrames-1][yFrames+1])/2)/2;
					node.linkCost[2] = Math.Abs((pixels[xFrames-1][yFrames]+pixels[xFrames-1][yFrames-1])/2-(pixels[xFrames+1][yFrames]+pixels[xFrames+1][yFrames-1])/2)/2;
					node.linkCost[6] = Math.Abs((pixels[xFrames-1][yFrames]+pixels[xFrames-1][yFrames+1])/2-(pixels[xFrames+1][yFrames]+pixels[xFrames+1][yFrames+1])/2)/2;
					node.linkCost[1] = Math.Abs( pixels[xFrames+1][yFrames] - pixels[xFrames][yFrames-1])/1.4142;
					node.linkCost[3] = Math.Abs( pixels[xFrames][yFrames-1] - pixels[xFrames-1][yFrames])/1.4142;
					node.linkCost[5] = Math.Abs( pixels[xFrames-1][yFrames]-pixels[xFrames][yFrames+1])/1.4142;
					node.linkCost[7] = Math.Abs( pixels[xFrames][yFrames+1] - pixels[xFrames+1][yFrames])/1.4142;
					//Paths with potentially larger cost are prevented .				
					for(int i=0;i<8;i++)
						maxCost=Math.Max(maxCost,node.linkCost[i]);
					pixelArray[xFrames][yFrames] = node;					
				}//for( int yFrames

				// y=0
				node = new PixelNode( xFrames,0 );
				// Top row: pixels above the image are counted as zero, so several costs reduce to
				// a single pair's average or a single pixel's value.
				node.linkCost[0] = Math.Abs( (pixels[xFrames][1]+pixels[xFrames+1][1])/2)/2;
				node.linkCost[4] =Math.Abs( (pixels[xFrames][1]+pixels[xFrames-1][1])/2)/2;
				node.linkCost[2] =Math.Abs( (pixels[xFrames-1][1])/2 - (pixels[xFrames+1][1])/2)/2;
				node.linkCost[6] =Math.Abs( (pixels[xFrames-1][0]+pixels[xFrames-1][1])/2-(pixels[xFrames+1][0]+pixels[xFrames+1][1])/2)/2;
				node.linkCost[1] =Math.Abs( (short)pixels[xFrames+1][0]	)/1.4142;
				node.linkCost[3] =Math.Abs( (short)pixels[xFrames-1][0] )/1.4142;
				node.linkCost[5] =Math.Abs( (pixels[xFrames-1][0] - pixels[xFrames][1])	)/1.4142;
				node.linkCost[7] =Math.Abs( (pixels[xFrames][1] - pixels[xFrames+1][0]) )/1.4142;
				//Paths with potentially larger cost are prevented .				
				for(int i=0;i<8;i++)
					maxCost=Math.Max(maxCost,node.linkCost[i]);  
				pixelArray[xFrames][0] = node;					

				// y=Height-1
				node = new PixelNode( xFrames, imgColor.Height-1 );
				// Bottom row, mirroring the top: pixels below the image are counted as zero.
				node.linkCost[0] =Math.Abs( (pixels[xFrames][imgColor.Height-2]+pixels[xFrames+1][imgColor.Height-2])/2)/2;
				node.linkCost[4] =Math.Abs( (pixels[xFrames][imgColor.Height-2]+pixels[xFrames-1][imgColor.Height-2])/2)/2;
				node.linkCost[2] =Math.Abs((pixels[xFrames-1][imgColor.Height-2])/2-(pixels[xFrames+1][imgColor.Height-2])/2)/2;
				node.linkCost[6] =Math.Abs((pixels[xFrames-1][imgColor.Height-1]+pixels[xFrames-1][imgColor.Height-2])/2-(pixels[xFrames+1][imgColor.Height-1]+pixels[xFrames+1][imgColor.Height-2])/2)/2;
				node.linkCost[1] =Math.Abs( (short)pixels[xFrames+1][imgColor.Height-1] )/1.4142;
				node.linkCost[3] =Math.Abs( (short)pixels[xFrames-1][imgColor.Height-1] )/1.4142;
				node.linkCost[5] =Math.Abs( (pixels[xFrames-1][imgColor.Height-1]-pixels[xFrames][imgColor.Height-2]) )/1.4142;
				node.linkCost[7] =Math.Abs( (pixels[xFrames][imgColor.Height-2] - pixels[xFrames+1][imgColor.Height-1]) )/1.4142;
				//Paths with potentially larger cost are prevented .				
				for(int i=0;i<8;i++)
					maxCost=Math.Max(maxCost,node.linkCost[i]);  
				pixelArray[xFrames][imgColor.Height-1] = node;
			}// for( int xFrames

			// y=1,Height-2
			for( int yFrames = 1; yFrames < imgColor.Height-1; yFrames++ )
			{
				// x=0
				node = new PixelNode(0, yFrames );
				// Left column: pixels left of the image are counted as zero.
				node.linkCost[0] = Math.Abs( (pixels[0][yFrames-1]+pixels[1][yFrames-1])/2-(pixels[0][yFrames+1]+pixels[1][yFrames+1])/2)/2;
				node.linkCost[4] = Math.Abs( (pixels[0][yFrames-1])/2 -  (pixels[0][yFrames+1])/2)/2;
				node.linkCost[2] = Math.Abs( (pixels[1][yFrames]+pixels[1][yFrames-1])/2)/2;
				node.linkCost[6] = Math.Abs( (pixels[1][yFrames]+pixels[1][yFrames+1])/2)/2;
				node.linkCost[1] = Math.Abs( pixels[1][yFrames]-pixels[0][yFrames-1] )/1.4142;
				node.linkCost[3] = Math.Abs( (short)pixels[0][yFrames-1] )/1.4142;
				node.linkCost[5] = Math.Abs( (short)pixels[0][yFrames+1] )/1.4142;
				node.linkCost[7] = Math.Abs( pixels[0][yFrames+1]-pixels[1][yFrames] )/1.4142;
				//Paths with potentially larger cost are prevented .				
				for(int i=0;i<8;i++)
					maxCost=Math.Max(maxCost,node.linkCost[i]);  
				pixelArray[0][yFrames] = node;	

				// x=Width-1
				node = new PixelNode( imgColor.Width-1, yFrames );
				// Right column: pixels right of the image are counted as zero.
				node.linkCost[0] = Math.Abs( (pixels[imgColor.Width-1][yFrames-1]+pixels[imgColor.Width-2][yFrames-1])/2-(pixels[imgColor.Width-1][yFrames+1]+pixels[imgColor.Width-2][yFrames+1])/2)/2;
				node.linkCost[4] = Math.Abs( (pixels[imgColor.Width-1][yFrames-1])/2-(pixels[imgColor.Width-1][yFrames+1])/2)/2;
				node.linkCost[2] = Math.Abs( (pixels[imgColor.Width-2][yFrames]+pixels[imgColor.Width-2][yFrames-1])/2)/2;
				node.linkCost[6] = Math.Abs( (pixels[imgColor.Width-2][yFrames]+pixels[imgColor.Width-2][yFrames+1])/2)/2;
				node.linkCost[1] = Math.Abs( pixels[imgColor.Width-2][yFrames]-pixels[imgColor.Width-1][yFrames-1] )/1.4142;
				node.linkCost[3] = Math.Abs( (short)pixels[imgColor.Width-1][yFrames-1] )/1.4142;
				node.linkCost[5] = Math.Abs( (short)pixels[imgColor.Width-1][yFrames+1] )/1.4142;
				node.linkCost[7] = Math.Abs( pixels[imgColor.Width-1][yFrames+1]-pixels[imgColor.Width-2][yFrames] )/1.4142;
				//Paths with potentially larger cost are prevented .				
				for(int i=0;i<8;i++)
					maxCost=Math.Max(maxCost,node.linkCost[i]);  
				pixelArray[imgColor.Width-1][yFrames] = node;	
			}// for( int yFrames

			// four corners points
			// (0,0)
			node = new PixelNode( 0, 0 );
			// The four corner nodes are created without computing any link costs here.
			pixelArray[0][0] = node;			

			// (0,Height-1) 
			node = new PixelNode(0, imgColor.Height-1 );
			pixelArray[0][imgColor.Height-1] = node;
			
			// (Width-1,0) 
			node = new PixelNode( imgColor.Width-1, 0 );
			pixelArray[imgColor.Width-1][0] = node;

			// (Width-1,Height-1) 
			node = new PixelNode( imgColor.Width-1, imgColor.Height-1 );
			pixelArray[imgColor.Width-1][imgColor.Height-1] = node;

			// changing the linkCost[i] 
			for(int i=0;i<imgColor.Width;i++)
			{
				for(int j=0;j<imgColor.Height;j++)
				{
					node =pixelArray[i][j];
					// Inverting against the largest cost seen makes strong edges cheap, so
					// Dijkstra follows them; diagonals are also weighted by about √2 for their
					// longer step. With maxCost 120, a straight cost of 30 becomes 90 and a
					// diagonal 42.4 becomes (120 − 42.4) × 1.412 ≈ 109.6.
					node.linkCost[0] =maxCost - node.linkCost[0];
					node.linkCost[4] =maxCost - node.linkCost[4];
					node.linkCost[2] =maxCost - node.linkCost[2];
					node.linkCost[6] =maxCost - node.linkCost[6];
					node.linkCost[1] =(maxCost - node.linkCost[1])*1.412;
					node.linkCost[3] =(maxCost - node.linkCost[3])*1.412;
					node.linkCost[5] =(maxCost - node.linkCost[5])*1.412;
					node.linkCost[7] =(maxCost - node.linkCost[7])*1.412;
				}
			}
		}//_loadPixelArray()



		public void MouseMove(object sender, MouseEventArgs e)
		{
			if( workMode == -1)
				return;

			// Converts the pointer from control coordinates to image coordinates by removing the
			// drawn image's offset.
			int col = GetZoomedCoordinate( e.X - drawArea.ObjectZeroPoint.X );
			int row = GetZoomedCoordinate( e.Y - drawArea.ObjectZeroPoint.Y );

			if ( status == STATUS_ON_SELECT)
			{
				if (isSimpleLasso)
				{
					// Rebuilt on every move as a two-node line from seed to pointer.
					activeContour.clear();
					activeContour.pushNode(new PixelNode(activeContour.seed.col,
						activeContour.seed.row));
					activeContour.pushNode(new PixelNode( col, row ));
				}
				else
				{
					activeContour.clear();
					try
					{
						// Follows prevNode links from the pointer back to the seed, whose prevNode
						// is null, so the seed itself is not pushed and nodes are stored end
						// first. A pointer outside the grid throws on indexing, and the catch
						// leaves the contour cleared.
						PixelNode node = pixelArray[col][row];
						while (node.prevNode != null)
						{
							activeContour.pushNode( node );
							node = node.prevNode;
						}
					}
					catch
					{
					}
				}
				// Repaints so drawContour shows the updated segment.
				drawArea.Refresh();			
			}
		}

		public void MouseDown(object sender, MouseEventArgs e)
		{
			if( workMode == -1 )
				return;

			// The wait cursor covers shortestPath, which visits every pixel; the old cursor is
			// restored near the end.
			Cursor oldCursor = drawArea.Parent.Cursor;
			drawArea.Parent.Cursor = Cursors.WaitCursor;
			Point pt = new Point( GetZoomedCoordinate(e.X- drawArea.ObjectZeroPoint.X),
				GetZoomedCoordinate(e.Y- drawArea.ObjectZeroPoint.Y) );
			if ( status == STATUS_FREEZE )
			{	//there is no active contour
				activeContour = new Contour();
				// Marks the start of a new figure for AddPointsToPath.
				activeContour.StartNewContour = true;
				activeContour.setSeed( new PixelNode( pt.X, pt.Y ) );
				status = STATUS_ON_SELECT;
				// Must run before the next MouseMove so the prevNode links lead back to this seed.
				shortestPath( pt.X, pt.Y );
			}
			else if ( status == STATUS_ON_SELECT )
			{
				if ( e.Button == System.Windows.Forms.MouseButtons.Left ) 
				{
					bool closeFlag = false;
					// A left click closes the lasso when it falls in a 4×4 box around any finished
					// segment's seed or end. For a seed at (50, 50) the box spans 48 to 51 on each
					// axis, since Rectangle.Contains excludes the right and bottom edges, so (51,
					// 51) closes and (52, 50) does not.
					for(int k=0;k<contourList.Count;k++)
					{
						Contour contour = (Contour)contourList[k];
						Rectangle rect;
						rect = new Rectangle( contour.seed.col-SEED_WIDTH / 2, contour.seed.row-SEED_HEIGHT / 2, SEED_WIDTH, SEED_HEIGHT );
						if(rect.Contains(pt))
						{
							closeFlag=true;
							break;
						}
						rect = new Rectangle( contour.end.col-SEED_WIDTH / 2, contour.end.row-SEED_HEIGHT / 2, SEED_WIDTH, SEED_HEIGHT );
						if( rect.Contains(pt))
						{
							closeFlag=true;
							break;
						}
					}
					if( closeFlag )
					{	//connect the path to one existing seed		
						
						// Stores the segment ending at the click and freezes, so the next click
						// starts a new figure.
						activeContour.setEnd( new PixelNode( pt.X, pt.Y ));
						contourList.Add( activeContour );						
						activeContour=null;	
						status = STATUS_FREEZE;	
					}
					else
					{
						// Stores the segment and starts the next one at the same point; it lacks
						// StartNewContour, so it joins the current figure.
						activeContour.setEnd( new PixelNode( pt.X, pt.Y ));
						contourList.Add( activeContour );						
						activeContour = new Contour();
						activeContour.setSeed( new PixelNode( pt.X, pt.Y ) );											
						status = STATUS_ON_SELECT;	
						shortestPath( pt.X, pt.Y );	
					}
				}//if ( e.Button == MouseButtons.Left ) 
				else
				{
					// Any other button drops only the active segment; finished segments stay in
					// contourList.
					activeContour = null;
					status = STATUS_FREEZE;	
				}
			}//else if ( status == STATUS_ON_SELECT )

			if ( status == STATUS_ON_SELECT && pathMode == 1 )
			{	//animate
				int maxWidth = 0;
				// width holds each pixel's step count from the seed as set by shortestPath.
				for(int xFrames=0;xFrames < imgColor.Width;xFrames++)
				{
					for(int yFrames=0; yFrames < imgColor.Height;yFrames++)
						maxWidth = Math.Max(pixelArray[xFrames][yFrames].width, maxWidth);
				}
			}
			drawArea.Parent.Cursor = oldCursor;
			drawArea.Refresh();
		}

		/// <summary>
		/// Dijkstra over the 8-connected grid from the seed. State 0 means not reached, 2 queued
		/// and 1 expanded; only the states are reset, because totalCost, prevNode and width are
		/// overwritten the first time a node is reached.
		/// </summary>
		private void shortestPath(int col, int row)
		{
			if( isSimpleLasso )
				return;

			// simple dijkstra
			PriorityQueue queue = new PriorityQueue();
			for( int xFrames = 0; xFrames < imgColor.Width; xFrames++ )
				for( int yFrames = 0; yFrames < imgColor.Height; yFrames++ )
					pixelArray[xFrames][yFrames].state = 0;
			pixelArray[col][row].totalCost = 0;
			// A null prevNode on the seed is what stops the walk in MouseMove.
			pixelArray[col][row].prevNode = null;
			queue.push( pixelArray[col][row] );
			pixelArray[col][row].width = 0;
			while( !queue.isEmpty() )	//Dijkstra_s algorithm
			{
				PixelNode min = queue.pop();	//get min( d[T] ) form queue and delete it
				min.state = 1;	//add min into EXPAND
				for(int m=-1; m<=1; m++)
				{
					for(int n=-1; n<=1; n++)
					{
						if(m==0&&n==0)
							continue;			//min has no link[m*3+n] this way.		
						// Skips neighbours beyond the image edges.
						if(((m+min.col)<0 )|| ((m+min.col)>(imgColor.Width-1))|| ((n+min.row)<0 ) || ((n+min.row)>(imgColor.Height-1)))
							continue;			//min has no link[m*3+n] this way.
						PixelNode p = pixelArray[m+min.col][n+min.row];
						if(p.state==1)	//neighbor p is already expanded
							continue;
						else if( p.state ==0 )	//p is not in queue and not expanded
						{
							p.prevNode = min;
							p.width =min.width + 1;
							p.totalCost =min.totalCost+ min.getLinkCost( m, n );//Dijkstra_s algorithm
							p.state = 2;					//add p into queue
							queue.push( p );
						}
						else if ( p.state == 2 )	//we will check if d[T]->d[p] is a shorter at
						{
							// Relaxation: a queued node takes min as its predecessor only when the
							// route through min is strictly cheaper.
							if ( min.totalCost + min.getLinkCost( m, n ) < p.totalCost )
							{
								p.prevNode = min;
								p.width =min.width + 1;
								p.totalCost =min.totalCost+ min.getLinkCost( m, n );
								queue.update( p );//update in the queue				
							}
						}	
					}//for(int n=-1; n<=1; n++)
				}//for(int m=-1; m<=1; m++)
			}//while !queue.isEmpty()
		} // shortestPath()
		
		/// <summary>
		/// Reopens the last finished segment as the active one and reruns shortestPath from its
		/// seed, so mouse moves trace it again; nothing happens when no segment is stored.
		/// </summary>
		public void undo()
		{
			if ( contourList.Count > 0 )
			{				
				activeContour = (Contour)contourList[ contourList.Count - 1 ];
				contourList.RemoveAt( contourList.Count - 1 );
				shortestPath( activeContour.seed.col, activeContour.seed.row );
				status = STATUS_ON_SELECT;				
				drawArea.Refresh();
			}
		}

		public void ApplyToImage(Bitmap image)
		{
			GraphicsPath wPath = null;
			System.Collections.ArrayList wPaths = new System.Collections.ArrayList();
			// Scales lasso coordinates to the target image. With a 1000-wide image, a width of 500
			// at lasso start and a zoom of 200, this gives 1000 / 500 × 100 / 200 = 1.
			float koefX = Convert.ToSingle(image.Width) / drawArea.ImageWidthWhenLassoStart * 100 /
				drawArea.ZoomWhenLassoStart;
			AddPointsToPath(wPaths, koefX);
			if (wPaths.Count > 0)
			{
				System.Drawing.Graphics tGraphics = Graphics.FromImage(image);
				wPath = new GraphicsPath();
				for (int i = 0; i < wPaths.Count; i++)
				{
					GraphicsPath figure = (GraphicsPath)((GraphicsPath)wPaths[i]).Clone();
					// Merges the figures into one path without connecting them, then clips to it
					// and fills it in contourColor.
					wPath.AddPath(figure, false);
					figure.Dispose();
				}

				tGraphics.SetClip(wPath);

				System.Drawing.Brush tTempBrush = new SolidBrush(contourColor);
								
				tGraphics.FillPath(tTempBrush, wPath);

				tTempBrush.Dispose();
				tGraphics.ResetClip();
				wPath.Dispose();
				tGraphics.Dispose();
			}

			drawArea.Cursor = Cursors.Default;
			// Disposes the per-figure paths created by AddPointsToPath.
			for (int i = 0; i < wPaths.Count; i++)
				((GraphicsPath)wPaths[i]).Dispose();
			wPaths.Clear();
		}

		/// <summary>
		/// Builds one GraphicsPath per figure from the finished segments, starting a new figure at
		/// each segment after the first with StartNewContour set, and scaling each point by koef
		/// with rounding.
		/// </summary>
		public void AddPointsToPath(System.Collections.ArrayList gpathes, float koef)
		{
			GraphicsPath gpath = new GraphicsPath();
			gpath.StartFigure();

			for (int k = 0; k < contourList.Count; k++)
			{
				ArrayList pList = new ArrayList();
				Contour contour = (Contour)contourList[k];
				if (contour.StartNewContour && k > 0)
				{
					gpath.CloseFigure();
					gpathes.Add(gpath);
					gpath = new GraphicsPath();
					gpath.StartFigure();
				}
				contour.resetIndex();
				while (contour.hasNext())
				{
					PixelNode node = contour.getNext();
					// Nodes with a coordinate of −1 are skipped.
					if (node.col != -1 && node.row != -1)
						pList.Add(new Point(Convert.ToInt32(Math.Round(node.col * koef)),
							Convert.ToInt32(Math.Round(node.row * koef))));
				}
				Point[] pdList = new Point[pList.Count];
				for (int i = 0; i < pdList.Length; i++)
					if (isSimpleLasso)
						pdList[i] = (Point)pList[i];
					else
						pdList[i] = (Point)pList[pdList.Length - 1 - i];
				if (isSimpleLasso)
				{
					// Straight lines need at least two points; a traced path is drawn as a curve
					// through its points.
					if (pdList.Length > 1)
						gpath.AddLines(pdList);
				}
				else
				{
					if (pdList.Length > 0)
						gpath.AddCurve(pdList);
				}
			}
			// The last figure is always added, even when contourList is empty.
			gpath.CloseFigure();
			gpathes.Add(gpath);
		}

		/// <summary>
		/// Returns unscaled grid points of every finished segment in stored order; the active
		/// segment is left out.
		/// </summary>
		public Point[] GetAllPoints()
		{
			ArrayList pList = new ArrayList();

			for(int k=0;k<contourList.Count;k++)
			{
				Contour  contour = (Contour)contourList[k];
				contour.resetIndex();
				while( contour.hasNext() )
				{
					PixelNode node = contour.getNext();
					if(node.col!=-1 && node.row!=-1)
						pList.Add(new Point(node.col,node.row));
				}	
			}
			Point[] pdList = new Point[pList.Count];
			for(int i=0;i<pList.Count;i++)
				pdList[i] = (Point)pList[i];
			return pdList;
		}

		/// <summary>
		/// Draws the finished segments and the active one in the lasso colour. Their points are
		/// screen pixels at the zoom the lasso started with, so they are scaled to image units.
		/// </summary>
		public void drawContour(Graphics g)
		{
			float k = 100 / drawArea.ZoomWhenLassoStart;
			// A copy, so the active segment can be drawn with the others without being added to
			// contourList.
			ArrayList contours = new ArrayList(contourList);
			if (activeContour != null)
				contours.Add(activeContour);
			Pen pen = new Pen(contourColor, 1);
			foreach (Contour contour in contours)
			{
				PointF[] points = new PointF[contour.node.Count];
				for (int i = 0; i < points.Length; i++)
				{
					PixelNode node = (PixelNode)contour.node[i];
					points[i] = new PointF(node.col * k, node.row * k);
				}
				// DrawLines needs at least two points.
				if (points.Length > 1)
					g.DrawLines(pen, points);
			}
			pen.Dispose();
		}

		public void SetContourColor( Color color )
		{
			contourColor = color;
		}

		/// <summary>
		/// Size of the box around a seed or end point that a click must hit to close the lasso.
		/// </summary>
		const int SEED_WIDTH = 4;
		const int SEED_HEIGHT = 4;
		const int STATUS_FREEZE = 0;
		const int STATUS_ON_SELECT = 1;
	}
}
