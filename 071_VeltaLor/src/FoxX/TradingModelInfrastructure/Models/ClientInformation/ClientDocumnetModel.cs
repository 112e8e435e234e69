using System;
using VeltaLor.Infrastructure.Models;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.ClientInformation
{
    /// <summary>
    /// The content of a client document (base64) and its file type ("png", "pdf").
    /// </summary>
    [Serializable]
    public class ClientDocumnetModel : BaseModel
    {
        public string Document { get; set; }
        public string FileType { get; set; }
    }
}
