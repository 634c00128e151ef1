namespace Brivitro.Hevo;

/// <summary>
/// The exception that is thrown when the Hevo API answers 400 Bad Request.
/// </summary>
public class BadRequestException : HevoException
{
	/// <summary>
	/// Initializes a new instance of the <see cref="BadRequestException"/> class with a specified error message.
	/// </summary>
	/// <param name="message">The message that describes the error.</param>
	public BadRequestException(string message = "") : base(message) { }
}
