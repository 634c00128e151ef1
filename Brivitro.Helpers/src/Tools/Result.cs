using System.Collections.Generic;
using System.Linq;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Helpers.Tools
{
	/// <summary>
	/// This class is used to keep result of some operation that can throw errors.
	/// Rule is that if you want to return information from something that may thrown error don't throw error but use this class to keep partial flexibility in errors.
	/// This class standarize result and allow for a little more safe operation process and management of errors instead of standard throw mechanism.
	/// </summary>
	public class Result
	{
		public IList<ResultError> Errors { get; private set; } = new List<ResultError>();
		/// <summary>
		/// Only entries at ErrorLevel.Error make a result fail, so a result holding only warnings
		/// or information still counts as success.
		/// </summary>
		public bool IsSuccess => Errors.Where(error => error.ErrorLevel == ErrorLevel.Error).IsNullOrEmpty();
		public bool IsFailure => !IsSuccess;

		protected Result()
		{

		}

		public static Result<T> From<T>(Result result, T data)
		{
			return new Result<T>
			{
				Data = data,
				Errors = result.Errors
			};
		}

		public static Result From(Result result)
		{
			return new Result
			{
				Errors = result.Errors
			};
		}

		public static Result<T> Error<T>(string propertyName, string message, ErrorLevel errorLevel = ErrorLevel.Error)
		{
			var result = Result.Empty<T>();
			result.AddError(propertyName, message, errorLevel);

			return result;
		}

		public static Result Error(string propertyName, string message, ErrorLevel errorLevel = ErrorLevel.Error)
		{
			var result = Result.Empty();
			result.AddError(propertyName, message, errorLevel);

			return result;
		}

		public static Result<T> Empty<T>()
		{
			return new Result<T>();
		}

		public static Result Empty()
		{
			return new Result();
		}

		/// <summary>
		/// Same as Empty(), since a result with no errors is a success.
		/// </summary>
		public static Result Success()
		{
			return new Result();
		}

		public static Result<T> Success<T>(T data)
		{
			// Result<T> is not shown here, so the data is set by its own Success factory.
			return Result<T>.Success(data);
		}

		public void AddError(string propertyName, string message, ErrorLevel errorLevel = ErrorLevel.Error)
		{
			// The level defaults to Error, so a call without a level turns the result into a
			// failure.
			Errors.Add(new ResultError
			{
				PropertyName = propertyName,
				Message = message,
				ErrorLevel = errorLevel
			});
		}
	}

	public class ResultError
	{
		public string PropertyName { get; set; }
		public string Message { get; set; }
		public ErrorLevel ErrorLevel { get; set; }
	}

	public enum ErrorLevel
	{
		Information,
		Warning,
		Error
	}
}
