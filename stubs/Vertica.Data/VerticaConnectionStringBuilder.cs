// Stand-in for the Vertica.Data package: builds a Vertica connection string from its named parts.
using System;
using System.Data.Common;

namespace Vertica.Data.VerticaClient
{
    public sealed class VerticaConnectionStringBuilder : DbConnectionStringBuilder
    {
        public string Host
        {
            get => Get("Host");
            set => this["Host"] = value;
        }

        public int Port
        {
            get => Convert.ToInt32(Get("Port") ?? "5433");
            set => this["Port"] = value;
        }

        public string Database
        {
            get => Get("Database");
            set => this["Database"] = value;
        }

        public string User
        {
            get => Get("User");
            set => this["User"] = value;
        }

        public string Password
        {
            get => Get("Password");
            set => this["Password"] = value;
        }

        public int ResultBufferSize
        {
            get => Convert.ToInt32(Get("ResultBufferSize") ?? "0");
            set => this["ResultBufferSize"] = value;
        }

        private string Get(string key)
        {
            return TryGetValue(key, out var value) ? value?.ToString() : null;
        }
    }
}
