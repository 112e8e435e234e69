namespace VeltaLor.Infrastructure.DataStructures
{
    /// <summary>
    /// Direction of a value's last change, as the int ColoredItem carries.
    /// </summary>
    public enum ChangeDirection
    {
        DOWN = -1,
        NEUTRAL = 0,
        UP = 1
    }
}
