/*
 * Stand-in for ModulusFE.StockChartX, written for this project: thrown when values are appended to
 * a series the chart does not have.
 */
using System;

namespace ModulusFE.Exceptions
{
    public class SeriesDoesNotExistsException : Exception
    {
        public SeriesDoesNotExistsException(string seriesName)
            : base("The chart has no series named '" + seriesName + "'.")
        {
        }
    }
}
