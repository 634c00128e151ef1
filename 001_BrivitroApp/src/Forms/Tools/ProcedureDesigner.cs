using Brivitro.App.Classes.Synchronize;
using Brivitro.App.History.Services;
using Brivitro.App.Tools.CustomFields;
using Brivitro.Import.Models;
using Brivitro.Shared.Enums;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.Forms.Tools
{
    /// <summary>
    /// A procedure-like object (procedure, function, or the parameters of a report) designed by
    /// hand: its name, title, schema and parameters. Saving adds it with its parameters to the
    /// documentation.
    /// </summary>
    public class ProcedureDesigner
    {
        private readonly CustomFieldsSupport customFieldsSupport;
        private readonly IHistoryInserterService historyInserterService;

        public ProcedureDesigner(int databaseId, SharedObjectTypeEnum.ObjectType objectType, CustomFieldsSupport customFieldsSupport,
            IHistoryInserterService historyInserterService)
        {
            DatabaseId = databaseId;
            ObjectTypeValue = objectType;
            this.customFieldsSupport = customFieldsSupport;
            this.historyInserterService = historyInserterService;
        }

        public int DatabaseId { get; }
        public int ObjectId { get; private set; }
        public SharedObjectTypeEnum.ObjectType ObjectTypeValue { get; }
        public string Schema { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public BindingList<ParameterRow> Parameters { get; } = new BindingList<ParameterRow>();

        public ParameterRow AddParameter()
        {
            var parameter = new ParameterRow { ParameterMode = "IN", Source = UserTypeEnum.UserType.User };
            Parameters.Add(parameter);
            return parameter;
        }

        /// <summary>
        /// Adds the object and its named parameters; false when the object could not be added.
        /// </summary>
        public bool Save(Form owner)
        {
            int? objectId = StaticData.UnitOfWork.Procedure.InsertManualProcedure(new ObjectRow
            {
                DatabaseId = DatabaseId,
                Schema = Schema,
                Name = Name,
                Title = Title,
                Type = ObjectTypeValue,
                Subtype = SharedObjectSubtypeEnum.GetDefaultByMainType(ObjectTypeValue),
                Source = UserTypeEnum.UserType.User
            }, owner);
            if (!objectId.HasValue)
            {
                return false;
            }

            ObjectId = objectId.Value;
            bool isReport = SharedObjectTypeEnum.IsReportLikeObject(ObjectTypeValue);
            int position = 1;
            foreach (var parameter in Parameters.Where(x => !string.IsNullOrWhiteSpace(x.Name)))
            {
                parameter.ProcedureId = isReport ? null : ObjectId;
                parameter.ReportId = isReport ? ObjectId : null;
                parameter.Position = position++;
                parameter.CustomFieldsSupport = customFieldsSupport;
                if (!StaticData.UnitOfWork.Parameter.InsertManualParameter(parameter, owner).HasValue)
                {
                    return false;
                }
            }

            historyInserterService?.InsertHistoryRow(DatabaseId, ObjectId, Title, null, null, ObjectTypeValue);
            return true;
        }
    }
}
