/*
 * Builds reusable filters as LINQ expression trees over T. A concrete Specification supplies
 * MatchingCriteria, and SatisfyingElementsFrom applies it to a queryable source. And and Or wrap
 * two specifications into one whose criteria joins both bodies under a single parameter. The
 * composites build their combined expression once, in the constructor.
 */
namespace VeltaLor.Infrastructure.Specification
{
    using System;
    using System.Linq;
    using System.Linq.Expressions;

    public abstract class Specification<T>
    {
        public abstract Expression<Func<T, bool>> MatchingCriteria { get; }

        /// <summary>
        /// Only composes the Where; the criteria runs when the result is enumerated, against
        /// whatever the source holds at that time.
        /// </summary>
        public IQueryable<T> SatisfyingElementsFrom(IQueryable<T> candidates)
        {
            return candidates.Where(MatchingCriteria).AsQueryable();
        }

        public AndSpecification<T> And(Specification<T> specification)
        {
            return new AndSpecification<T>(this, specification);
        }

        public OrSpecification<T> Or(Specification<T> specification)
        {
            return new OrSpecification<T>(this, specification);
        }

        public NotSpecification<T> Not(Specification<T> specification)
        {
            return new NotSpecification<T>(this, specification);
        }
    }

    public class AndSpecification<T> : CompositeSpecification<T>
    {
        private Expression<Func<T, bool>> _matchingCriteria;

        /// <summary>
        /// Each side's lambda has its own parameter, so the right lambda is invoked with the left's
        /// parameters to make both bodies read the same element. For example, x =&gt; x.Age &gt; 18
        /// and y =&gt; y.Active become x =&gt; (x.Age &gt; 18) And Invoke(y =&gt; y.Active, x).
        /// </summary>
        public AndSpecification(Specification<T> leftSide, Specification<T> rightSide)
            : base(leftSide, rightSide)
        {
            var rightInvokedExpression =
                Expression.Invoke(rightSide.MatchingCriteria, leftSide.MatchingCriteria.Parameters);
            _matchingCriteria = Expression.Lambda<Func<T, bool>>(
                Expression.And(leftSide.MatchingCriteria.Body, rightInvokedExpression),
                    leftSide.MatchingCriteria.Parameters);
        }

        public override Expression<Func<T, bool>> MatchingCriteria
        {
            get
            {
                return _matchingCriteria;
            }
        }
    }

    public class OrSpecification<T> : CompositeSpecification<T>
    {
        private Expression<Func<T, bool>> _matchingCriteria;

        /// <summary>
        /// Joins the two sides in the same way as AndSpecification, using Expression.Or: x =&gt;
        /// x.A and y =&gt; y.B become x =&gt; x.A Or Invoke(y =&gt; y.B, x).
        /// </summary>
        public OrSpecification(Specification<T> leftSide, Specification<T> rightSide)
            : base(leftSide, rightSide)
        {
            var rightInvokedExpression =
                Expression.Invoke(rightSide.MatchingCriteria, leftSide.MatchingCriteria.Parameters);
            _matchingCriteria = Expression.Lambda<Func<T, bool>>(
                Expression.Or(leftSide.MatchingCriteria.Body, rightInvokedExpression),
                    leftSide.MatchingCriteria.Parameters);
        }

        public override Expression<Func<T, bool>> MatchingCriteria
        {
            get
            {
                return _matchingCriteria;
            }
        }
    }

    public abstract class CompositeSpecification<T> : Specification<T>
    {
        /// <summary>
        /// The sides are kept for subclasses. The criteria built from them is read once at
        /// construction, so later changes to a side's MatchingCriteria do not reach the composite.
        /// </summary>
        protected readonly Specification<T> _leftSide;
        protected readonly Specification<T> _rightSide;

        public CompositeSpecification(Specification<T> leftSide, Specification<T> rightSide)
        {
            this._leftSide = leftSide;
            this._rightSide = rightSide;
        }
    }

    public class NotSpecification<T> : CompositeSpecification<T>
    {
        public NotSpecification(Specification<T> leftSide, Specification<T> rightSide)
            :base(leftSide, rightSide)
        { }

        public override Expression<Func<T, bool>> MatchingCriteria
        {
            get
            {
                throw new NotImplementedException();
            }
        }
    }
}
