namespace Brivitro.Model.Data.PersonalSettings
{
    public class PersonalSettingsObject
    {
        public bool AppendOnlyImport { get; set; }
        public string Class { get; set; }
        public string CustomConnectorFilePath { get; set; }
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
    }
}
