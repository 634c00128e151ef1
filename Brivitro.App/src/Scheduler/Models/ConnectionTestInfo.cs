/*
 * Records the outcome of the latest connection test and where it ran, locally or on the agent.
 * Each setter clears the previous state first, so at most one of the two flags is true.
 */
namespace Brivitro.App.Scheduler.Models;

public class ConnectionTestInfo
{
    public ConnectionTestResult TestResult { get; set; } = ConnectionTestResult.NOT_TESTED;

    public bool TestedLocally { get; set; }
    public bool TestedOnAgent { get; set; }

    public string ErrorMessage { get; set; }

    public void SetTestResultOnAgent(ConnectionTestResult result, string errorMessage = null)
    {
        Reset();
        TestResult = result;
        ErrorMessage = errorMessage;
        TestedOnAgent = true;
    }

    public void SetTestResultLocally(ConnectionTestResult result, string errorMessage = null)
    {
        Reset();
        TestResult = result;
        ErrorMessage = errorMessage;
        TestedLocally = true;
    }

    /// <summary>
    /// Clears any earlier error message, so a successful test never shows a stale one.
    /// </summary>
    private void Reset()
    {
        TestResult = ConnectionTestResult.NOT_TESTED;
        TestedLocally = false;
        TestedOnAgent = false;
        ErrorMessage = null;
    }


}
