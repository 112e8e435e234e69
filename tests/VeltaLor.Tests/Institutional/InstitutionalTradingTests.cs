using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.ServiceModel;
using InstititionalTradingInfrastructure.Model;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.FeedModule.HistoricalDataService;
using VeltaLor.FoxX.FeedModule.SnapShot;
using VeltaLor.FoxX.InstitutionalTradingCom;
using VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference;
using VeltaLor.FoxX.InstitutionalTradingCom.Mappers;
using VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model;
using VeltaLor.FoxX.InstitutionalTradingInfrastructure.Services;
using VeltaLor.FoxX.InstitutionalTradingModule.Services;
using VeltaLor.FoxX.InstititionalTradingInfrastructure.Model;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsCommunication;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Enums;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.Utilities;
using VeltaLor.Infrastructure.Utilities.Connectors;
using VeltaLor.Tests.Trading;
using VeltaLor.ZenroLix.TradingLookupsModule.Services;
using Xunit;
using LookupsClient = VeltaLor.FoxX.TradingLookupsCommunication.TradingLookupsServiceReference.lookupsservicePortTypeClient;
using LookupsPortType = VeltaLor.FoxX.TradingLookupsCommunication.TradingLookupsServiceReference.lookupsservicePortType;
using ServiceTicket = VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.Ticket;
using Ticket = VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket;
using TicketStatus = VeltaLor.FoxX.InstititionalTradingInfrastructure.Model.TicketStatus;

