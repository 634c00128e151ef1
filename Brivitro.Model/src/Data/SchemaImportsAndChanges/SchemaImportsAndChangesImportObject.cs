/*
 * One row of the schema import and change history, filled from a reader by DbDataReaderInitializer
 * and otherwise made of plain properties.
 */
using System;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.SchemaImportsAndChanges
{
    public class SchemaImportsAndChangesImportObject : IInitializable
    {
        /// <summary>
        /// Id of the import or edit session (schema update) the row belongs to.
        /// </summary>
        public int UpdateId { get; set; }
        /// <summary>
        /// Nullable, so a row does not have to be tied to a database.
        /// </summary>
        public int? DatabaseId { get; set; }
        public string DatabaseTitle { get; set; }
        /// <summary>
        /// IMPORT, UPDATE or EDIT (SchemaUpdateTypeEnum).
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// ImportType is a separate string from Type, and nothing here ties their values together.
        /// </summary>
        public string ImportType { get; set; }
        /// <summary>
        /// ImportDate, EndDate and DescriptionDate are nullable, so a row can lack any of them.
        /// </summary>
        public DateTime? ImportDate { get; set; }
        public DateTime? EndDate { get; set; }
        public string RepositoryLogin { get; set; }
        public string ConnectionHost { get; set; }
        public string ConnectionDatabaseName { get; set; }
        public string BrivitroApplication { get; set; }
        public string BrivitroVersion { get; set; }
        public string Description { get; set; }
        public string DescriptionBy { get; set; }
        public DateTime? DescriptionDate { get; set; }

        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
