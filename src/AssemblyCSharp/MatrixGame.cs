/*
 * Holds the slot board as rows of Line objects, addressed by column (indexCells) and then row
 * (indexLine), with -1 marking a cell that has no picture. setLine and getLine check the row index
 * and forward to that row's Line. Errors during construction or access are swallowed, so callers
 * get -1 or 0 instead of an exception.
 */
using System;
using System.Collections.Generic;

namespace AssemblyCSharp
{
	/// <summary>
	/// 场景矩阵.一个矩阵组成的场景
	/// </summary>
	public class MatrixGame
	{
		private Line[] _line;

		public bool isSceterWin = true;

		//[行:横行/ 列:竖列
		private int _lines = -1;

		public MatrixGame()
		{
		}

		public MatrixGame(int lines, int cell)
		{
			try
			{
				_lines = lines;
				_line = new Line[_lines];
				for(int i = 0; i < _lines; i++)
				{
					_line[i] = new Line(cell);
				}
			}
			catch(Exception ex)
			{
				
			}
		}

		public MatrixGame(int lines, int cell, List<string> pic)
		{
			try
			{
				_lines = lines;
				_line = new Line[_lines];
				for(int i = 0; i < _lines; i++)
				{
					_line[i] = new Line(cell);
				}

				// Fills the board one column at a time, each column from the highest row index
				// down to 0. With 3 rows, entries 0-2 go to column 0 at rows 2, 1 and 0, and entry
				// 3 starts column 1 at row 2. A non-numeric entry makes int.Parse throw, which
				// stops the fill and leaves the later cells at -1.
				int Cels = 0;
				int Row = _lines  - 1;

				foreach(string Pic in pic)
				{
					setLine(Cels, Row, int.Parse(Pic));
					Row--;
					if(Row < 0)
					{
						Row = _lines  - 1;
						Cels++;
					}
				}
			}
			catch(Exception ex)
			{
				
			}
		}

		public int Lines
		{
			get{ return _lines;}
			set{_lines = value;}
		}

		public Line[] line
		{
			get{ return _line;}
		}

		/// <summary>
		/// Reads the column count from row 0. If no rows were built, the exception path returns 0.
		/// </summary>
		public int getCells()
		{
			try
			{
				return _line[0].Cell;
			}
			catch(Exception ex)
			{
				
			}
			return 0;
		}

		public void setLine(int indexCells, int indexLine, int val)
		{
			try
			{
				if(indexLine < _lines)
				{
					_line[indexLine].setLine(indexCells, val);
				}
			}
			catch(Exception ex)
			{
				
			}
		}

		/// <summary>
		/// Gets the line.
		/// </summary>
		/// <returns>The line.</returns>
		/// <param name="indexCells">Index cells.</param>
		/// <param name="indexLine">Index line 从底开始计算.</param>
		public int getLine(int indexCells, int indexLine)
		{
			try
			{
				if(indexLine < _lines)
				{
					return _line[indexLine].getLine(indexCells);
				}
			}
			catch(Exception ex)
			{
				
			}
			return -1;
		}
	}
}
