/*
 * Maps the shared ErrorLevel values onto the DevExpress error provider's ErrorType: Warning,
 * Informational and Critical go to their counterparts, and any other level falls back to
 * ErrorType.Default.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.App.Common
{
    public static class ErrorLevelExtensions
    {
        public static ErrorType ToErrorType(this ErrorLevel errorLevel)
        {
            return errorLevel switch
            {
                ErrorLevel.Warning => ErrorType.Warning,
                ErrorLevel.Informational => ErrorType.Information,
                ErrorLevel.Critical => ErrorType.Critical,
                _ => ErrorType.Default,
            };
        }
    }
}
