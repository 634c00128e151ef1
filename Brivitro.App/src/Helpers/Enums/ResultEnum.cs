/*
 * Outcome of an operation: Success, the default zero value, Canceled or Error.
 */
namespace Brivitro.App.Helpers.Enums
{
    public enum ResultEnum
    {
        Success,
        Canceled,
        Error
    }
}
