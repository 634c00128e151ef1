namespace Brivitro.AgentInstaller
{
	/// <summary>
	/// Represents the result of connection string validation, including the status and an optional message.
	/// </summary>
	/// <param name="Result">The status of the connection string validation.</param>
	/// <param name="Message">An optional informational message about the validation result.</param>
	public record ConnectionStringValidationResult(ConnectionStringValidationResultEnum Result, string Message);
}