namespace VeltaLor.Tests.Institutional
{
    /// <summary>Plain stand-in of the institution trading service: keeps the tickets it creates and answers from them.</summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class InstitTradingServiceStandIn : institTradingServicePortType
    {
        public string ReplyCode = "0";
        public readonly List<ServiceTicket> Tickets = new List<ServiceTicket>();

        private T Reply<T>(T response, string code = null) where T : BaseResponse
        {
            response.replyCode = code ?? ReplyCode;
            response.replyMessage = "reply " + response.replyCode;
            ConnectorsHandlings.SetSpecifiedFields(response);
            return response;
        }

        public createTicketResponse createTicket(createTicketRequest request)
        {
            var m = request.request.placeTicketModel;
            Func<string, int, long, long, ServiceTicket> add = (number, clientId, accountNumber, quantity) =>
            {
                var added = new ServiceTicket
                {
                    ticketNumber = number, ticketStatus = "12", assigneeBroker = m.assigneeBroker, clientId = clientId,
                    accountNumber = accountNumber, productId = m.productId, marketId = m.marketId, orderSide = m.orderSide,
                    quantity = quantity, price = m.price, priceType = m.priceType, orderType = m.orderType, institOwner = m.institOwner,
                    expirationDate = m.expirationDate + " 00:00:00"
                };
                ConnectorsHandlings.SetSpecifiedFields(added);
                Tickets.Add(added);
                return added;
            };
            var ticket = add("T" + (Tickets.Count + 1), m.clientId, m.accountNumber, m.quantity);
            // A ticket split among clients gets a sub-ticket a client, with its share of the quantity.
            foreach (var sub in m.subTicketDetailsModels ?? new SubTicketDetailsModel[0])
                add(ticket.ticketNumber + "-" + sub.clientId, int.Parse(sub.clientId), long.Parse(sub.portfolioId), sub.quantity).masterTicketNumber = ticket.ticketNumber;
            return new createTicketResponse { @return = Reply(new TicketResponse { ticketNumber = ticket.ticketNumber }) };
        }

        public retreiveAvailableTicketsResponse retreiveAvailableTickets(retreiveAvailableTicketsRequest request)
        {
            var q = request.request;
            var found = Tickets.Where(t => (q.ticketNumber == null || t.ticketNumber == q.ticketNumber)
                                          && (q.orderSide == null || t.orderSide == q.orderSide)
                                          && (q.status == null || t.ticketStatus == q.status));
            return new retreiveAvailableTicketsResponse { @return = Reply(new AvailableTicketsResponse { availableTickets = found.ToArray() }) };
        }

        private BaseResponse SetStatus(string ticketNumber, string status)
        {
            var ticket = Tickets.FirstOrDefault(t => t.ticketNumber == ticketNumber);
            if (ticket == null) return Reply(new BaseResponse(), "-1");
            if (ReplyCode == "0") ticket.ticketStatus = status;
            return Reply(new BaseResponse());
        }

        public acceptTicketResponse acceptTicket(acceptTicketRequest request) { return new acceptTicketResponse { @return = SetStatus(request.request.ticketNumber, "2") }; }

        public cancelTicketResponse cancelTicket(cancelTicketRequest request)
        {
            var r = request.request;
            if (r.password != "secret") return new cancelTicketResponse { @return = Reply(new TicketOperationResponse(), "-2") };
            SetStatus(r.ticketNumber, "7");
            return new cancelTicketResponse { @return = Reply(new TicketOperationResponse()) };
        }

        public getSubTicketsResponse getSubTickets(getSubTicketsRequest request)
        {
            var subTickets = Tickets.Where(t => t.masterTicketNumber == request.request.masterTickertNumber && t.masterTicketNumber != null);
            return new getSubTicketsResponse { @return = Reply(new AvailableTicketsResponse { availableTickets = subTickets.ToArray() }) };
        }

        public modifyTicketResponse modifyTicket(modifyTicketRequest1 request)
        {
            var m = request.request.modifyTicketModel;
            var ticket = Tickets.First(t => t.ticketNumber == m.ticketNumber);
            ticket.quantity = m.quantity;
            ticket.orderType = m.orderType;
            ticket.orderSide = m.orderSide;
            return new modifyTicketResponse { @return = Reply(new TicketOperationResponse()) };
        }

        public getTicketOrdersResponse getTicketOrders(getTicketOrdersRequest request)
        {
            var orders = new[] { "20", "3" }.Select((status, i) => new OrderMonitorModel
            {
                orderNumber = request.args0.ticketNumber + "-O" + i, ticketNumber = request.args0.ticketNumber, orderStatus = status, marketID = 3, quantity = 10
            }).ToArray();
            foreach (var o in orders) ConnectorsHandlings.SetSpecifiedFields(o);
            return new getTicketOrdersResponse { @return = Reply(new OrderMonitorResponse { orderMonitorModels = orders }) };
        }

        public generateOrderResponse generateOrder(generateOrderRequest request)
        {
            var r = request.request;
            // Orders past the ticket's quantity are warned of first; sent again with the warning code, they go.
            if (string.IsNullOrEmpty(r.warningCode))
                return new generateOrderResponse { @return = Reply(new OrderGenerationResponse { warningCode = "W-" + r.ticketNumber }, "W") };
            var warning = new WarningModel { ticketNumber = r.ticketNumber, orderNumber = "O" + r.noOfOrders, replyCode = "Q", replyMessage = "over quantity" };
            return new generateOrderResponse { @return = Reply(new OrderGenerationResponse { warningIDs = new[] { warning } }) };
        }

        public getTicketStatusListResponse getTicketStatusList(getTicketStatusListRequest request) => throw new NotSupportedException();
        public attachDeAttachOrderResponse attachDeAttachOrder(attachDeAttachOrderRequest request) => throw new NotSupportedException();
        public approveTicketOrdersResponse approveTicketOrders(approveTicketOrdersRequest1 request) => throw new NotSupportedException();
        public rejectTicketResponse rejectTicket(rejectTicketRequest request) => throw new NotSupportedException();
        public closeTicketResponse closeTicket(closeTicketRequest request) => throw new NotSupportedException();
        public deleteTicketResponse deleteTicket(deleteTicketRequest request) => throw new NotSupportedException();
        public getVwapVolumeResponse getVwapVolume(getVwapVolumeRequest request) => throw new NotSupportedException();
        public activateTicketResponse activateTicket(activateTicketRequest request) => throw new NotSupportedException();
        public getMatchedOrdersResponse getMatchedOrders(getMatchedOrdersRequest request) => throw new NotSupportedException();
        public calculateTicketPriceResponse calculateTicketPrice(calculateTicketPriceRequest request) => throw new NotSupportedException();
        public suspendTicketResponse suspendTicket(suspendTicketRequest request) => throw new NotSupportedException();
    }

