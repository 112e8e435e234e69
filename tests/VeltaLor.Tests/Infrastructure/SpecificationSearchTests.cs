using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using VeltaLor.Infrastructure.Specification;
using Xunit;

namespace VeltaLor.Tests.Infrastructure
{
    public class SpecificationSearchTests
    {
        public class Quote : INotifyPropertyChanged
        {
            private decimal _price;
            public string Id { get; set; }
            public decimal Price { get { return _price; } set { _price = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Price")); } }
            public event PropertyChangedEventHandler PropertyChanged;
        }

        private class PriceAbove : Specification<Quote>
        {
            private readonly decimal _limit;
            public PriceAbove(decimal limit) { _limit = limit; }
            public override Expression<Func<Quote, bool>> MatchingCriteria { get { return q => q.Price > _limit; } }
        }

        [Fact]
        public void TheFilteredListFollowsTheSourceAsItemsAreAddedAndChanged()
        {
            var source = new BindingList<Quote> { new Quote { Id = "A", Price = 5 }, new Quote { Id = "B", Price = 15 } };
            var manager = new SpecificationCollectionSearchManager<Quote>(source, new PriceAbove(10));

            var result = manager.GetFilteredList();
            Assert.Equal(new[] { "B" }, result.Select(q => q.Id));

            source.Add(new Quote { Id = "C", Price = 20 });
            Assert.Equal(new[] { "B", "C" }, result.Select(q => q.Id));

            source[0 + 1].Price = 1;
            Assert.Equal(new[] { "C" }, result.Select(q => q.Id));
        }

        [Fact]
        public void RemovingASourceItemDropsOnlyThatItemAndAnItemThatComesToMatchJoins()
        {
            var source = new BindingList<Quote> { new Quote { Id = "A", Price = 5 }, new Quote { Id = "B", Price = 15 }, new Quote { Id = "C", Price = 20 } };
            var result = new SpecificationCollectionSearchManager<Quote>(source, new PriceAbove(10)).GetFilteredList();

            source.RemoveAt(0);
            Assert.Equal(new[] { "B", "C" }, result.Select(q => q.Id));

            source.Add(new Quote { Id = "D", Price = 1 });
            source[2].Price = 30;
            Assert.Equal(new[] { "B", "C", "D" }, result.Select(q => q.Id));
        }
    }
}
