/*
 * Groups the server entries of one feed service under a ServiceId. Two configurations are equal
 * when their ServiceIds match.
 */
using System;
using System.Collections.Generic;

namespace VeltaLor.FoxX.FeedInfrastructure.Models
{
    public class FeedServiceConfiguration
    {
        public string ServiceId { get; set; }

        public List<FeedServerInfo> ServersInfo { get; set; }

        public FeedServiceConfiguration()
        {
            this.ServersInfo = new List<FeedServerInfo>();
        }

        public override bool Equals(object obj)
        {
            if (!(obj is FeedServiceConfiguration))
                return false;

            // This instance must have a non-null ServiceId. A null or non-configuration argument
            // returns false.
            return this.ServiceId.Equals((obj as FeedServiceConfiguration).ServiceId);
        }

        public override int GetHashCode()
        {
            // A null ServiceId hashes to 0.
            return this.ServiceId == null ? 0 : this.ServiceId.GetHashCode();
        }
    }
}
