/*
 * Defines exception types rooted at FivetranException, so one catch of the base type handles every
 * kind below it, or a handler can pick a single kind by type. Each subclass only forwards its
 * message to the base. Only the root and TimeoutException also take an inner exception to wrap a
 * lower-level cause.
 */
using System;

namespace Brivitro.Fivetran;

public class FivetranException : Exception
{
	public FivetranException(string message = "") : base(message)
	{
	}

	public FivetranException(string message, Exception innerException) : base(message, innerException)
	{
	}
}

public class TooManyRequestsException : FivetranException
{
	public TooManyRequestsException(string message = "") : base(message)
	{
	}
}

public class UnauthorizedException : FivetranException
{
	public UnauthorizedException(string message = "") : base(message)
	{
	}
}

public class NotFoundException : FivetranException
{
	public NotFoundException(string message = "") : base(message)
	{
	}
}

/// <summary>
/// Inside this namespace the short name TimeoutException resolves to this class, not
/// System.TimeoutException, so a catch written with the short name here does not match the
/// framework type.
/// </summary>
public class TimeoutException : FivetranException
{
	public TimeoutException(string message = "") : base(message)
	{
	}

	public TimeoutException(string message, Exception innerException) : base(message, innerException)
	{
	}
}

public class DeserializationException : FivetranException
{
	public DeserializationException(string message = "") : base(message)
	{
	}
}

public class BadRequestException : FivetranException
{
	public BadRequestException(string message = "") : base(message)
	{
	}
}
