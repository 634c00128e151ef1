namespace Brivitro.Shared.Tools.Utils
{
    /// <summary>
    /// One message of a result; PropertyName names the field it concerns and may be null.
    /// </summary>
    public class ResultError
    {
        public string PropertyName { get; set; }
        public string Message { get; set; }
        public ErrorLevel ErrorLevel { get; set; }
    }
}
