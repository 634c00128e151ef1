// Stand-in for the NetSuite.SuiteAnalyticsConnect package: reads and writes the keys of a SuiteAnalytics
// Connect connection string.
using System.Data.Common;

namespace NetSuite.SuiteAnalyticsConnect
{
    public class OpenAccessConnectionStringBuilder : DbConnectionStringBuilder
    {
        private string Get(string key) => TryGetValue(key, out object value) ? value?.ToString() : null;

        public string Host
        {
            get => Get("Host");
            set => this["Host"] = value;
        }

        public int Port
        {
            get => int.TryParse(Get("Port"), out int port) ? port : 0;
            set => this["Port"] = value;
        }

        public string ServerDataSource
        {
            get => Get("ServerDataSource");
            set => this["ServerDataSource"] = value;
        }

        public string UserID
        {
            get => Get("User ID");
            set => this["User ID"] = value;
        }

        public string Password
        {
            get => Get("Password");
            set => this["Password"] = value;
        }

        public bool Pooling
        {
            get => bool.TryParse(Get("Pooling"), out bool pooling) && pooling;
            set => this["Pooling"] = value;
        }

        public string EncryptionMethod
        {
            get => Get("EncryptionMethod");
            set => this["EncryptionMethod"] = value;
        }

        public string CustomProperties
        {
            get => Get("CustomProperties");
            set => this["CustomProperties"] = value;
        }
    }
}
