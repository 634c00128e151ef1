using Brivitro.App.Classes.Synchronize;
using Brivitro.App.History.Services;
using Brivitro.App.Tools.CustomFields;
using Brivitro.Import.Models;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.Forms.Tools
{
    /// <summary>
    /// A procedure-like object (procedure, function, or the parameters of a report) designed by
    /// hand: its name, title, schema and parameters. Saving adds it with its parameters to the
    /// documentation, or, in edit mode, saves the procedure-like object that was opened.
    /// </summary>
    public class ProcedureDesigner
    {
        private readonly CustomFieldsSupport customFieldsSupport;
        private readonly IHistoryInserterService historyInserterService;
        private readonly List<int> savedParameterIds = new List<int>();
        private string subtype;
        private string source;
        private string savedTitle;

        public ProcedureDesigner(int databaseId, SharedObjectTypeEnum.ObjectType objectType, CustomFieldsSupport customFieldsSupport,
            IHistoryInserterService historyInserterService)
        {
            DatabaseId = databaseId;
            ObjectTypeValue = objectType;
            this.customFieldsSupport = customFieldsSupport;
            this.historyInserterService = historyInserterService;
        }

        /// <summary>
        /// Opens a stored procedure-like object with its parameters, to be saved in place.
        /// </summary>
        public static ProcedureDesigner Open(int objectId, SharedObjectTypeEnum.ObjectType objectType, CustomFieldsSupport customFieldsSupport,
            IHistoryInserterService historyInserterService)
        {
            var designer = new ProcedureDesigner(0, objectType, customFieldsSupport, historyInserterService);
            designer.Load(objectId);
            return designer;
        }

        private void Load(int objectId)
        {
            ObjectId = objectId;
            IsEditMode = true;
            var procedure = StaticData.UnitOfWork.Procedure.Get(objectId);
            DatabaseId = procedure.DatabaseId;
            Schema = procedure.Schema;
            Name = procedure.Name;
            Title = savedTitle = procedure.Title;
            subtype = procedure.Subtype;
            source = procedure.Source;
            foreach (var parameter in StaticData.UnitOfWork.Parameter.GetDataObjectByProcedureId(objectId, true, customFieldsSupport))
            {
                Parameters.Add(parameter);
                savedParameterIds.Add(parameter.Id);
            }
        }

        public int DatabaseId { get; private set; }
        public bool IsEditMode { get; private set; }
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
        /// Adds the object (a report-like one to the reports) and its named parameters; in edit mode
        /// saves the object and its parameters, adds the new ones and deletes the removed ones. False
        /// when the object could not be saved.
        /// </summary>
        public bool Save(Form owner)
        {
            bool isReport = SharedObjectTypeEnum.IsReportLikeObject(ObjectTypeValue);
            if (IsEditMode)
            {
                return Update(owner);
            }

            // A report is added as its visualizations' designer adds it, with no visualizations.
            var report = isReport ? new TableDesigner(DatabaseId, ObjectTypeValue, customFieldsSupport, null) { Schema = Schema, Name = Name, Title = Title } : null;
            int? objectId = isReport
                ? (report.Save(owner) ? report.ObjectId : null)
                : StaticData.UnitOfWork.Procedure.InsertManualProcedure(new ObjectRow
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

        /// <summary>
        /// A change by hand makes an imported procedure count as imported and edited, like a rename.
        /// </summary>
        private bool Update(Form owner)
        {
            if (UserTypeEnum.ObjectToType(source) == UserTypeEnum.UserType.AutoExtracted)
            {
                source = UserTypeEnum.TypeToString(UserTypeEnum.UserType.AutoAndManual);
            }
            if (!StaticData.UnitOfWork.Procedure.UpdateManualProcedure(ObjectId, Schema, Name, Title, subtype, null, false, null, false, source, owner))
            {
                return false;
            }

            var parameters = Parameters.Where(x => !string.IsNullOrWhiteSpace(x.Name)).ToList();
            var removedIds = savedParameterIds.Except(parameters.Select(x => x.Id)).ToList();
            if (removedIds.Count > 0 && !StaticData.UnitOfWork.Parameter.Delete(removedIds, owner))
            {
                return false;
            }

            int position = 1;
            foreach (var parameter in parameters)
            {
                parameter.ProcedureId = ObjectId;
                parameter.Position = position++;
                parameter.CustomFieldsSupport = customFieldsSupport;
                if (parameter.Id > 0)
                {
                    StaticData.UnitOfWork.Parameter.UpdateManualParameter(parameter, owner);
                }
                else if (!StaticData.UnitOfWork.Parameter.InsertManualParameter(parameter, owner).HasValue)
                {
                    return false;
                }
            }

            if (Title != savedTitle)
            {
                historyInserterService?.InsertHistoryRow(DatabaseId, ObjectId, Title, null, null, ObjectTypeValue);
            }
            return true;
        }
    }
}
