/*
 * Describes one field to profile: its name plus flags for string type, encryption, disabling by
 * classification and SQL Server type conversion.
 */
namespace Brivitro.DataSources.Base.Models
{
    public class ProfilingField
    {
        public string FieldName { get; set; }
        public bool IsString { get; set; }
        public bool IsEncrypted { get; set; }
        public bool IsDisabledByClassification { get; set; }
        public bool IsTypeToConvertInSqlServer { get; set; }

        /// <summary>
        /// The final argument is stored unchanged into IsTypeToConvertInSqlServer despite its
        /// parameter name, and the capitalised IsDisabledByClassification parameter shadows the
        /// property, so the this prefix is what routes that assignment.
        /// </summary>
        public ProfilingField(string fieldName, bool isString, bool isEncrypted, bool IsDisabledByClassification, bool isNotSupportedTypeToConvertInSqlServer)
        {
            this.FieldName = fieldName;
            this.IsString = isString;
            this.IsEncrypted = isEncrypted;
            this.IsDisabledByClassification = IsDisabledByClassification;
            this.IsTypeToConvertInSqlServer = isNotSupportedTypeToConvertInSqlServer;
        }
    }
}
