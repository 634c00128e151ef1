/*
 * Lists license change kinds, numbered from 1, so zero matches none.
 */
namespace Brivitro.App.Enums
{
    public class LicenseChangeTypeEnum
    {
        public enum LicenseChangeType
        {
            NEW = 1,
            CHANGE = 2,
            TAKEN = 3
        }
    }
}
