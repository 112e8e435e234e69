using System;
using System.Collections.Generic;
using VeltaLor.Infrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.ClientInformation
{
    /// <summary>
    /// The client's personal and contact data, its delivery channels (by channel ID), its documents
    /// and its trading client with the portfolios.
    /// </summary>
    [Serializable]
    public class ClientInformationModel : BaseBusiness
    {
        public ClientInformationModel()
        {
            ClientChannels = new Dictionary<string, ClientChannel>();
            ClientDocuments = new List<ClientDocuments>();
        }

        public IDType IDType { get; set; }
        public string IDNumber { get; set; }
        public string Phone { get; set; }
        public string Mobile { get; set; }
        public string PostOfficeBox { get; set; }
        public string PostalCode { get; set; }
        public DateTime? BrithDate { get; set; }
        public string FaxNumber { get; set; }
        public string Address { get; set; }
        public City City { get; set; }
        public string Email { get; set; }
        public ClientStatus Status { get; set; }
        public Client Client { get; set; }
        public Dictionary<string, ClientChannel> ClientChannels { get; set; }
        public List<ClientDocuments> ClientDocuments { get; set; }
    }
}
