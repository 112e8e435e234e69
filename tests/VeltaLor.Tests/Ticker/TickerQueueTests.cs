using VeltaLor.ZenroLix.TickerInfrastructure.Controls.TickerControl;
using Xunit;

namespace VeltaLor.Tests.Ticker
{
    public class TickerQueueTests
    {
        [Fact]
        public void ItemsLeaveFromTheFrontOrTheBackAndAnEmptyQueueGivesNothing()
        {
            var queue = new TickerQueue<string>();
            queue.Enqueue("first");
            queue.Enqueue("second");
            queue.Enqueue("third");

            Assert.Equal("first", queue.Peek());
            Assert.Equal("first", queue.Dequeue());
            Assert.Equal("third", queue.Pop());
            Assert.Equal("second", queue.Dequeue());
            Assert.True(queue.IsEmpty);
            Assert.Null(queue.Dequeue());
            Assert.Null(queue.Pop());
        }
    }
}
