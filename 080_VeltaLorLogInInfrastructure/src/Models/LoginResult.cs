/*
 * Holds the outcome of one log-in attempt. Assigning WebServiceReplyCode maps the service's reply
 * code onto a LoginOpertionResult value. The OTP fields decide whether a reply means a second OTP
 * step or plain success or an unknown reply.
 */
namespace VeltaLor.LogInInfrastructure.Models
{
    public enum LoginOpertionResult
    {
        Sucess,
        FirstLogin,
        SmsToken,
        SmsInvalidToken,
        SmsExpiredToken,
        OtpSecondStep,
        RsaNextToken,
        RsaInvalidToken,
        Unknow,
        /// <summary>
        /// This name has the same numeric value as FirstLogin, so a check against either name
        /// matches the same result.
        /// </summary>
        PasswordChangeIsRequired = FirstLogin
    }

    public class LoginResult
    {
        private string _webServiceReplyCode;
        
        public LoginResult()
        {
        }

        /// <summary>
        /// OtpRandom and OtpRandomExpiration are only consulted while WebServiceReplyCode is being
        /// set.
        /// </summary>
        public string OtpRandom { get; set; }

        public int OtpRandomExpiration { get; set; }

        public string Message { get; set; }

        public LoginOpertionResult LoginOpertionResult
        {
            get; set;
        }

        public string WebServiceReplyCode
        {
            get => _webServiceReplyCode;
            // The mapping runs only inside this setter and reads the OTP fields as they are at
            // that moment. Set OtpRandom and OtpRandomExpiration first, because changing them
            // later leaves LoginOpertionResult unchanged. Example: OtpRandom "x" with expiration
            // 30 and code "0" gives OtpSecondStep, while the same data with expiration 0 gives
            // Sucess.
            set
            {
                _webServiceReplyCode = value;
                switch(_webServiceReplyCode)
                {
                    case "0":
                        if (!string.IsNullOrEmpty(OtpRandom) && OtpRandomExpiration > 0)
                        {
                            LoginOpertionResult = LoginOpertionResult.OtpSecondStep;
                        }
                        else
                        {
                            LoginOpertionResult = LoginOpertionResult.Sucess;
                        }
                        break;
                    case "1":
                        LoginOpertionResult = LoginOpertionResult.FirstLogin;
                        break;
                    case "RSA-1":
                        LoginOpertionResult = LoginOpertionResult.RsaInvalidToken;
                        break;
                    case "RSA-2":
                        LoginOpertionResult = LoginOpertionResult.RsaNextToken;
                        break;
                    case "T":
                        LoginOpertionResult = LoginOpertionResult.SmsToken;
                        break;
                    case "4":
                        LoginOpertionResult = LoginOpertionResult.SmsInvalidToken;
                        break;
                    case "5":
                        LoginOpertionResult = LoginOpertionResult.SmsExpiredToken;
                        break;
                    // Any code not listed lands here, including null or empty. It still means
                    // OtpSecondStep when OTP data is present, and Unknow otherwise.
                    default:
                        if (!string.IsNullOrEmpty(OtpRandom) && OtpRandomExpiration > 0)
                        {
                            LoginOpertionResult = LoginOpertionResult.OtpSecondStep;
                        }
                        else
                        {
                            LoginOpertionResult = LoginOpertionResult.Unknow;
                        }
                        break;
                }
            }
        }
    }
}
