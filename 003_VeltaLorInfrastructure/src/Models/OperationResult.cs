namespace VeltaLor.Infrastructure.Models
{
    /// <summary>
    /// Outcome of a business operation. The callers name success under several names; they are one value,
    /// 0, as the connectors that cast a reply (0 OK, 1 error) to it imply.
    /// </summary>
    public enum OperationResult
    {
        Success,
        OK = Success,
        Succeeded = Success,
        Valid = Success,
        NonSuccess,
        Fail,
        Failure,
        Faliure = Failure,
        Failed,
        Error,
        ERROR,
        NO_ERROR,
        InternalError,
        Incomplete
    }
}
