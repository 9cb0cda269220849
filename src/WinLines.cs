/// <summary>
/// Holds nine fixed win patterns on a 5-column, 3-row grid, indexed as All[pattern][row][column] to
/// match Width and Height.
/// </summary>
public class WinLines
{
    /// <summary>
    /// All is written out with these sizes, so changing Width or Height does not reshape it.
    /// </summary>
    public static int Width = 5;
    public static int Height = 3;

    /// <summary>
    /// Each pattern marks exactly one cell per column with a nonzero code, tracing one path across
    /// the five columns. In every pattern the last column's marked cell is 4, and the other marked
    /// cells hold 1, 2 or 3.
    /// </summary>
    public static int[][][] All = new int[][][]
        {
            new int[][]  //1
            {
                new[] {1,1,1,1,4},
                new[] {0,0,0,0,0},
                new[] {0,0,0,0,0}
            },
            new int[][] //2
            {
                new[] {0,0,0,0,0},
                new[] {1,1,1,1,4},
                new[] {0,0,0,0,0}
            },
            new int[][] //3
            {
                new[] {0,0,0,0,0},
                new[] {0,0,0,0,0},
                new[] {1,1,1,1,4},
            },
           new int[][] //4
           {
               new []{0,0,0,0,0},
               new []{3,0,0,0,4},
               new []{0,1,1,2,0}
           },
            new int[][] //5
            {
                new []{0,1,1,3,0},
                new []{2,0,0,0,4},
                new []{0,0,0,0,0}
            },
            new int[][] //6
            {
                new []{3,0,0,0,4},
                new []{0,3,0,2,0},
                new []{0,0,2,0,0}
            },
            new int[][] //7
            {
                new []{0,0,3,0,0},
                new []{0,2,0,3,0},
                new []{2,0,0,0,4}
            },
            new int[][] //8
            {
                new []{3,0,3,0,4},
                new []{0,2,0,2,0},
                new []{0,0,0,0,0}
            },
            new int[][] //9
            {
                new []{0,0,0,0,0},
                new []{0,3,0,3,0},
                new []{2,0,2,0,4}
            }

                                            
        };
}
