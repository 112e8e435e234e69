namespace VeltaLor.Infrastructure.ConditionBuilding
{
    /// <summary>
    /// Logical operand that joins a condition row to the row before it; the first row has none.
    /// </summary>
    public enum Operand
    {
        Off,
        And,
        Or
    }
}
