/*
 * Holds a row and column pair for a grid position. As a struct it is copied on assignment, so
 * changing a copy leaves the original as it was.
 */
namespace VeltaLor.FoxX.InstitutionalTradingModule.Helpers
{
    /// <summary>
    /// ControlGridPosition
    /// </summary>
    public struct ControlGridPosition
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ControlGridPosition"/> struct.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="column">The column.</param>
        public ControlGridPosition(int row, int column)
        {
            Column = column;
            Row = row;
        }

        public int Row { get; set; }

        public int Column { get; set; }
    }
}
