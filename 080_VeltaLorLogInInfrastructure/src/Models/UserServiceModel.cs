/*
 * Serializable model that links a user to one service through a market id, service id and service
 * type.
 */
namespace VeltaLor.LogInInfrastructure.Models
{
    using System;
    using VeltaLor.Infrastructure.Models;

    [Serializable]
    public class UserServiceModel : BaseModel
    {
        public string MarketId {get;set;}
        public string ServiceId {get;set;}
        public string ServiceType {get;set;}
    }
}
