using System;

namespace VeltaLor.FoxX.OrderEntryModule.ViewModels
{
    /// <summary>
    /// Carries a client through the client-data worker together with whether it was set from linking.
    /// </summary>
    public class ResultWrapper<TClient, TFromLinking>
    {
        private readonly TFromLinking _isFromLinking;

        public ResultWrapper(TClient client, TFromLinking isFromLinking)
        {
            Client = client;
            _isFromLinking = isFromLinking;
        }

        public TClient Client { get; private set; }

        public bool IsFromLinking
        {
            get { return Convert.ToBoolean(_isFromLinking); }
        }
    }
}
