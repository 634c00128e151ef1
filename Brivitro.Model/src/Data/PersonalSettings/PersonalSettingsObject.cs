/*
 * Holds one saved connection's settings as plain get/set properties with no behaviour of their
 * own: import switches, connection and login details, and ten generic string slots. The nullable
 * members (CustomConnectorId, Port, WindowsAuthentication, DifferentSchema, MultipleSchemas) can
 * record that nothing was set, which a plain bool or int cannot, because those default to false or
 * 0.
 */
namespace Brivitro.Model.Data.PersonalSettings
{
    public class PersonalSettingsObject
    {
        public bool AppendOnlyImport { get; set; }
        public string Class { get; set; }
        public string CustomConnectorFilePath { get; set; }
        /// <summary>
        /// Null when unset, whereas DatabaseId and LicenseId are plain int and read as 0 when
        /// unset.
        /// </summary>
        public int? CustomConnectorId { get; set; }
        public int DatabaseId { get; set; }
        public string DbmsVersion { get; set; }
        public string Description { get; set; }
        public bool ImportAutomaticLineage { get; set; }
        public bool ImportBasicStatistics { get; set; }
        public bool ImportCopyHistory { get; set; }
        public bool ImportReportsUsage { get; set; }
        public bool IsCustomConnector { get; set; }
        public int LicenseId { get; set; }
        public string Name { get; set; }
        public bool ParseSQL { get; set; }
        public string Perspective { get; set; }
        public string SSHConnectionDetailsJson { get; set; }
        public string Title { get; set; }
        public string Type { get; set; }
        public string User { get; set; }
        /// <summary>
        /// Kept as a plain string, and nothing in this class changes it.
        /// </summary>
        public string Password { get; set; }
        public bool? WindowsAuthentication { get; set; }
        public bool? DifferentSchema { get; set; }
        public string ConnectionType { get; set; }
        public string Host { get; set; }
        /// <summary>
        /// Null means no port was given, and no range check happens here.
        /// </summary>
        public int? Port { get; set; }
        public string ServiceName { get; set; }
        public bool? MultipleSchemas { get; set; }
        public string SslType { get; set; }
        public string InstanceIdentifier { get; set; }
        public string OracleSid { get; set; }
        public string Multihost { get; set; }
        public string AuthenticationDatabase { get; set; }
        public string ReplicaSet { get; set; }
        public string ConnectionRole { get; set; }
        public string PerspectiveName { get; set; }
        public string DefaultSchema { get; set; }
        public string Filter { get; set; }
        public string SshConnectionDetails { get; set; }
        /// <summary>
        /// Param1 to Param10 are untyped string slots; this class gives them no fixed meaning and
        /// checks none of them.
        /// </summary>
        public string Param1 { get; set; }
        public string Param2 { get; set; }
        public string Param3 { get; set; }
        public string Param4 { get; set; }
        public string Param5 { get; set; }
        public string Param6 { get; set; }
        public string Param7 { get; set; }
        public string Param8 { get; set; }
        public string Param9 { get; set; }
        public string Param10 { get; set; }
    }
}
