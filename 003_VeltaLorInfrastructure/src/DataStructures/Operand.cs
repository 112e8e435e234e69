namespace VeltaLor.Infrastructure.DataStructures
{
    /// <summary>
    /// Logical operand that joins two conditions.
    /// </summary>
    public enum Operand
    {
        NONE,
        AND,
        OR
    }
}
