using System;
using System.Collections.Generic;
using System.ComponentModel;
using VeltaLor.FoxX.FeedInfrastructure.Models;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.Infrastructure.Security;

namespace VeltaLor.Tests.Trading
{
    /// <summary>
    /// The streaming servers manager as the trading modules meet it at their start: it only keeps the converters they register.
    /// (The feed module's own manager keeps them process-wide, so it is started once, by the feed tests.)
    /// </summary>
    public class ConverterRegistry : IStreamingServersManager
    {
        public Dictionary<Type, ConversionMethod> ConversionMethods { get; } = new Dictionary<Type, ConversionMethod>();
        public void RegisterObjectConverter(Type objectType, ConversionMethod conversionMethod) => ConversionMethods.Add(objectType, conversionMethod);
        public BindingList<SourceInfo> AvailableFeedSources => throw new NotSupportedException();
        public void StartFeed(IEnumerable<SourceInfo> sourceInfos) => throw new NotSupportedException();
        public void StopFeed(IEnumerable<SourceInfo> sourceInfos) => throw new NotSupportedException();
        public void AddConfiguration(FeedServiceConfiguration feedServiceConfiguration) => throw new NotSupportedException();
        public void RemoveConfiguration(params FeedServiceConfiguration[] feedServiceConfigurations) => throw new NotSupportedException();
        public void AddFeedSubscriber(FeedServerInfo feedServerInfo, IExternalFeedHandler subscriber) => throw new NotSupportedException();
        public void LoginPerSecurityContext(ISecurityContext securityContext) => throw new NotSupportedException();
        public void LogOutPerSecurityContext(ISecurityContext securityContext) => throw new NotSupportedException();
        public void RegisterInFeed(Symbol symbol, FeedMessageTypes messageType, int listenerHashcode) => throw new NotSupportedException();
        public void UnRegisterFromFeed(Symbol symbol, FeedMessageTypes messageType, int listenerHashcode) => throw new NotSupportedException();
    }
}
