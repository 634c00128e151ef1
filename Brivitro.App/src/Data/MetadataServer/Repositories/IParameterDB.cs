/*
 * Declares the repository contract for procedure and report parameters over the Entity Framework
 * Parameters entity. It reads parameters by id, name, procedure, report or database. It inserts,
 * updates and deletes manual parameters, resolves parameter ids by name, and fills ids into
 * lineage import models. Many writes take an optional owner Form.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Tools.CustomFields;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using System.Windows.Forms;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Import.Models;
using Brivitro.Model.Data.Procedures.Parameters;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    public interface IParameterDB : IRepository<Parameters>
    {
        /// <summary>
        /// Delete and the array Update both report their outcome as a bool.
        /// </summary>
        bool Delete(IEnumerable<int> ids, Form owner = null);
        /// <summary>
        /// Several readers take a notDeletedOnly flag that defaults to false when omitted.
        /// </summary>
        ParameterObject GetDataById(int procedureId, int parameterId, bool notDeletedOnly = false);
        List<ParameterObject> GetDataByName(int databaseId, string parameterName, string procedureName, string procedureSchema, string procedureExternalId, bool notDeletedOnly = false);
        List<ParameterObject> GetDataByProcedureDoc(int procedureId);
        List<ParameterObject> GetDataByProcedureId(int procedureId, bool notDeletedOnly = false);
        List<ParameterObject> GetDataByReportId(int reportId, bool notDeletedOnly = false);
        /// <summary>
        /// The result is a WinForms BindingList, which raises list-change notifications for bound
        /// controls. The custom-field support parameter is optional and defaults to null.
        /// </summary>
        BindingList<ParameterRow> GetDataObjectByProcedureId(int procedureId, bool notDeletedOnly = false, CustomFieldsSupport customFieldsSupport = null);
        /// <summary>
        /// Both database-wide readers require a BaseCustomFieldsSupport, whereas
        /// GetDataObjectByProcedureId takes the CustomFieldsSupport type.
        /// </summary>
        IEnumerable<ParameterRow> GetProcedureParametersByDatabaseId(int databaseId, BaseCustomFieldsSupport customFieldsSupport);
        IEnumerable<ParameterRow> GetReportsParametersByDatabaseId(int databaseId, BaseCustomFieldsSupport customFieldsSupport);
        int? InsertManualParameter(ParameterRow parameterRow, Form owner = null);
        /// <summary>
        /// The id is nullable and is found from database id, schema, procedure name, object type,
        /// parameter name and external id together, so callers must handle a null result.
        /// </summary>
        int? GetObjectIdByName(
            int databaseId,
            string schema,
            string procedureName,
            string objectType,
            string parameterName,
            string objectExternalId);
        bool Update(ParameterRow[] parameterRows, Form owner = null);
        void UpdateManualParameter(ParameterRow parameterRow, Form owner = null);
        /// <summary>
        /// Both setters return nothing. Any ids they produce can reach the caller only through the
        /// passed ImportDataLineageModel objects or through state outside the call.
        /// </summary>
        void SetSourceParametersId(List<UserControls.InterfaceTables.Model.ImportDataLineageModel> sourceParametersObjects);
        void SetTargetParametersId(List<UserControls.InterfaceTables.Model.ImportDataLineageModel> targetParametersObjects);
    }
}
