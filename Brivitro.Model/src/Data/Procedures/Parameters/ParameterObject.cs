/*
 * A parameter row that gets its custom fields from its base class and is filled from a data reader
 * through Initialize; it can belong to a procedure or a report.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Procedures.Parameters
{
    public class ParameterObject : Brivitro.Model.Data.Common.CustomFields.CustomFieldsData, IInitializable, Brivitro.Model.Data.Common.Interfaces.IDescription
    {
        public int ParameterId { get; set; }
        public string DatabaseName { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Datatype { get; set; }
        public string DataLength { get; set; }
        public string ParameterMode { get; set; }
        public int? OrdinalPosition { get; set; }
        public string Title { get; set; }
        public string ExternalId { get; set; }
        /// <summary>
        /// Who created the parameter (UserTypeEnum code).
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// Both owner ids are nullable, so either one may be unset on a given row.
        /// </summary>
        public int? ProcedureId { get; set; }
        public int? ReportId { get; set; }
        /// <summary>
        /// Passes this instance and the reader to DbDataReaderInitializer, which maps the columns
        /// onto properties.
        /// </summary>
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
