/*
 * Input bundle for log-in calls: the login id, current and new passwords as SecureString, token
 * text with a next-token flag, channel id, language and a symmetric key string.
 */
namespace VeltaLor.LogInInfrastructure.Models
{
    using System.Security;

    public class LoginCredentials
    {
        public string LoginId {get;set;}

        public SecureString Password {get;set;}

        public SecureString NewPassword {get;set;}
        
        public string Token {get;set;}

        public bool NextToken {get;set;}

        public string ChannelId {get;set;}

        public string Language {get;set;}

        public string SymmetricKey {get;set;}
    }
}
