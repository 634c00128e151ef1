/*
 * Process-wide command timeout, default 420, read when configuration data is built.
 */
namespace Brivitro.Data.Tools
{
    public class CommandsTimeout
    {
        public static int Timeout { get; set; } = 420;
    }
}
