/*
 * Routes connection timeout reads and writes through one static, swappable strategy shared by all
 * callers. It starts with DefaultConnectionTimeoutStrategy until SetStrategy replaces it.
 */
namespace Brivitro.Import.Tools.SqlCommands
{
    public class ConnectionTimeoutStrategy
    {
        private static IConnectionTimeoutStrategy strategy = new DefaultConnectionTimeoutStrategy();
        public static void SetStrategy(IConnectionTimeoutStrategy strategy)
        {
            ConnectionTimeoutStrategy.strategy = strategy;
        }
        public static int GetConnectionTimeout()
        {
            return strategy.GetConnectionTimeout();
        }
        public static void SetConnectionTimeout(int timeout)
        {
            strategy.SetConnectionTimeout(timeout);
        }
    }
}
