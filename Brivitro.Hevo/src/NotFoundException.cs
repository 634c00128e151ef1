namespace Brivitro.Hevo;

/// <summary>
/// The exception that is thrown when the Hevo API answers 404 Not Found.
/// </summary>
public class NotFoundException : HevoException
{
	/// <summary>
	/// Initializes a new instance of the <see cref="NotFoundException"/> class with a specified error message.
	/// </summary>
	/// <param name="message">The message that describes the error.</param>
	public NotFoundException(string message = "") : base(message) { }
}
