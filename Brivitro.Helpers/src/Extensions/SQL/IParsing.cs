/*
 * Contract for converting any object to bool, TryParse-style with an out result.
 */
namespace Brivitro.Helpers.Extensions.SQL
{
    public interface IParsing
    {
        bool BoolTryParse(object value, out bool result);
    }
}
