using System;
using System.Linq;
using System.ServiceModel;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PricingInfrastructure.BusinessObjects.WatchList;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.WatchListPersistenceInfrastructure.Interfaces;
using VeltaLor.FoxX.WatchListPersistenceServiceConnector;
using VeltaLor.FoxX.WatchListPersistenceServiceConnector.Connectors;
using VeltaLor.FoxX.WatchListPersistenceServiceConnector.UserProfileService;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.Localization;
using Xunit;

namespace VeltaLor.Tests.WatchLists
{
    /// <summary>Plain stand-in of the user-profile service: the session "2" has two symbol lists; others are refused.</summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class UserProfileServiceStandIn : userprofileservicePortType
    {
        public getUserWatchListsResponse getUserWatchLists(getUserWatchListsRequest request)
        {
            if (request.request.sessionID != "2")
                return new getUserWatchListsResponse(new WatchListResponse { replyCode = "-1", replyMessage = "Session expired" });
            return new getUserWatchListsResponse(new WatchListResponse
            {
                replyCode = "0",
                watchLists = new[]
                {
                    new WatchList { watchListID = "Banks", watchListType = "S", productIDs = "", conditions = "" },
                    new WatchList { watchListID = "Energy", watchListType = "S", productIDs = "", conditions = "" }
                }
            });
        }

        public deleteUserWorkSpaceResponse deleteUserWorkSpace(deleteUserWorkSpaceRequest request) { throw new NotSupportedException(); }
        public setUserWorkSpaceResponse setUserWorkSpace(setUserWorkSpaceRequest1 request) { throw new NotSupportedException(); }
        public getUserWorkSpaceResponse getUserWorkSpace(getUserWorkSpaceRequest request) { throw new NotSupportedException(); }
        public modifyWatchListResponse modifyWatchList(modifyWatchListRequest request) { throw new NotSupportedException(); }
        public deleteWatchListResponse deleteWatchList(deleteWatchListRequest1 request) { throw new NotSupportedException(); }
        public addWatchListResponse addWatchList(addWatchListRequest request) { throw new NotSupportedException(); }
        public addClientActivityLogResponse addClientActivityLog(addClientActivityLogRequest request) { throw new NotSupportedException(); }
    }

    public class WatchListWebServiceConnectorTests : IDisposable
    {
        private const string Address = "http://127.0.0.1:8080/server/services/userprofileservice.userprofileserviceHttpSoap11Endpoint/";
        private readonly ServiceHost _host;
        private readonly bool _globalChannels = Constants.EnableGlobalChannelsWatchlist;
        private readonly IWatchListPersistenceService _service;
        private readonly WatchListWebServiceConnector _connector;

        public WatchListWebServiceConnectorTests()
        {
            _host = new ServiceHost(new UserProfileServiceStandIn(), new Uri(Address));
            _host.AddServiceEndpoint(typeof(userprofileservicePortType), new BasicHttpBinding(), "");
            // Mono opens its help page on a transaction-flow binding whose listener leaves a completed ambient
            // transaction on this thread, which later breaks Transaction.Current (as read by SQLite connections).
            _host.Description.Behaviors.Find<System.ServiceModel.Description.ServiceDebugBehavior>().HttpHelpPageEnabled = false;
            _host.Open();

            var container = new UnityContainer();
            container.RegisterInstance(new LocalizationService());
            container.RegisterInstance<IEventAggregator>(new EventAggregator());
            // No market structure nor trading service is started: custom lists without symbols need neither.
            container.RegisterType<IMarketStructure>(new InjectionFactory(c => null));
            container.RegisterType<ITradingService>(new InjectionFactory(c => null));
            InfrastructureFacade.Instance.Container = container;
            // The setting that sends watch lists to the user-profile service instead of the file.
            Constants.EnableGlobalChannelsWatchlist = true;
            new WatchListPersistenceServiceConnector(container).Initialize();
            new FoxX.WatchListPersistenceService.WatchListPersistenceService(container).Initialize();
            _service = container.Resolve<IWatchListPersistenceService>();
            _connector = (WatchListWebServiceConnector)container.Resolve<IWatchListPersistenceConnector>();
            typeof(WatchListWebServiceConnector).GetField("_userProfileService", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(_connector, new userprofileservicePortTypeClient(new BasicHttpBinding(), new EndpointAddress(Address)));
        }

        public void Dispose()
        {
            Constants.EnableGlobalChannelsWatchlist = _globalChannels;
            _host.Close();
        }

        [Fact]
        public void TheUsersWatchListsAreReadFromTheUserProfileService()
        {
            Assert.Equal(new object[] { "Banks", "Energy" }, _service.GetAllWatchListsIdentifiers("WatchList", "user1").ToArray());

            var energy = _service.GetWatchList("Energy", "WatchList", "user1");
            Assert.Equal(WatchListSource.CUSTOM_SYMBOL_LIST, energy.ListSource);
            Assert.Empty(energy.SourceSymbols);
        }

        [Fact]
        public void AWatchListIsReadBeforeAnyNameOrConnectionStateHasFilledTheCache()
        {
            Assert.Equal("Banks", _service.GetWatchList("Banks", "WatchList", "user1").Name);
            Assert.Null(_service.GetWatchList("Metals", "WatchList", "user1"));
        }

        [Fact]
        public void ARefusedRequestGivesNoWatchLists()
        {
            var session = Constants.SESSION_FOR_DEMO;
            Constants.SESSION_FOR_DEMO = "expired";
            try
            {
                Assert.Empty(_service.GetAllWatchListsIdentifiers("WatchList", "user1"));
            }
            finally
            {
                Constants.SESSION_FOR_DEMO = session;
            }
        }
    }
}
