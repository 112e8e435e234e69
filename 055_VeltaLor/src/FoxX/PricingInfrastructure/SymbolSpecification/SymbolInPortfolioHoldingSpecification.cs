/*
 * Builds a LINQ predicate that narrows symbols to those held in a portfolio (the given holding
 * symbols), and exposes it through the Specification base class.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.Infrastructure.Specification;

namespace VeltaLor.FoxX.PricingInfrastructure.SymbolSpecification
{
    public class SymbolInPortfolioHoldingSpecification : Specification<Symbol>
    {
        private readonly List<Symbol> _holdingSymbols;

        public SymbolInPortfolioHoldingSpecification(List<Symbol> holdingSymbols)
        {
            _holdingSymbols = holdingSymbols;
        }

        /// <summary>
        /// Keeps a symbol when one of the holding symbols equals it (same symbol in the same market).
        /// </summary>
        public override Expression<Func<Symbol, bool>> MatchingCriteria
        {
            get { return s => _holdingSymbols.Contains(s); }
        }
    }
}
