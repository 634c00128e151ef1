/*
 * Exposes one static, settable CommandsSetBase shared by every caller in the process.
 */
namespace Brivitro.Data.DataAccess
{
    public static class DataAccessHelper
    {
        public static Brivitro.Data.Commands.CommandsSetBase Commands { get; set; }
    }
}
