using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Models;
using VeltaLor.FoxX.TradingInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.ClientServicesInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.CoreBankTransfere;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.ClientInformation;

namespace VeltaLor.FoxX.TradingInfrastructure.Services
{
    public interface IPortfolioServiceConnector
    {
        /// <summary>
        /// Gets the client porfolio positionning.
        /// </summary>
        /// <param name="clintId">The clint id.</param>
        /// <param name="accountNumber">The account number.</param>
        /// <param name="attachAccountBalance">if set to <c>true</c> [attach account balance].</param>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        Portfolio GetClientPorfolioPositioning(string clintId, long accountNumber, bool attachAccountBalance, out string message);

        BindingList<Portfolio> getPortfoliosProducts(string clientID, out string message);

        Portfolio getPortfolioBalance(Client client, Portfolio portfolio, out string message);

        /// <summary>
        /// Gets the user portfolios.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        BindingList<Client> GetUserPortfolios(out string message, string[] clientsIds = null, string institutionalOwner = null);

        /// <summary>
        /// Gets the client ids.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        List<Client> GetClientIDs(out string message);

        ClientInformationModel GetClientInformation(string clientID);

        /// <summary>
        /// Finds the clients
        /// </summary>
        /// <param name="cashAccountNumber"></param>
        /// <param name="clientName"></param>
        /// <param name="marketAccountNumber"></param>
        /// <param name="iDNumber"></param>
        /// <param name="iDType"></param>
        /// <param name="address"></param>
        /// <param name="clientID"></param>
        /// <param name="email"></param>
        /// <param name="mobile"></param>
        /// <param name="phone"></param>
        /// <param name="postOfficeBox"></param>
        /// <param name="postalCode"></param>
        /// <param name="status"></param>
        /// <param name="city"></param>
        /// <param name="investorId"></param>
        /// <returns></returns>
        List<Client> FindClients(string cashAccountNumber, string clientName, string marketAccountNumber, string iDNumber, IDType iDType, string address, string clientID, string email, string mobile, string phone, string postOfficeBox, string postalCode, ClientStatus status, City city, string investorId);

        /// <summary>
        /// Get Portfolio and product shares numbers
        /// </summary>
        /// <param name="clientId">Portofolio Client Id</param>
        /// <param name="portfolioId">Portofolio trading id</param>
        /// <param name="productId">product Id</param>
        /// <param name="marketId">market Id</param>
        /// <param name="availableShares">available shares quantity</param>
        /// <param name="outstandingSahres">outstand shares quantity</param>
        void GetShares(string clientId, string portfolioId, string productId, string marketId, out int? availableShares, out int? outstandingSahres);

        /// <summary>
        /// Get Portfolio and product position amounts
        /// </summary>
        /// <param name="clientId">Portofolio Client Id</param>
        /// <param name="portfolioId">Portofolio trading id</param>
        /// <param name="productId">product Id</param>
        /// <param name="marketId">market Id</param>
        /// <param name="purchasePower">available purchase power</param>
        /// <param name="blockedAmount">blocked amount</param>
        void GetPosition(string clientId, string portfolioId, string productId, string marketId, out decimal? purchasePower, out decimal? blockedAmount);

        SharesModel GetShares(string clientId, string portfolioId, string productId, string marketId);
        PortfolioPositionModel GetPosition(string clientId, string portfolioId, string productId, string marketId);
        /// <summary>
        /// Gets the linked cach account.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <returns></returns>
        List<CoreBankTransferModel> GetLinkedCachAccount(string clientId);

        /// <summary>
        /// Gets the account balance.
        /// </summary>
        /// <param name="currencyid">The currencyid.</param>
        /// <param name="coreAccountId">The core account id.</param>
        /// <returns></returns>
        BalanceModel GetAccountBalance(string currencyid, string coreAccountId);

        /// <summary>
        /// Transfers the transaction.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <param name="coreAccountId">The core account id.</param>
        /// <param name="cashAccountId">The cash account id.</param>
        /// <param name="transactionAmount">The transaction amount.</param>
        /// <param name="latinNarrative">The latin narrative.</param>
        /// <param name="arabicNarrative">The arabic narrative.</param>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        OperationResult TransferTransaction(string clientId, string coreAccountId, string cashAccountId, decimal transactionAmount, string latinNarrative, string arabicNarrative, out string message);

        List<LiquidationOrdersModel> LiquidateProtfolio(string accountNumber
                                                                                    , string clientId
                                                                                    , string orderPeriod
                                                                                    , DateTime? expiryDate
                                                                                    , List<PortfolioLiquidationModel> portfolioLiquidationModels
                                                                                    , bool isFulliquidation
                                                                                    , SecureString password
                                                                                    , out OperationResult result
                                                                                    , out string replyMessage);
        /// <summary>
        /// Submits the feed back.
        /// </summary>
        /// <param name="templateId">The template id.</param>
        /// <param name="clientId">The client id.</param>
        /// <param name="description">The description.</param>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        OperationResult SubmitFeedBack(string templateId, string clientId, string description, out string message);

        /// <summary>
        /// Gets the feed back templates.
        /// </summary>
        /// <returns></returns>
        BindingList<ClientFeedbackTemplate> GetFeedBackTemplates();


        OperationResult UpdateClientInformation(string email, string mobile, string poBox, string token, bool updateChannelIsChecked, bool updateContactInfoChecked, out string replymessage, out OperationResult result);

        ClientDocumnetModel GetclientDocumet(string clientID, string docID, string docSerial);

        FoxObservableCollection<Client> GetInstitutionalOwnerClients(string instituionId);

        OperationResult SaveClientDocument(string clientID, string docID, string docSerial, string docDescryption, string docFile, string docFileType, string docExpiryDate, int docExpiryNotifyPeriod, bool editable, out string message, out OperationResult result);
    }
}