    /// <summary>
    /// The trading test bed with the institutional trading communication module started as the shell does, and the
    /// institution service registered as InstitutionalTradingModule.Initialize registers it (the module class itself
    /// names WPF views and images). Started once: the feed's converters are kept process-wide.
    /// </summary>
    public class InstitutionalTestBed : IDisposable
    {
        public readonly TradingTestBed Bed = new TradingTestBed();
        public readonly InstitTradingServiceStandIn Service = new InstitTradingServiceStandIn();

        public InstitutionalTestBed()
        {
            var container = Bed.Container;
            var lookups = (TradingLookupsService)container.Resolve<ILookupsService>();
            lookups.AddLookup<OrderStatus>(new BindingList<BaseLookup> { new OrderStatus { ID = "20" }, new OrderStatus { ID = "3" } });
            lookups.AddLookup<TicketStatus>(new BindingList<BaseLookup> { new TicketStatus("12"), new TicketStatus("2"), new TicketStatus("7") });
            lookups.AddLookup<Broker>(new BindingList<BaseLookup> { new Broker { ID = "USER1" } });
            lookups.AddLookup<Bank>(new BindingList<BaseLookup> { new Bank { ID = "5" } });
            lookups.AddLookup<PriceType>(new BindingList<BaseLookup> { new PriceType { ID = "2" } });
            lookups.AddLookup<OrderType>(new BindingList<BaseLookup> { new OrderType { ID = "2" } });
            lookups.AddLookup<OrderSideModel>(new BindingList<BaseLookup> { new OrderSideModel { Side = OrderSide.Buy }, new OrderSideModel { Side = OrderSide.Sell } });
            // Unity's build plan reflects over every method of these models, and Ticket's and OrderDetails' WPF
            // Visibility properties do not load under Mono: they are built by their constructors here.
            container.RegisterType<Ticket>(new InjectionFactory(c => new Ticket()));
            container.RegisterType<OrderDetails>(new InjectionFactory(c => new OrderDetails()));
            // The feed module's registrations that its streaming servers manager rests on.
            container.RegisterType<IHistoricalDataService, HistoricalDataService>(new ContainerControlledLifetimeManager());
            container.RegisterType<ISnapShotService, SnapShotHolder>(new ContainerControlledLifetimeManager());
            container.RegisterType(typeof(IStreamingServersManager), typeof(SnapShotHolder).Assembly.GetType("VeltaLor.FoxX.FeedModule.Managers.StreamingServersManager"),
                new ContainerControlledLifetimeManager());

            container.Resolve<InstitutionalTradingCom>().Initialize();
            Bed.Host<institTradingServicePortType, institTradingServicePortTypeClient>(Service, "institTradingServiceHttpSoap11Endpoint",
                container.Resolve<IInstitutionServiceConnector>(), "_client");
            container.RegisterType<IInstitutionService, InstitutionService>(new ContainerControlledLifetimeManager());
        }

        public void Dispose()
        {
            Bed.Dispose();
        }
    }

    public class InstitutionalTradingTests : IClassFixture<InstitutionalTestBed>
    {
        private readonly TradingTestBed _bed;
        private readonly InstitTradingServiceStandIn _service;
        private readonly ReLogInRecorder _logIn;
        private readonly IInstitutionService _institution;

        public InstitutionalTradingTests(InstitutionalTestBed fixture)
        {
            _bed = fixture.Bed;
            _service = fixture.Service;
            _logIn = fixture.Bed.LogIn;
            _service.Tickets.Clear();
            _service.ReplyCode = "0";
            _logIn.ReLogIns.Clear();
            VeltaLor.Infrastructure.InfrastructureFacade.Instance.Container = _bed.Container;
            _institution = _bed.Container.Resolve<IInstitutionService>();
        }

