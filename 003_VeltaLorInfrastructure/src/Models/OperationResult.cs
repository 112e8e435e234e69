namespace VeltaLor.Infrastructure.Models
{
    /// <summary>
    /// Outcome of a business operation. The callers name success under several names; they are one value.
    /// </summary>
    public enum OperationResult
    {
        NonSuccess,
        Success,
        OK = Success,
        Fail,
        Failure,
        Failed,
        Error,
        ERROR,
        NO_ERROR,
        InternalError,
        Succeeded = Success,
        Incomplete,
        Valid = Success
    }
}
