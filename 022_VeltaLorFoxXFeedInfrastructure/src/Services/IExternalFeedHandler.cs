/*
 * Contract for a handler that takes a raw feed message string with its property dictionary, and
 * reports its topic, its message type and a NeglectCatalog flag.
 */
using System.Collections.Generic;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;

namespace VeltaLor.FoxX.FeedInfrastructure.Services
{
   public interface IExternalFeedHandler
    {
       void HandleExternalMessage(Dictionary<string, object> messagepropertiesdictionary, string message);
       string GetTopic();
       string GetMessageType();
       bool NeglectCatalog { get;}
    }
}
