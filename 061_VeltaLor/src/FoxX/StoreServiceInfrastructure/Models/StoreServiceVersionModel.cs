using System;

namespace VeltaLor.FoxX.StoreServiceInfrastructure.Models
{
    public class StoreServiceVersionModel
    {
        public string ReleaseVersion { get; set; }
        public DateTime ReleaseDate { get; set; }
    }
}