        private Ticket NewTicket(OrderSide side)
        {
            return new Ticket
            {
                Side = side, Quantity = 1000, Price = 12.5m, ClientID = "7", PortfolioID = "70", ExpiryDate = new DateTime(2030, 1, 31),
                Broker = new Broker { ID = "USER1" }, Symbol = new Symbol { ID = "1010", MarketID = "3" }, PriceType = new PriceType { ID = "2" },
                DefaultOrderType = new OrderType { ID = "2" }, InstitutionalOwner = new Bank { ID = "5" }
            };
        }

        [Fact]
        public void ATicketEnteredIsCreatedReadBackAsSentAndModified()
        {
            string message, replyCode;
            var sent = NewTicket(OrderSide.Sell);
            var created = _institution.CreateTicket(sent, out message, out replyCode);

            Assert.Equal("0", replyCode);
            Assert.Equal("T1", created.TicketNumber);
            Assert.Equal(1000, created.Quantity);
            Assert.Equal("7", created.ClientID);
            Assert.Equal("70", created.PortfolioID);
            Assert.Equal("12", created.TicketStatus.ID);
            Assert.Equal(new DateTime(2030, 1, 31), created.ExpiryDate);
            Assert.Equal(OrderSide.Sell, created.Side);
            Assert.Equal("2", created.DefaultOrderType.ID);
            Assert.Equal("2", created.PriceType.ID);

            // The market structure is not loaded here, so the symbol is the one sent.
            created.Symbol = sent.Symbol;
            created.Quantity = 800;
            Assert.Equal("0", _institution.ModifyTicket(created, null).ReplyCode);
            Assert.Equal(800, _institution.GetTicket("T1").Quantity);
        }

        [Fact]
        public void SalesTicketMonitoringFiltersBySideAndStatus()
        {
            string message, replyCode;
            _institution.CreateTicket(NewTicket(OrderSide.Buy), out message, out replyCode);
            _institution.CreateTicket(NewTicket(OrderSide.Sell), out message, out replyCode);

            Assert.Equal(2, _institution.GetAvailableTickets().Count);
            var sells = _institution.GetTicketsFiltered(new TicketMonitor { TicketSide = new OrderSideModel { Side = OrderSide.Sell }, TicketStatus = new TicketStatus("12") });
            Assert.Equal(new[] { "T2" }, sells.Select(t => t.TicketNumber));
        }

        [Fact]
        public void AcceptingAndCancellingATicketChangeItsStatus()
        {
            string message, replyCode;
            _institution.CreateTicket(NewTicket(OrderSide.Buy), out message, out replyCode);

            Assert.Equal(OperationResult.Succeeded, _institution.AcceptTicket("USER1", "T1").OperationResult);
            Assert.Equal("2", _institution.GetTicket("T1").TicketStatus.ID);
            Assert.Equal(OperationResult.Failed, _institution.CancelTicket("T1", TradingTestBed.Password("wrong")).OperationResult);
            Assert.Equal(OperationResult.Succeeded, _institution.CancelTicket("T1", TradingTestBed.Password("secret")).OperationResult);
            Assert.Equal("7", _institution.GetTicket("T1").TicketStatus.ID);
        }

        [Fact]
        public void ASessionRefusedByTheServerLogsOutAndInAgain()
        {
            _service.ReplyCode = "NL";
            _service.Tickets.Add(new ServiceTicket { ticketNumber = "T1" });

            Assert.Equal(OperationResult.Error, _institution.AcceptTicket("USER1", "T1").OperationResult);
            Assert.Equal(new[] { "reply NL" }, _logIn.ReLogIns);
        }

        [Fact]
        public void TheExecutionSummaryShowsAllOrdersOrOnlyTheAcceptedOnes()
        {
            Assert.Equal(new[] { "T1-O0", "T1-O1" }, _institution.GetTicketOrders("T1", TickertOrderTypesEnum.TicketOrders).Select(o => o.OrderNumber));
            Assert.Equal(new[] { "T1-O0" }, _institution.GetTicketOrders("T1", TickertOrderTypesEnum.TicketAcceptedOrders).Select(o => o.OrderNumber));
        }

