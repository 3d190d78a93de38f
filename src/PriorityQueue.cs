using System;
using System.Collections.Generic;

namespace PrintingPosters
{
	/// <summary>
	/// Binary min-heap of PixelNodes ordered by totalCost, for the lasso's Dijkstra search.
	/// </summary>
	public class PriorityQueue
	{
		private List<PixelNode> heap = new List<PixelNode>();
		private Dictionary<PixelNode, int> positions = new Dictionary<PixelNode, int>();

		public bool isEmpty()
		{
			return heap.Count == 0;
		}

		public void push(PixelNode node)
		{
			heap.Add(node);
			positions[node] = heap.Count - 1;
			siftUp(heap.Count - 1);
		}

		/// <summary>
		/// Removes and returns the node of least totalCost.
		/// </summary>
		public PixelNode pop()
		{
			PixelNode min = heap[0];
			PixelNode last = heap[heap.Count - 1];
			heap.RemoveAt(heap.Count - 1);
			positions.Remove(min);
			if (heap.Count > 0)
			{
				heap[0] = last;
				positions[last] = 0;
				siftDown(0);
			}
			return min;
		}

		/// <summary>
		/// Moves a queued node whose totalCost has just fallen toward the top.
		/// </summary>
		public void update(PixelNode node)
		{
			siftUp(positions[node]);
		}

		private void siftUp(int i)
		{
			while (i > 0)
			{
				int parent = (i - 1) / 2;
				if (heap[parent].totalCost <= heap[i].totalCost)
					break;
				swap(i, parent);
				i = parent;
			}
		}

		private void siftDown(int i)
		{
			while (true)
			{
				int smallest = i;
				int left = 2 * i + 1;
				int right = left + 1;
				if (left < heap.Count && heap[left].totalCost < heap[smallest].totalCost)
					smallest = left;
				if (right < heap.Count && heap[right].totalCost < heap[smallest].totalCost)
					smallest = right;
				if (smallest == i)
					break;
				swap(i, smallest);
				i = smallest;
			}
		}

		private void swap(int i, int j)
		{
			PixelNode node = heap[i];
			heap[i] = heap[j];
			heap[j] = node;
			positions[heap[i]] = i;
			positions[heap[j]] = j;
		}
	}
}
