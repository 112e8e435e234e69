namespace VeltaLor.Infrastructure.DataStructures
{
    /// <summary>
    /// Comparison operator of a condition.
    /// </summary>
    public enum Operator
    {
        EqualTo,
        GreaterThan,
        GreaterThanOrEqual,
        LessThan,
        LessThanOrEqual
    }
}
