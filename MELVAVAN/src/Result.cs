/*
 * Wraps an operation outcome as a status, an optional message and typed data, where success is
 * derived solely from the status.
 */
namespace MELVAVAN
{
    public interface IResult
    {
        bool IsSuccess { get; }

        string Message { get; set; }

        ResultStatus Status { get; set; }
    }

    public interface IResult<TData> : IResult
    {
        TData Data { get; set; }
    }

    public class Result<TData> : IResult<TData>
    {
        public bool IsSuccess { get { return Status == ResultStatus.Success; } }

        public string Message { get; set; }

        public ResultStatus Status { get; set; }

        public TData Data { get; set; }
    }

    /// <summary>
    /// Error is 0, so a Result whose Status is never set reports failure.
    /// </summary>
    public enum ResultStatus : int
    {
        Error = 0,
        NetworkError = 1,
        Success = 2
    }
}
