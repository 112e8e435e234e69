namespace VeltaLor.Infrastructure.ConditionBuilding
{
    /// <summary>
    /// Comparison operator of a condition row. Equality stands under two names; they are one value.
    /// </summary>
    public enum Operator
    {
        Equal,
        EqualTo = Equal,
        GreaterThan,
        GreaterThanOrEqual,
        LessThan,
        LessThanOrEqual
    }
}
