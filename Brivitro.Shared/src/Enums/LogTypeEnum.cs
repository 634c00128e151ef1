namespace Brivitro.Shared.Enums
{
    /// <summary>
    /// How serious a log entry is. The enum is nested, so it is referred to as
    /// LogTypeEnum.LogType.
    /// </summary>
    public static class LogTypeEnum
    {
        public enum LogType
        {
            Information,
            Warning,
            Error
        }
    }
}
