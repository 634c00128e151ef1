namespace Brivitro.Shared.Tools.Utils
{
    /// <summary>
    /// Result that carries the data the operation produced.
    /// </summary>
    public class Result<T> : Result
    {
        public T Data { get; set; }

        public static Result<T> Success(T data)
        {
            return new Result<T> { Data = data };
        }
    }
}
