using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Shared.Enums.DailogEnums
{
    /// <summary>
    /// Result of a message dialog shown by the program's own message box.
    /// </summary>
    public static class MessageBoxIconEnum
    {
        public enum MessageBoxIcon
        {
            CriticalError,
            Error,
            Information,
            Stop,
            Warning
        }
    }
}