        [Fact]
        public void OrderGenerationIsWarnedFirstAndGoesWhenSentAgainWithTheWarningCode()
        {
            var order = new TicketOrder { TicketNumber = "T1", OrdersNumber = 2, OrderQty = 500, OrderPrice = 12.5m, ClientId = "7", AccountNumber = "70", OrderType = "2" };

            var warned = _institution.GenerateOrder(order);
            Assert.Equal("W-T1", warned.WarningConfirmationCode);

            order.WaringConfirmationCode = warned.WarningConfirmationCode;
            var generated = _institution.GenerateOrder(order);
            Assert.Equal("0", generated.ReplyCode);
            Assert.Equal("O2", generated.Warnings.Single().OrderNumber);
        }

        [Fact]
        public void LookupsLoadEveryDomainAndParameterTheAssembliesDeclare()
        {
            new TradingLookupsCommunicationModule(_bed.Container).Initialize();
            var connector = _bed.Container.Resolve<ILookupsServiceConnector>();
            var conditional = _bed.Container.Resolve<IConditionalLookupsServiceConnector>();
            _bed.Host<LookupsPortType, LookupsClient>(new VeltaLor.Tests.Lookups.TradingLookupsServiceStandIn(), "lookupsserviceHttpSoap11Endpoint", connector, "_serviceClient");
            // The conditional-order lookups come from the same service.
            conditional.GetType().GetField("_serviceClient", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(conditional,
                new VeltaLor.FoxX.TradingLookupsCommunication.CoditionalOrdersLookupsServiceReference.lookupsservicePortTypeClient(new BasicHttpBinding(),
                    new EndpointAddress(TradingTestBed.Server + "lookupsservice.lookupsserviceHttpSoap11Endpoint/")));
            var lookups = new TradingLookupsService(connector, conditional);

            lookups.GetLookupsListFromAssemblies(AppDomain.CurrentDomain);

            Assert.Equal(new[] { "1", "2" }, lookups.GetLookup<PriceType>().Select(p => p.ID));
            Assert.Equal(new[] { "12", "2" }, ((TicketStatusGroup)lookups.GetLookup<TicketStatusGroup>().Single()).TicketStatusList);
            Assert.True(((UpdateInfoApproveParameter)lookups.GetLookup<UpdateInfoApproveParameter>("3").Single()).IsAutoApproved);
            Assert.Equal("USER1", lookups.GetLookup<Broker>().Single().ID);
            Assert.Equal(new[] { "Buy", "Sell" }, lookups.GetLookup<OrderSideModel>().Select(s => s.ID));
        }

        public class Mapper
        {
            private static AvailableTicketsRequest Map(TicketMonitor criteria)
            {
                var container = new UnityContainer();
                // The status names are read in the facade's language, whatever container an earlier test left there.
                VeltaLor.Infrastructure.InfrastructureFacade.Instance.Localization = new VeltaLor.Infrastructure.Localization.LocalizationService();
                return new InstitutionalTradingComMapper(container, null, null, null, null).MapToAvailableTicketsRequest(criteria);
            }

            [Fact]
            public void TheSideIsSentAsBOrSAndTheMarketAsMinusOneWhenNoneIsChosen()
            {
                Assert.Equal("B", Map(new TicketMonitor { TicketSide = new OrderSideModel { Side = OrderSide.Buy } }).orderSide);
                var sell = Map(new TicketMonitor { TicketSide = new OrderSideModel { Side = OrderSide.Sell } });
                Assert.Equal("S", sell.orderSide);
                Assert.Equal(-1, sell.marketId);
            }

            [Fact]
            public void AnOutstandingStatusAsksForNoStatusAndAnyOtherForItsOwn()
            {
                Assert.Null(Map(new TicketMonitor { TicketStatus = new TicketStatus("3") { EnglishFullName = "Outstanding", ArabicFullName = "Outstanding" } }).status);
                Assert.Null(Map(new TicketMonitor { TicketStatus = new TicketStatus(null) }).status);
                Assert.Equal("3", Map(new TicketMonitor { TicketStatus = new TicketStatus("3") { EnglishFullName = "Open", ArabicFullName = "Open" } }).status);
            }
        }
    }
}
