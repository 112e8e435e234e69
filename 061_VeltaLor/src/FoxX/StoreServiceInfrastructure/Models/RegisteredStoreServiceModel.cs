using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using VeltaLor.FoxX.StoreServiceInfrastructure.Enums;
using VeltaLor.LogInInfrastructure.Models;

namespace VeltaLor.FoxX.StoreServiceInfrastructure.Models
{
    /// <summary>
    /// A store service the user is registered to, as the store authorization service reports it.
    /// </summary>
    public class RegisteredStoreServiceModel
    {
        private readonly List<FunctionCode> _functionsCodes = new List<FunctionCode>();

        public string ServiceId { get; set; }
        public string ProviderId { get; set; }
        public string ArabicName { get; set; }
        public string EnglishName { get; set; }
        public string Status { get; set; }
        public string UserName { get; set; }
        public SecureString Password { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime ExpirationDate { get; set; }
        public DateTime ReleaseDate { get; set; }
        public bool IsTrial { get; set; }
        public bool IsBundelService { get; set; }
        public List<string> Categories { get; set; }
        public List<StoreServiceVersionModel> StoreServiceVersions { get; set; }
        public ServiceConfiguration Configuration { get; set; }

        public List<FunctionCode> FunctionsCodes
        {
            get { return _functionsCodes; }
        }

        /// <summary>
        /// A service past its expiration date is Expired; otherwise the status the store reported,
        /// and Pending for a status the store did not name.
        /// </summary>
        public SubscriptionStatus RegisterationStatus
        {
            get
            {
                if (ExpirationDate <= DateTime.Now)
                    return SubscriptionStatus.Expired;
                string name = Enum.GetNames(typeof(SubscriptionStatus)).FirstOrDefault(n => string.Equals(n, Status, StringComparison.OrdinalIgnoreCase));
                return name != null ? (SubscriptionStatus)Enum.Parse(typeof(SubscriptionStatus), name) : SubscriptionStatus.Pending;
            }
        }

        public class ServiceConfiguration
        {
            private readonly Dictionary<string, string> _keyValuePaires = new Dictionary<string, string>();
            private readonly List<ServiceConfiguration> _childConfigurations = new List<ServiceConfiguration>();

            public Dictionary<string, string> KeyValuePaires
            {
                get { return _keyValuePaires; }
            }

            public List<ServiceConfiguration> ChildConfigurations
            {
                get { return _childConfigurations; }
            }
        }
    }
}
