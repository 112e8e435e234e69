/*
 * Watch-list type model identified by the constant name "WATCH_LIST_TYPE".
 */
using System;
using VeltaLor.Infrastructure.Models;

namespace VeltaLor.FoxX.PricingModelInfrastructure.Models
{
    [Serializable]
    public class WatchListType : BaseModel
    {
        public const string ConstantName = "WATCH_LIST_TYPE";
    }
}
