/*
 * Splits a "host:port" or "host,port" string into a host and a port, and returns null unless there
 * are exactly two parts and the second parses as an unsigned 16-bit number.
 */
namespace Brivitro.App.Tools
{
    public static class ConnectionHelper
    {
        public static HostAndPort GetSplittedHost(string host)
        {
            if (string.IsNullOrWhiteSpace(host))
                return null;
            char[] delimiters = { ':', ',' };
            string[] splittedHost = host.Split(delimiters);
            if (splittedHost.Length == 0) return null;
            // "db,1433" gives two parts, while "a:b:1433" gives three and returns null.
            if (splittedHost.Length != 2) return null;
            if (!ushort.TryParse(splittedHost[1], out ushort portInt))
                return null;
            string newHost = splittedHost[0];
            // The port is written back from the parsed number, so "db:01433" yields Port "1433".
            return new HostAndPort() { Host = newHost, Port = portInt.ToString() };
        }
    }

    public class HostAndPort
    {
        public string Host { get; set; }
        public string Port { get; set; }
    }
}
