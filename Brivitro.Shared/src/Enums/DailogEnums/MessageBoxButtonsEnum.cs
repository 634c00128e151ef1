using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Shared.Enums.DailogEnums
{
    /// <summary>
    /// Result of a message dialog shown by the program's own message box.
    /// </summary>
    public static class MessageBoxButtonsEnum
    {
        public enum MessageBoxButtons
        {
            Ok
        }
    }
}
