using System;
using System.Threading;

namespace Brivitro.Import.Models
{
    /// <summary>
    /// What a connection support needs to test a source: the connection string (built on demand),
    /// the separate login fields, the source-specific Param1..Param7 values and, where a support
    /// keeps one, the connection object of an earlier test to reuse.
    /// </summary>
    public class TryConnectionParameters
    {
        /// <summary>
        /// Builds the connection string when the support asks for it.
        /// </summary>
        public Func<string> ConnectionStringBuilder { get; set; }

        public string Host { get; set; }

        /// <summary>
        /// Nullable, so "no port given" stays distinct from port 0.
        /// </summary>
        public int? Port { get; set; }

        public string User { get; set; }

        public string Password { get; set; }

        public string DatabaseName { get; set; }

        public string Warehouse { get; set; }

        public string SSLType { get; set; }

        public string Param1 { get; set; }

        public string Param2 { get; set; }

        public string Param3 { get; set; }

        public string Param4 { get; set; }

        public string Param5 { get; set; }

        public string Param6 { get; set; }

        public string Param7 { get; set; }

        public bool? ImportReportsUsage { get; set; }

        public bool UseOnlyRequiredFields { get; set; }

        /// <summary>
        /// A connection object from an earlier test; null when there is none.
        /// </summary>
        public object Connection { get; set; }

        public CancellationToken CancellationToken { get; set; }
    }
}
