using System;
using System.Collections.Generic;
using VeltaLor.Infrastructure.Models;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.ClientInformation
{
    /// <summary>
    /// A delivery channel of a client with the logins the client holds on it.
    /// </summary>
    [Serializable]
    public class ClientChannel : BaseModel
    {
        public ClientChannel()
        {
            ChannelLogins = new List<ChannelLogin>();
        }

        public List<ChannelLogin> ChannelLogins { get; set; }
    }
}
