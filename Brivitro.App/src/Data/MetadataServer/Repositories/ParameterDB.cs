/*
 * Reads and writes the parameters of procedures and report-like objects. The EntityFramework
 * region queries the parameter table directly with LINQ. It finds a parameter id by its owner and
 * name, and it fills lineage rows with source and target parameter ids. The repository region
 * passes reads to the Commands layer and turns the results into ParameterRow objects for editing.
 * Write methods convert rows back through ConvertRowToItem, which also copies custom fields. They
 * report failures through GeneralExceptionHandling and return false or null instead of throwing.
 * Before each status-aware read, notDeletedOnly is turned into a status value by
 * CommonDBSupport.GetNotStatusValue.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Tools.CustomFields;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.UserControls.InterfaceTables.Model;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Model.Data.Procedures.Parameters;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    public sealed partial class ParameterDB : Repository<Parameters>, IParameterDB
    {
        /// <summary>
        /// The context goes to the generic base repository, which provides both the table queried
        /// below and the Commands layer.
        /// </summary>
        public ParameterDB(Brivitro.Repository.EntityFrameworkModel.Context.RepositoryDbContext context) : base(context)
        {
        }

        #region EntityFramework

        /// <summary>
        /// Every filter is added to one IQueryable, and the query runs only at the final
        /// FirstOrDefault, so all conditions become a single statement. If several parameters fit,
        /// the first one returned is used.
        /// </summary>
        public int? GetObjectIdByName(
            int databaseId,
            string schema,
            string procedureName,
            string objectType,
            string parameterName,
            string objectExternalId)
        {
            // Report-like objects own their parameters through ReportId, every other kind through
            // ProcedureId. When an external id is given, it alone identifies the owning object,
            // and the object name and schema are ignored. Null and empty are treated the same.
            IQueryable<Parameters> result = string.IsNullOrEmpty(parameterName)
                ? table.Where(parameter => string.IsNullOrEmpty(parameter.Name))
                : table.Where(parameter => parameter.Name == parameterName);

            // The type text is first turned into the enum. The chosen branch decides whether every
            // later filter reads the Report or the Procedure navigation.
            if (SharedObjectTypeEnum.IsReportLikeObject(SharedObjectTypeEnum.StringToType(objectType)))
            {
                result = result.Where(parameter => parameter.Report.DatabaseId == databaseId);
                if (string.IsNullOrEmpty(objectExternalId))
                {
                    // Without an external id, both name and schema must match. An empty name or
                    // schema is not a wildcard: it matches only objects whose own value is null or
                    // empty. For example, a schema of "" finds a report stored with a null schema,
                    // but not one stored with schema "dbo".
                    result = string.IsNullOrEmpty(procedureName) ? result.Where(parameter => string.IsNullOrEmpty(parameter.Report.Name)) : result.Where(parameter => parameter.Report.Name == procedureName);
                    result = string.IsNullOrEmpty(schema) ? result.Where(parameter => string.IsNullOrEmpty(parameter.Report.Schema)) : result.Where(parameter => parameter.Report.Schema == schema);
                }
                else
                {
                    result = result.Where(parameter => parameter.Report.ExternalId == objectExternalId);
                }
                // The type is compared as stored text, on top of the report-like check above. An
                // empty type skips this filter.
                result = string.IsNullOrEmpty(objectType) ? result : result.Where(parameter => parameter.Report.ObjectType == objectType);
            }
            else
            {
                // Non-report types filter on Procedure.DatabaseId. The name, schema and
                // external-id rules are the same as in the report branch.
                result = result.Where(parameter => parameter.Procedure.DatabaseId == databaseId);
                if (string.IsNullOrEmpty(objectExternalId))
                {
                    result = string.IsNullOrEmpty(procedureName) ? result.Where(parameter => string.IsNullOrEmpty(parameter.Procedure.Name)) : result.Where(parameter => parameter.Procedure.Name == procedureName);
                    result = string.IsNullOrEmpty(schema) ? result.Where(parameter => string.IsNullOrEmpty(parameter.Procedure.Schema)) : result.Where(parameter => parameter.Procedure.Schema == schema);
                }
                else
                {
                    result = result.Where(parameter => parameter.Procedure.ExternalId == objectExternalId);
                }
                // The object type filter is optional. An empty type leaves every object type in play.
                result = string.IsNullOrEmpty(objectType) ? result : result.Where(parameter => parameter.Procedure.ObjectType == objectType);
            }

            // Null when no parameter matches.
            return result.Select(parameter => (int?)parameter.ParameterId).FirstOrDefault();
        }

        /// <summary>
        /// For each lineage row, finds the parameter by name within the source object. Report-like
        /// types match on ReportId and all others on ProcedureId. A parameter that is not found
        /// gets -1.
        /// </summary>
        public void SetSourceParametersId(List<ImportDataLineageModel> sourceParametersObjects)
        {
            // Each row runs its own FirstOrDefault query against the table, so a list of n rows
            // issues n queries. ToList runs all of them before any row is changed. Names must
            // match exactly, and the owner id is taken from SourceObjectId.
            sourceParametersObjects.Select(obj => new
            {
                ImportDataLineageModel = obj,
                Exists = SharedObjectTypeEnum.IsReportLikeObject(SharedObjectTypeEnum.StringToType(obj.SourceObjectType))
                    ? table.FirstOrDefault(x => x.ReportId == obj.SourceObjectId && x.Name == obj.SourceColumnName)
                    : table.FirstOrDefault(x => x.ProcedureId == obj.SourceObjectId && x.Name == obj.SourceColumnName)
            })
                .ToList()
                .ForEach(item =>
                {
                    // An unmatched row gets -1 instead of keeping its previous value, so every row
                    // leaves this method with an id set.
                    item.ImportDataLineageModel.SourceColumnId = item.Exists != null ? item.Exists.ParameterId : -1;
                });
        }

        /// <summary>
        /// Mirrors SetSourceParametersId for the target side. An unmatched parameter also gets -1.
        /// </summary>
        public void SetTargetParametersId(List<ImportDataLineageModel> targetParametersObjects)
        {
            // The same per-row query pattern as the source side, reading TargetObjectType,
            // TargetObjectId and TargetColumnName.
            targetParametersObjects.Select(obj => new
            {
                ImportDataLineageModel = obj,
                Exists = SharedObjectTypeEnum.IsReportLikeObject(SharedObjectTypeEnum.StringToType(obj.TargetObjectType))
                    ? table.FirstOrDefault(x => x.ReportId == obj.TargetObjectId && x.Name == obj.TargetColumnName)
                    : table.FirstOrDefault(x => x.ProcedureId == obj.TargetObjectId && x.Name == obj.TargetColumnName)
            })
                .ToList()
                .ForEach(item =>
                {
                    item.ImportDataLineageModel.TargetColumnId = item.Exists != null ? item.Exists.ParameterId : -1;
                });
        }

        #endregion EntityFramework

        #region repository

        public ParameterObject GetDataById(int procedureId, int parameterId, bool notDeletedOnly = false)
        {
            // notDeletedOnly is passed as the status value from CommonDBSupport.GetNotStatusValue,
            // the same conversion used by every status-aware read in this class.
            List<ParameterObject> list = Commands.Select.Parameters.GetParameters(procedureId, parameterId, MetadataServer.CommonDBSupport.GetNotStatusValue(notDeletedOnly));
            // Only the first match is returned, and null is returned when nothing matches.
            if (list.Count <= 0)
                return null;

            return list[0];
        }

        /// <summary>
        /// Returns every match, unlike GetDataById. The external id is passed together with the
        /// name and schema, and the command decides which of them identifies the procedure.
        /// </summary>
        public List<ParameterObject> GetDataByName(int databaseId, string parameterName, string procedureName, string procedureSchema, string procedureExternalId, bool notDeletedOnly = false)
        {
            return Commands.Select.Parameters.GetParametersByName(databaseId, parameterName, procedureName, procedureSchema, procedureExternalId, MetadataServer.CommonDBSupport.GetNotStatusValue(notDeletedOnly));
        }

        /// <summary>
        /// Takes no notDeletedOnly flag, so no status value is passed for this documentation read.
        /// </summary>
        public List<ParameterObject> GetDataByProcedureDoc(int procedureId)
        {
            return Commands.Select.Parameters.GetParametersDoc(procedureId);
        }

        public List<ParameterObject> GetDataByProcedureId(int procedureId, bool notDeletedOnly = false)
        {
            return Commands.Select.Parameters.GetParameters(procedureId, MetadataServer.CommonDBSupport.GetNotStatusValue(notDeletedOnly));
        }

        /// <summary>
        /// Report parameters come from their own command, but notDeletedOnly is converted to a
        /// status value in the same way.
        /// </summary>
        public List<ParameterObject> GetDataByReportId(int reportId, bool notDeletedOnly = false)
        {
            return Commands.Select.Parameters.GetReportParameters(reportId, MetadataServer.CommonDBSupport.GetNotStatusValue(notDeletedOnly));
        }

        public BindingList<ParameterRow> GetDataObjectByProcedureId(int procedureId, bool notDeletedOnly = false, CustomFieldsSupport customFieldsSupport = null)
        {
            // Parameters that carry several references come back as one row per link, so rows are
            // grouped by parameter Id. The first row of each group is kept and receives the linked
            // terms of every row in the group.
            return new BindingList<ParameterRow>(Commands.Select.Parameters.GetParametersWithReferences(procedureId, MetadataServer.CommonDBSupport.GetNotStatusValue(notDeletedOnly))
                .Select(parameter => ConvertObjectToProcedureParameterRow(procedureId, parameter, customFieldsSupport))
                .GroupBy(x => x.Id).Select(x =>
                {
                    var first = x.First();
                    // The linked terms of all rows in the group are joined into the kept row, and
                    // the other rows are dropped. For example, rows (Id 5, term A) and (Id 5, term
                    // B) become one row for Id 5 that holds terms A and B.
                    first.LinkedTermsDataContainer.Data = x.SelectMany(y => y.LinkedTermsDataContainer.Data).ToList();
                    return first;
                }).ToList());
        }

        /// <summary>
        /// Each row takes its procedure id from its own parameter, because the rows span a whole
        /// database. The result is lazy, so conversion happens only when the caller enumerates it.
        /// </summary>
        public IEnumerable<ParameterRow> GetProcedureParametersByDatabaseId(int databaseId, BaseCustomFieldsSupport customFieldsSupport)
        {
            return Commands.Select.Parameters.GetParametersByDatabaseId(databaseId)
                .Select(parameter => ConvertObjectToProcedureParameterRow(parameter.ProcedureId, parameter, customFieldsSupport));
        }

        /// <summary>
        /// A null ReportId becomes 0. These rows are built by the ParameterRow constructor, not by
        /// ConvertObjectToProcedureParameterRow, so they are not filled field by field here.
        /// </summary>
        public IEnumerable<ParameterRow> GetReportsParametersByDatabaseId(int databaseId, BaseCustomFieldsSupport customFieldsSupport)
        {
            // Each row is keyed by the report that owns it.
            return Commands.Select.Reports.GetParametersByDatabaseId(databaseId)
                .Select(parameter => new ParameterRow(parameter.ReportId.GetValueOrDefault(), parameter, customFieldsSupport));
        }

        #endregion repository

        /// <summary>
        /// The ids are copied into an array once and deleted in a single command call. The result
        /// is true only when that call did not throw.
        /// </summary>
        public bool Delete(IEnumerable<int> ids, Form owner = null)
        {
            try
            {
                Commands.Manipulation.Parameters.DeleteParameters(ids.ToArray());
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while deleting parameters:", owner);
                return false;
            }
        }

        /// <summary>
        /// The row goes through ConvertRowToItem, so its custom fields are part of the insert.
        /// </summary>
        public int? InsertManualParameter(ParameterRow parameterRow, Form owner = null)
        {
            try
            {
                // Null means the insert failed and the error was already shown. The new id is
                // written back to the row so it can be edited further.
                int? id = Commands.Manipulation.Parameters.InsertManualParameter(ConvertRowToItem(parameterRow));
                if (id.HasValue)
                {
                    parameterRow.Id = id.Value;
                }
                return id;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while inserting manual parameter", owner);
                return null;
            }
        }

        /// <summary>
        /// Rows are sent one call at a time. An exception stops the loop: rows before it have
        /// already been sent, rows after it are not, and the method returns false.
        /// </summary>
        public bool Update(ParameterRow[] parameterRows, Form owner = null)
        {
            try
            {
                foreach (ParameterRow row in parameterRows)
                {
                    Commands.Manipulation.Parameters.UpdateParameterWithCustomFields(ConvertRowToItem(row));
                }
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while updating parameters:", owner);
                return false;
            }
        }

        public void UpdateManualParameter(ParameterRow parameterRow, Form owner = null)
        {
            try
            {
                // The manual-parameter update uses the same conversion as Update, custom fields
                // included, but calls a separate command.
                Commands.Manipulation.Parameters.UpdateManualParameter(ConvertRowToItem(parameterRow));
            }
            catch (Exception ex)
            {
                // Errors are shown but not returned, so the caller cannot tell whether the update
                // happened.
                GeneralExceptionHandling.Handle(ex, "Error while updating manual parameter", owner);
            }
        }

        #region helpers

        /// <summary>
        /// The caller supplies procedureId: either the queried procedure or the parameter's own
        /// ProcedureId. ReportId is left unset. A Source that UserTypeEnum.ObjectToType cannot map
        /// becomes Database.
        /// </summary>
        private static ParameterRow ConvertObjectToProcedureParameterRow(int? procedureId, ParameterObject parameter, BaseCustomFieldsSupport customFieldsSupport)
        {
            return new ParameterRow()
            {
                ProcedureId = procedureId,
                Id = parameter.ParameterId,
                DatabaseName = parameter.DatabaseName,
                Name = parameter.Name,
                Title = parameter.Title,
                Description = parameter.Description,
                DataType = parameter.Datatype,
                DataLength = parameter.DataLength,
                ParameterMode = parameter.ParameterMode,
                Position = parameter.OrdinalPosition,
                ExternalId = parameter.ExternalId,
                Source = UserTypeEnum.ObjectToType(parameter.Source) ?? UserTypeEnum.UserType.Database,
                CustomFieldsSupport = customFieldsSupport
            };
        }

        /// <summary>
        /// A blank or whitespace DataLength is stored as null instead of empty text. Source is
        /// written back as text through UserTypeEnum.TypeToString, which reverses the mapping used
        /// when the row was read.
        /// </summary>
        private Brivitro.Data.Base.Commands.Parameters.Types.Parameter ConvertRowToItem(ParameterRow row)
        {
            var parameter = new Brivitro.Data.Base.Commands.Parameters.Types.Parameter()
            {
                ParameterId = row.Id,
                ProcedureId = row.ProcedureId,
                ReportId = row.ReportId,
                Name = row.Name,
                Description = row.Description,
                DataType = row.DataType,
                DataLength = string.IsNullOrWhiteSpace(row.DataLength) ? null : row.DataLength,
                OrdinalPosition = row.Position,
                ParameterMode = row.ParameterMode,
                Source = UserTypeEnum.TypeToString(row.Source),
            };
            // Custom fields are copied after the basic properties so that they apply to the object
            // already built.
            CommonDBSupport.SetCustomFields(parameter, row);
            return parameter;
        }

        #endregion helpers
    }
}
