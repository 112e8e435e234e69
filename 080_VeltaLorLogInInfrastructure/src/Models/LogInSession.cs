/*
 * Pairs a User with Online and KeepTrying flags, and has no logic.
 */
namespace VeltaLor.LogInInfrastructure.Models
{
    public class LogInSession
    {
        public User User {get;set;}

        public bool Online { get; set; }

        public bool KeepTrying { get; set; }
    }
}
