using System;
using VeltaLor.LogInInfrastructure.Models;
using Xunit;

namespace VeltaLor.Tests.LogIn
{
    public class LoginResultTests
    {
        [Theory]
        [InlineData("0", LoginOpertionResult.Sucess)]
        [InlineData("1", LoginOpertionResult.FirstLogin)]
        [InlineData("RSA-1", LoginOpertionResult.RsaInvalidToken)]
        [InlineData("T", LoginOpertionResult.SmsToken)]
        [InlineData("-2", LoginOpertionResult.Unknow)]
        public void ReplyCodeSetsTheOperationResult(string code, LoginOpertionResult expected)
        {
            Assert.Equal(expected, new LoginResult { WebServiceReplyCode = code }.LoginOpertionResult);
        }

        [Fact]
        public void AnOneTimePasswordInPlayTurnsSuccessIntoTheSecondStep()
        {
            var result = new LoginResult { OtpRandom = "42", OtpRandomExpiration = 30, WebServiceReplyCode = "0" };
            Assert.Equal(LoginOpertionResult.OtpSecondStep, result.LoginOpertionResult);
        }

        [Fact]
        public void UserTypeComesFromTheServerCodeAndAnUnknownCodeIsRefused()
        {
            var user = new User();
            Assert.Equal(UserType.Broker, user.GetUserType("b"));
            Assert.Equal(UserType.Client, user.GetUserType("C"));
            Assert.Throws<Exception>(() => user.GetUserType("X"));
        }
    }
}
