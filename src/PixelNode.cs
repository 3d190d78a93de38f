using System;

namespace PrintingPosters
{
	/// <summary>
	/// One pixel of the magnetic lasso's cost grid. linkCost holds the cost of the link toward
	/// each of the eight neighbours: 0 (col+1,row), 1 (col+1,row-1), 2 (col,row-1),
	/// 3 (col-1,row-1), 4 (col-1,row), 5 (col-1,row+1), 6 (col,row+1), 7 (col+1,row+1).
	/// </summary>
	public class PixelNode
	{
		public int col;
		public int row;
		public double[] linkCost = new double[8];
		public PixelNode prevNode;
		public int width;
		public double totalCost;
		public int state;

		// The link number toward column offset m and row offset n, indexed [m + 1, n + 1].
		static readonly int[,] linkNumbers = {
												 { 3, 4, 5 },
												 { 2, -1, 6 },
												 { 1, 0, 7 }
											 };

		public PixelNode(int col, int row)
		{
			this.col = col;
			this.row = row;
		}

		/// <summary>
		/// The cost of the link toward column offset m and row offset n, each -1, 0 or 1.
		/// </summary>
		public double getLinkCost(int m, int n)
		{
			return linkCost[linkNumbers[m + 1, n + 1]];
		}
	}
}
