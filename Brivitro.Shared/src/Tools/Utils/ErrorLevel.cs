namespace Brivitro.Shared.Tools.Utils
{
    /// <summary>
    /// Weight of a result error. Error and Critical make a result a failure; Informational and
    /// Warning do not.
    /// </summary>
    public enum ErrorLevel
    {
        Informational,
        Warning,
        Error,
        Critical
    }
}
