namespace Brivitro.Helpers.Tools
{
	/// <summary>
	/// Result of an operation that gives data; the errors are kept as in <see cref="Result"/>.
	/// </summary>
	public class Result<T> : Result
	{
		public T Data { get; set; }

		public Result()
		{

		}

		public static Result<T> Success(T data)
		{
			return new Result<T>
			{
				Data = data
			};
		}
	}
}
