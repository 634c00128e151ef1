/*
 * Nests the HandlingMethod enum inside a class, so callers write
 * HandlingMethodEnumeration.HandlingMethod and pass a value to one Handle overload to choose a
 * reaction.
 */
namespace Brivitro.App.Core.Tools.Exceptions
{
    public class HandlingMethodEnumeration
    {
        public enum HandlingMethod
        {
            NoAction,
            NoActionStoreExceptions,
            NoActionAndThrowIfOtherException,
            ShowMessageBox,
            ShowMessageBoxAndThrowIfOtherException,
            ThrowAlways,
            LogInErrorLog
        }
    }
}
