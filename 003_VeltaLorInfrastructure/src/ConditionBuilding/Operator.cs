namespace VeltaLor.Infrastructure.ConditionBuilding
{
    /// <summary>
    /// Comparison operator of a condition row. The callers name some operators under two names; they are one value.
    /// </summary>
    public enum Operator
    {
        Equal,
        EqualTo = Equal,
        GreaterThan,
        GreaterThanOrEqual,
        LessThan,
        LessThanOrEqual,
        GeaterThan = GreaterThan,
        GeaterThanEqual = GreaterThanOrEqual,
        LessThanEqual = LessThanOrEqual
    }
}
