/*
 * Contract for the connection to one feed server. It holds that server's FeedServerInfo, accepts
 * subscribers, starts or stops single sources, and inherits symbol registration.
 */
using VeltaLor.FoxX.FeedInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;

namespace VeltaLor.FoxX.FeedInfrastructure.Services
{
    public interface IStreamingServerConnector : IFeedRegisterationService
    {
        FeedServerInfo FeedServerInfo { get; set; }

        void AddNewSubscriber(IExternalFeedHandler subscriber);

        bool IsFeedConnectionEstablished { get; }

        void Stop(SourceInfo sourceInfo);

        void Start(SourceInfo sourceInfo);

        void Disconnect();

        void Login();
    }
}
