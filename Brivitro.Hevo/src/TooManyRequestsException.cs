namespace Brivitro.Hevo;

/// <summary>
/// The exception that is thrown when the Hevo API rate limit is reached (429 Too Many Requests).
/// </summary>
public class TooManyRequestsException : HevoException
{
	/// <summary>
	/// Initializes a new instance of the <see cref="TooManyRequestsException"/> class with a specified error message.
	/// </summary>
	/// <param name="message">The message that describes the error.</param>
	public TooManyRequestsException(string message = "") : base(message) { }
}
