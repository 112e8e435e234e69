/*
 * Holds one feed server's connection settings and the sources it carries, plus a comparer that
 * matches servers by Url alone. A new instance starts with an empty source list and
 * PSIntegrationLevel set to Both. FailoverUrls stays null until a caller assigns it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VeltaLor.Infrastructure.PricingServer;
using VeltaLor.Infrastructure.Security;

namespace VeltaLor.FoxX.FeedInfrastructure.Models
{
    public class FeedServerInfo : System.ICloneable
    {
        /// <summary>
        /// Provides information related to pricing server to store/retrieve data to/from.
        /// </summary>
        public PricingServerIntegrationLevel PSIntegrationLevel { get; set; }

        /// <summary>
        /// ActiveMQ Url
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// A Url that keeps geting switched intirely when logedin state goes to logedout
        /// </summary>
        public List<ActiveMqwsConfigurationModel> FailoverUrls { get; set; }

        /// <summary>
        /// The souorces Infos
        /// </summary>
        public List<SourceInfo> SourcesInfos { get; set; }

        public ISecurityContext SecurityContext { get; set; }

        public string DbFeedGroupId { get; set; }

        public FeedServerInfo()
        {
            this.SourcesInfos = new List<SourceInfo>();

            this.PSIntegrationLevel = PricingServerIntegrationLevel.Both;
        }

        public object Clone()
        {
            // Only SourcesInfos gets a new list here. Adding or removing sources on the clone
            // leaves the original's list unchanged. The SourceInfo items, the FailoverUrls list
            // and the SecurityContext are shared, so changes to them show through both objects.
            return new FeedServerInfo { Url = this.Url
                                        , FailoverUrls = this.FailoverUrls
                                        , PSIntegrationLevel = this.PSIntegrationLevel
                                        , SourcesInfos = new List<SourceInfo>(this.SourcesInfos)
                                        , SecurityContext = this.SecurityContext
                                        , DbFeedGroupId = this.DbFeedGroupId };
        }
    }

    /// <summary>
    /// Two servers count as equal when their Url strings match exactly, which is an ordinal,
    /// case-sensitive comparison. Other fields are ignored, so a set keyed by this comparer keeps
    /// one entry per Url.
    /// </summary>
    public class FeedServerInfoUrlEqualityComparer : IEqualityComparer<FeedServerInfo>
    {
        public bool Equals(FeedServerInfo x, FeedServerInfo y)
        {
            return x.Url == y.Url;
        }

        public int GetHashCode(FeedServerInfo obj)
        {
            // Needs a non-null Url, because GetHashCode is called on it directly.
            return obj.Url.GetHashCode();
        }
    }
}
