/*
 * Settable holder of the connection details an import event reports. The builders read its three
 * properties, and any of them may be null, which is sent as a null value.
 */
using Brivitro.Tracking.Interfaces;

namespace Brivitro.Tracking.Models
{
    public class TrackingConnectionParameters : ITrackingConnectionParameters
    {
        public string DatabaseType { get; set; }
        public string ConnectionType { get; set; }
        public bool? UseSsh { get; set; }

        public TrackingConnectionParameters()
        {
        }

        /// <summary>
        /// The values are stored as given; the callers in ImportTrackingHelper already pass the
        /// database type as a string.
        /// </summary>
        public TrackingConnectionParameters(string databaseType, string connectionType, bool? useSsh)
        {
            DatabaseType = databaseType;
            ConnectionType = connectionType;
            UseSsh = useSsh;
        }
    }
}
