/*
 * WCF client base that can take its endpoint address from the application config in encrypted
 * form. The protected endpoint-name constructor resolves the named endpoint's address before
 * calling ClientBase, while the public constructors pass their arguments straight through.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.Configuration;
using VeltaLor.Infrastructure.Encryption;

namespace VeltaLor.Infrastructure.Security
{
    public class ClientBaseExt<TChannel> : ClientBase<TChannel> where TChannel : class
    {

        /// <summary>
        /// Static, so every client of the same closed generic type shares this field and each
        /// decryption overwrites it.
        /// </summary>
        private static string decryptedConnectionString;

        protected ClientBaseExt() 
        {

        }

        /// <summary>
        /// DecryptCS must be static because it runs before the base constructor; its result becomes
        /// the remote address for the named endpoint configuration.
        /// </summary>
        protected ClientBaseExt(string endpointConfigurationName)
            : base(endpointConfigurationName, DecryptCS(endpointConfigurationName))
        {
        }

        static string DecryptCS(string endpointConfigurationName)
        {
            ServiceModelSectionGroup group = ServiceModelSectionGroup.GetSectionGroup(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None));

            foreach (ChannelEndpointElement endpoint in group.Client.Endpoints)
            {
                if (endpoint.Name == endpointConfigurationName)
                {
                    if (endpoint.Address.OriginalString.StartsWith("http://encrypted/"))
                    {
                        decryptedConnectionString = AesEncryption.DecryptString(endpoint.Address.OriginalString);
                        return decryptedConnectionString;
                    }
                    else
                    {
                        return endpoint.Address.OriginalString;
                    }
                }
            }

            return "";
        }

        public ClientBaseExt(string endpointConfigurationName,
        string remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
        { }

        public ClientBaseExt(string endpointConfigurationName,
        System.ServiceModel.EndpointAddress remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
        { }

        public ClientBaseExt(System.ServiceModel.Channels.Binding binding,
                System.ServiceModel.EndpointAddress remoteAddress) :
                        base(binding, remoteAddress)
        {
        }
    }
}
