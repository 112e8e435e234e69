using System;
using VeltaLor.Infrastructure.Models;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.ClientInformation
{
    /// <summary>
    /// A document kept on the client's file: its type, serial, dates and status.
    /// </summary>
    [Serializable]
    public class ClientDocuments : BaseModel
    {
        public string DocumentID { get; set; }
        public string DocumentSerial { get; set; }
        public string DocumentType { get; set; }
        public string DocumentDescription { get; set; }
        public string DocumentStatus { get; set; }
        public DateTime? UploadDate { get; set; }
        public DateTime? ExpirationDate { get; set; }
        public string ExpiryNotidyPeriod { get; set; }
    }
}
