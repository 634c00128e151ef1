using Brivitro.App.Classes.Synchronize.Tools;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.DataProcessing.Synchronize;
using Brivitro.Model.Data.Procedures.Parameters;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Classes.Synchronize
{
    /// <summary>
    /// One parameter of a procedure, function or report, as read from the source or the
    /// repository.
    /// </summary>
    public class ParameterRow : BasicRow, IObjectWithLinkedTerms
    {
        /// <summary>
        /// Direction of a parameter.
        /// </summary>
        public enum ModeEnum
        {
            INPUT,
            OUTPUT,
            INPUT_OUTPUT
        }

        public ParameterRow()
        {
        }

        /// <summary>
        /// A row for a parameter read from the source during an import. The custom field values
        /// read with it are kept when a custom fields support is given.
        /// </summary>
        public ParameterRow(ParameterSynchronizationObject synchronizationObject, BaseCustomFieldsSupport customFieldsSupport)
        {
            DatabaseName = synchronizationObject.DatabaseName;
            ProcedureSchema = synchronizationObject.ProcedureSchema;
            ProcedureName = synchronizationObject.ProcedureName;
            ObjectExternalId = synchronizationObject.ObjectExternalId;
            ObjectObjectType = synchronizationObject.ObjectObjectType;
            Name = synchronizationObject.Name;
            Position = synchronizationObject.Position;
            DataType = synchronizationObject.Datatype;
            DataLength = synchronizationObject.DataLength;
            ParameterMode = synchronizationObject.ParameterMode;
            Description = synchronizationObject.Description;
            Source = UserTypeEnum.UserType.Database;

            if (customFieldsSupport != null)
            {
                CustomFields = new CustomFieldContainer(customFieldsSupport);
                CustomFields.RetrieveCustomFields(synchronizationObject);
            }
        }

        /// <summary>
        /// A parameter of report <paramref name="reportId"/> stored in the repository. The stored
        /// row carries no custom field values, so CustomFields stays null.
        /// </summary>
        public ParameterRow(int reportId, ParameterObject parameter, BaseCustomFieldsSupport customFieldsSupport)
        {
            ReportId = reportId;
            Id = parameter.ParameterId;
            DatabaseName = parameter.DatabaseName;
            Name = parameter.Name;
            Title = parameter.Title;
            Description = parameter.Description;
            DataType = parameter.Datatype;
            DataLength = parameter.DataLength;
            ParameterMode = parameter.ParameterMode;
            Position = parameter.OrdinalPosition;
            ExternalId = parameter.ExternalId;
            Source = UserTypeEnum.ObjectToType(parameter.Source) ?? UserTypeEnum.UserType.Database;
            CustomFieldsSupport = customFieldsSupport;
        }

        public int? ProcedureId { get; set; }

        public int? ReportId { get; set; }

        public string DatabaseName { get; set; }

        public string ProcedureSchema { get; set; }

        public string ProcedureName { get; set; }

        public string ObjectExternalId { get; set; }

        public string ObjectObjectType { get; set; }

        public string ExternalId { get; set; }

        public int? Position { get; set; }

        public string DataType { get; set; }

        public string DataLength { get; set; }

        /// <summary>
        /// The mode code as stored ("IN", "OUT", "INOUT" ...).
        /// </summary>
        public string ParameterMode { get; set; }

        public ModeEnum? Mode => GetMode(ParameterMode);

        /// <summary>
        /// The type of the object the parameter belongs to (procedure, function ...).
        /// </summary>
        public override SharedObjectTypeEnum.ObjectType? ParentObjectType => SharedObjectTypeEnum.StringToType(ObjectObjectType);

        public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Parameter;

        /// <summary>
        /// The glossary terms linked to the parameter.
        /// </summary>
        public DataLinkDataContainer LinkedTermsDataContainer { get; set; } = new DataLinkDataContainer();

        public string LinkedTermsIdsWithBracesString => string.Concat(LinkedTermsDataContainer?.Data?.Select(x => x.IdWithBraces) ?? Enumerable.Empty<string>());

        public BaseCustomFieldsSupport CustomFieldsSupport { get; set; }

        /// <summary>
        /// Reads a mode code: IN/INPUT, OUT/OUTPUT and INOUT/IN OUT/IN/OUT/INPUT_OUTPUT (upper
        /// case). Null for an empty or unknown code.
        /// </summary>
        public static ModeEnum? GetMode(string parameterMode)
        {
            switch (parameterMode)
            {
                case "IN":
                case "INPUT":
                    return ModeEnum.INPUT;
                case "OUT":
                case "OUTPUT":
                    return ModeEnum.OUTPUT;
                case "INOUT":
                case "IN OUT":
                case "IN/OUT":
                case "INPUT_OUTPUT":
                    return ModeEnum.INPUT_OUTPUT;
                default:
                    return null;
            }
        }
    }
}
