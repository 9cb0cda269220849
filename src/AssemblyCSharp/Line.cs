using System;

namespace AssemblyCSharp
{
	/// <summary>
	/// 线对应的数据结构.
	/// </summary>
	public class Line
	{
		private int[] _line;
		private int _cell = -1;

		public Line()
		{
		}

		public Line(int cell)
		{
			try
			{
				_cell = cell;
				_line = new int[_cell];
				for(int i = 0; i < cell; i++)
				{
					// Every slot starts at -1 so a cell never written stays distinguishable from a
					// real picture number, which is zero or more.
					_line[i] = -1;
				}
			}
			catch(Exception ex)
			{
				
			}
		}

		public int Cell
		{
			set{ _cell = value;}
			get{ return _cell;}
		}

		public int[] Cells
		{
			get{ return _line;}
		}

		public void setLine(int index, int val)
		{
			try
			{
				// Indexes at or beyond Cell are dropped silently, and a negative index throws
				// inside the try and is swallowed, so the write is simply lost.
				if(index < _cell)
				{
					_line[index] = val;
				}
			}
			catch(Exception ex)
			{
				
			}
		}

		public int getLine(int index)
		{
			try
			{
				// An out-of-range index, or a Line built with the parameterless constructor, lands
				// in the catch and returns -1, like an unset cell: no picture.
				return _line[index];
			}
			catch(Exception ex)
			{
				
			}
			return -1;
		}
	}
}
