/*
 * Describes a parameter that can point to a procedure or a report through the nullable ProcedureId
 * and ReportId, with custom fields from BaseWithCustomFields.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class Parameter : BaseWithCustomFields
    {
        public int ParameterId { get; set; }
        public string Description { get; set; }
        public int? ProcedureId { get; set; }
        public string Name { get; set; }
        public string DataType { get; set; }
        public string DataLength { get; set; }
        public string Source { get; set; }
        public int? OrdinalPosition { get; set; }
        public string ParameterMode { get; set; }
        public string Status { get; set; }
        public int? ReportId { get; set; }
        /// <summary>
        /// A readonly field, not a property, fixed to "PARAMETER" for every instance.
        /// </summary>
        public readonly string objectType = "PARAMETER";

        public Parameter()
        {
        }
    }
}
