/*
 * Serves the application name and a connection string through a replaceable static
 * IStaticDataStrategy; the default returns empty strings for both until SetStrategy installs
 * another.
 */
namespace Brivitro.Import.Strategies
{
    public class StaticDataStrategy
    {
        private static IStaticDataStrategy strategy = new DefaultStaticDataStrategy();
        public static void SetStrategy(IStaticDataStrategy strategy)
        {
            StaticDataStrategy.strategy = strategy;
        }

        public static string ApplicationName => strategy.ApplicationName;
        public static string BrivitroConnectionString => strategy.BrivitroConnectionString;
    }
    public class DefaultStaticDataStrategy : IStaticDataStrategy
    {
        public virtual string ApplicationName => string.Empty;
        public virtual string BrivitroConnectionString => string.Empty;
    }
}
