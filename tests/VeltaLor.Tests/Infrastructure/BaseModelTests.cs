using System.Collections.Generic;
using VeltaLor.Infrastructure.Models;
using Xunit;

namespace VeltaLor.Tests.Infrastructure
{
    public class BaseModelTests
    {
        [Fact]
        public void TwoModelsWithTheSameIdAreOneKeyOfADictionaryOrSet()
        {
            var selections = new Dictionary<BaseModel, string> { { new BaseModel { ID = "SYM" }, "first screen" } };
            var models = new HashSet<BaseModel> { new BaseModel { ID = "SYM" }, new BaseModel { ID = "SYM" }, new BaseModel { ID = "IDX" } };

            Assert.True(selections.ContainsKey(new BaseModel { ID = "SYM" }));
            Assert.Equal(2, models.Count);
        }
    }
}
