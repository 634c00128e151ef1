using System;
using Brivitro.Import.Models;

namespace Brivitro.App.DatabasesSupport
{
    /// <summary>
    /// The range of source versions one connector supports: from FirstSupportedVersion up to, not
    /// including, FirstNotSupportedVersion.
    /// </summary>
    [Serializable]
    public class ConnectorVersionInfo
    {
        public DatabaseVersionUpdate FirstSupportedVersion { get; set; }

        public DatabaseVersionUpdate FirstNotSupportedVersion { get; set; }

        /// <summary>
        /// The range as "from X to before Y"; an open end is left out.
        /// </summary>
        public override string ToString()
        {
            string from = FirstSupportedVersion == null ? null : $"{FirstSupportedVersion.Version}.{FirstSupportedVersion.Update}.{FirstSupportedVersion.Build}";
            string to = FirstNotSupportedVersion == null ? null : $"{FirstNotSupportedVersion.Version}.{FirstNotSupportedVersion.Update}.{FirstNotSupportedVersion.Build}";
            if (from != null && to != null)
                return $"versions from {from} to before {to}";
            if (from != null)
                return $"versions from {from}";
            return to != null ? $"versions before {to}" : "all versions";
        }
    }
}
