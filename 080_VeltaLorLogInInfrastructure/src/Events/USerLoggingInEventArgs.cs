/*
 * Plain holder that pairs the previous user name with the new one.
 */
namespace VeltaLor.LogInInfrastructure.Events
{
    public class USerLoggingInEventArgs
    {
        public string OldUserName { get; set; }

        public string NewUserName { get; set; }
    }
}
