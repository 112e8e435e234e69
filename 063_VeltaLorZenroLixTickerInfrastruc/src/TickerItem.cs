/*
 * A content item that tracks its age from construction and carries the sequence index the ticker
 * orders it by, with -1 marking placeholders.
 */
using System;
using System.Diagnostics;
using System.Windows.Controls;

namespace VeltaLor.ZenroLix.TickerInfrastructure.Controls.TickerControl
{
    [Serializable]
    public class TickerItem : ContentControl
    {
        private readonly Stopwatch _stopWatch = new Stopwatch();

        public TickerItem(int itemIndex)
        {
            _stopWatch.Start();
            ItemIndex = itemIndex;
        }

        ~TickerItem()
        {
            _stopWatch.Stop();
        }

        public int ItemIndex { get; private set; }

        /// <summary>
        /// True while fewer than the given seconds have passed since construction; 5 allows up to
        /// 4999 ms.
        /// </summary>
        public bool CheckIfValid(double timeValidityPeriodSecs)
        {
            return _stopWatch.ElapsedMilliseconds < timeValidityPeriodSecs*1000;
        }
    }
}
