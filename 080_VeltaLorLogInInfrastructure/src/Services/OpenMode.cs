/*
 * Three open modes, ChangePassWord, FirstLogIn and SoloPassword, numbered by default from zero.
 */
namespace VeltaLor.LogInInfrastructure.Services
{
    public enum OpenMode
    {
        ChangePassWord,
        FirstLogIn,
        SoloPassword
    }
}
