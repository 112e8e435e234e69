/*
 * Builds a LINQ predicate that narrows symbols to a sector, a market, both, or neither, and
 * exposes it through the Specification base class.
 */
using System;
using System.Linq.Expressions;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.Infrastructure.Specification;

namespace VeltaLor.FoxX.PricingInfrastructure.SymbolSpecification
{
    public class SymbolInMarketSectorSpecification : Specification<Symbol>
    {
        private String _sectorID;
        private String _marketID;
        
        public SymbolInMarketSectorSpecification(String sectorID, String marketID)
        {
            _sectorID = sectorID;
            _marketID = marketID;
        }

        /// <summary>
        /// Each null ID drops that test. For example, a null sector with market "M" keeps only
        /// symbols whose Market.ID is "M". Both set must match together, and both null keeps every
        /// symbol.
        /// </summary>
        public override Expression<Func<Symbol, bool>> MatchingCriteria
        {
            get
            {
                if (_sectorID == null && _marketID != null)
                { 
                    return s => s.Market.ID == _marketID; 
                }
                else if (_sectorID != null && _marketID == null)
                {
                    return s => s.Sector.ID == _sectorID; 
                }
                else if (_sectorID != null && _marketID != null)
                {
                    return s => s.Sector.ID == _sectorID && s.Market.ID == _marketID; 
                }
                else
                {
                    return s => true; // To return all items, when filter is set to All Market or All Sector
                }
            }
        }
    }
}
