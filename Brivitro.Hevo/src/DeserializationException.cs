namespace Brivitro.Hevo;

/// <summary>
/// The exception that is thrown when the response of the Hevo API cannot be read.
/// </summary>
public class DeserializationException : HevoException
{
	/// <summary>
	/// Initializes a new instance of the <see cref="DeserializationException"/> class with a specified error message.
	/// </summary>
	/// <param name="message">The message that describes the error.</param>
	public DeserializationException(string message = "") : base(message) { }
}
