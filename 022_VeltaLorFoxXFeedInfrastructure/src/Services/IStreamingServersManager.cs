/*
 * Contract for managing several feed servers. Callers add and remove configurations, start and
 * stop sources in batches, attach subscribers to a given server, and apply login or logout per
 * security context. ConversionMethods maps a Type to a delegate that turns one object into
 * another, and entries are added through RegisterObjectConverter. AvailableFeedSources is a
 * BindingList, so UI bindings receive list-change notifications when sources are added or removed.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using VeltaLor.FoxX.FeedInfrastructure.Models;
using VeltaLor.Infrastructure.Security;

namespace VeltaLor.FoxX.FeedInfrastructure.Services
{
    public delegate object ConversionMethod(object ob);

    public interface IStreamingServersManager : IFeedRegisterationService
    {
        Dictionary<Type, ConversionMethod> ConversionMethods { get; }

        void RegisterObjectConverter(Type objectType, ConversionMethod conversionMethod);

        void StartFeed(IEnumerable<SourceInfo> sourceInfos);

        void StopFeed(IEnumerable<SourceInfo> sourceInfos);

        void AddConfiguration(FeedServiceConfiguration feedServiceConfiguration);

        void RemoveConfiguration(params FeedServiceConfiguration[] feedServiceConfigurations);

        void AddFeedSubscriber(FeedServerInfo feedServerInfo, IExternalFeedHandler subscriber);

        BindingList<SourceInfo> AvailableFeedSources { get; }

        void LoginPerSecurityContext(ISecurityContext securityContext);

        void LogOutPerSecurityContext(ISecurityContext securityContext);
    }
}
