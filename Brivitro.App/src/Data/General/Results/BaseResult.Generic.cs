/*
 * Pairs a result value of any type with an optional exception, which can be set directly or
 * through the constructors.
 */
using System;

namespace Brivitro.App.Data.General.Results;

public class BaseResult<T>
{
	public Exception Exception { get; set; }
	public T Result { get; set; }

	public BaseResult() { }

	public BaseResult(T result)
	{
		Result = result;
	}

	public BaseResult(T result, Exception exception)
	{
		Result = result;
		Exception = exception;
	}
}
