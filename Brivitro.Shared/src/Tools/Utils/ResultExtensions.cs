namespace Brivitro.Shared.Tools.Utils
{
    /// <summary>
    /// Chaining forms of Result's helpers: <c>Result.Error(...).From(data)</c>.
    /// </summary>
    public static class ResultExtensions
    {
        /// <summary>
        /// A result with the same errors that carries <paramref name="data"/>.
        /// </summary>
        public static Result<T> From<T>(this Result result, T data)
        {
            return Result.From(result, data);
        }
    }
}
