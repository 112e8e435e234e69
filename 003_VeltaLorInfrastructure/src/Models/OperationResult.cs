namespace VeltaLor.Infrastructure.Models
{
    /// <summary>
    /// Outcome of a business operation.
    /// </summary>
    public enum OperationResult
    {
        NonSuccess,
        Success,
        OK,
        Fail,
        Failure,
        Failed,
        Error,
        ERROR,
        NO_ERROR,
        InternalError,
        Succeeded,
        Incomplete,
        Valid
    }
}
