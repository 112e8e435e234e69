/*
 * Connector contract that returns the server certificate as a raw byte array.
 */
namespace VeltaLor.LogInInfrastructure.Services
{
    public interface ICertificateServiceConnector
    {
        byte [] GetServerCertificate();
    }
}
