namespace Brivitro.Hevo;

/// <summary>
/// The exception that is thrown when the Hevo API rejects the credentials (401 Unauthorized).
/// </summary>
public class UnauthorizedException : HevoException
{
	/// <summary>
	/// Initializes a new instance of the <see cref="UnauthorizedException"/> class with a specified error message.
	/// </summary>
	/// <param name="message">The message that describes the error.</param>
	public UnauthorizedException(string message = "") : base(message) { }
}
