namespace VeltaLor.Infrastructure.ConditionBuilding
{
    /// <summary>
    /// Comparison operator of a condition row.
    /// </summary>
    public enum Operator
    {
        Equal,
        GreaterThan,
        GreaterThanOrEqual,
        LessThan,
        LessThanOrEqual
    }
}
