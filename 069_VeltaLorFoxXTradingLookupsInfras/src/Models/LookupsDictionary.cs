using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace VeltaLor.FoxX.TradingLookupsInfrastructure.Models
{
    /// <summary>
    /// Basic dictionary
    /// </summary>
    [Serializable()]
    public class LookupsDictionary
        :Dictionary<string, Dictionary<Type, BindingList<BaseLookup>>>
    {
        /// <summary>
        /// Empty Lookups dictionary
        /// </summary>
        public LookupsDictionary()
        {
        }

        /// <summary>
        /// Serialization purposes
        /// </summary>
        /// <param name="info">Seralization Info</param>
        /// <param name="context">Streaming content</param>
        protected LookupsDictionary(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }
     }
}
