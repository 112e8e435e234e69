/*
 * Sector model that sorts by EnglishShortName using the default culture-sensitive string
 * comparison.
 */
using System;
using VeltaLor.Infrastructure.Models;

namespace VeltaLor.FoxX.PricingModelInfrastructure.Models
{
    [Serializable]
    public class Sector : BaseModel, IComparable<Sector>
    {
        public int CompareTo(Sector other) {
            return this.EnglishShortName.CompareTo(other.EnglishShortName);
        }
    }
}
