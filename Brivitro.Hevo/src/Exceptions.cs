using System;

namespace Brivitro.Hevo;

/// <summary>
/// Represents errors that occur during Hevo operations.
/// </summary>
public class HevoException : Exception
{
	/// <summary>
	/// Initializes a new instance of the <see cref="HevoException"/> class with a specified error message.
	/// </summary>
	/// <param name="message">The message that describes the error.</param>
	public HevoException(string message = "") : base(message) { }

	/// <summary>
	/// Initializes a new instance of the <see cref="HevoException"/> class with a specified error message and a reference to the inner exception that is the cause of this exception.
	/// </summary>
	/// <param name="message">The message that describes the error.</param>
	/// <param name="innerException">The exception that is the cause of the current exception.</param>
	public HevoException(string message, Exception innerException) : base(message, innerException) { }
}

/// <summary>
/// The exception that is thrown when a timeout has occurred during the Hevo operations.
/// </summary>
public class TimeoutException : HevoException
{
	/// <summary>
	/// Initializes a new instance of the <see cref="TimeoutException"/> class with a specified error message.
	/// </summary>
	/// <param name="message">The message that describes the error.</param>
	public TimeoutException(string message = "") : base(message) { }

	/// <summary>
	/// Initializes a new instance of the <see cref="TimeoutException"/> class with a specified error message and a reference to the inner exception that is the cause of this exception.
	/// </summary>
	/// <param name="message">The message that describes the error.</param>
	/// <param name="innerException">The exception that is the cause of the current exception.</param>
	public TimeoutException(string message, Exception innerException) : base(message, innerException) { }
}
