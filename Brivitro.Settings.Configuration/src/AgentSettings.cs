/*
 * Mutable settings holder with a static "Agent" name, connection string and port.
 */
namespace Brivitro.Settings.Configuration
{
    public class AgentSettings
    {
        public static string Position => "Agent";

        public string ConnectionStringHashed { get; set; }
		public int Port { get; set; }
    }
}
