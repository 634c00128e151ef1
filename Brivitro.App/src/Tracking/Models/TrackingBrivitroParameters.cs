using System;
using System.Reflection;

namespace Brivitro.Tracking.Models
{
    /// <summary>
    /// The program's version and the system it runs on.
    /// </summary>
    public class TrackingBrivitroParameters
    {
        public string ProductVersion { get; } = (Assembly.GetEntryAssembly() ?? typeof(TrackingBrivitroParameters).Assembly).GetName().Version?.ToString();
        public string OsVersion { get; } = Environment.OSVersion.VersionString;
    }
}
