/*
 * Fetches the server certificate as base64 text from a SOAP service and returns the decoded bytes.
 * The result is null when the service returns nothing, when the decoded text is the marker
 * "notsecured", or when anything throws.
 */
using Microsoft.Practices.Prism.Logging;
using System;
using System.Text;
using VeltaLor.FoxX.LogInCommunicationModule.CertificateServiceReference;
using VeltaLor.Infrastructure;
using VeltaLor.LogInInfrastructure.Services;
namespace VeltaLor.FoxX.LogInCommunicationModule.Connectors
{
    public class CertificateServiceConnector : ICertificateServiceConnector
    {
        private readonly ServerCertificatePortTypeClient _serverCertificateServiceClient;
        /// <summary>
        /// Returns the field when it is set, otherwise a new client built from the named endpoint
        /// configuration on each access.
        /// </summary>
        public ServerCertificatePortTypeClient ServerCertificateServiceClient
        {
            get { return _serverCertificateServiceClient ?? new ServerCertificatePortTypeClient("ServerCertificateHttpSoap11Endpoint"); }
        }

        public byte[] GetServerCertificate()
        {
            try
            {

                var client = ServerCertificateServiceClient;
                string response;
                // The client is aborted in finally, so it is shut down whether the call succeeds
                // or throws.
                try
                {
                    response = client.getServerCertificate();
                }
                finally
                {
                    client.Abort();
                }
                if (string.IsNullOrEmpty(response))
                {
                    InfrastructureFacade.Instance.Logger.Log("returned web service certificate is null please check the web service deployment", Category.Warn, Priority.High);
                    return null;
                }
                // The response is decoded twice: once as UTF-8 text, trimmed and lowercased, to
                // compare with "notsecured", and again to produce the returned bytes. Text that is
                // not valid base64 throws FormatException, which the outer catch turns into null.
                if (Encoding.UTF8.GetString(Convert.FromBase64String(response)).Trim().ToLower() != "notsecured")
                {
                    return Convert.FromBase64String(response);
                }
            }
            catch (Exception)
            {
                return null;
            }

            return null;
        }
    }
}
