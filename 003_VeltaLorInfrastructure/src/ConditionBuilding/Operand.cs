namespace VeltaLor.Infrastructure.ConditionBuilding
{
    /// <summary>
    /// Logical operand that joins a condition row to the row before it; the first row has none.
    /// The callers name each value under two names; they are one value.
    /// </summary>
    public enum Operand
    {
        Off,
        And,
        Or,
        NONE = Off,
        AND = And,
        OR = Or,
        BaseOperand = Off,
        AndOperand = And,
        OrOperand = Or
    }
}
