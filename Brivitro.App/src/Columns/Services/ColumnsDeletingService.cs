/*
 * Removes a column from the local database, along with its child columns and every row in the
 * listed tables that refers to it. Delete follows ParentId recursively, so the deepest children
 * are handled first. It then bulk-deletes dependents by column id, removes the column itself, and
 * finally clears custom field values and data flow links typed as columns. The list overload
 * repeats the single-column path for each id.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Helpers.Extensions;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.Data.MetadataServer;

namespace Brivitro.App.Columns.Services
{
    public class ColumnsDeletingService
    {
        private readonly IUnitOfWork unitOfWork;

        /// <summary>
        /// Computed once per instance. The glossary, custom field and data flow tables store the
        /// element type as this string, so it limits those deletes to column rows only.
        /// </summary>
        private readonly string stringColumnType = SharedObjectTypeEnum.ObjectType.Column.TypeToString();

        public ColumnsDeletingService(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public void Delete(int columnId)
        {
            // The child ids are materialized with ToList before recursing, so the query finishes
            // before any deletion starts. Each child passes through this whole method,
            // grandchildren included.
            foreach (int childColumnId in unitOfWork.Column.Query().Where(column => column.ParentId == columnId).Select(column => column.ColumnId).ToList())
            {
                Delete(childColumnId);
            }

            // ExecuteDelete sends each statement to the database at once rather than waiting for a
            // save.
            unitOfWork.DataQualityRuleInstances.Query().Where(dqRuleInstances => dqRuleInstances.ColumnId == columnId).ExecuteDelete();
            unitOfWork.ConstraintColumn.Query().Where(constaintColumn => constaintColumn.ColumnId == columnId).ExecuteDelete();
            // Relation links are removed whether the column is on the foreign-key side or the
            // primary-key side.
            unitOfWork.RelationColumns.Query().Where(relationColumn => relationColumn.ColumnFkId == columnId || relationColumn.ColumnPkId == columnId).ExecuteDelete();
            unitOfWork.ErdNodeColumn.Query().Where(erdNodeColumn => erdNodeColumn.ColumnId == columnId).ExecuteDelete();
            unitOfWork.LookupsValuesCount.Query().Where(lookupValuesCount => lookupValuesCount.ColumnId == columnId).ExecuteDelete();
            unitOfWork.GlossaryMappings.Query().Where(glossaryMapping => glossaryMapping.ElementType == stringColumnType && glossaryMapping.ElementId == columnId).ExecuteDelete();
            // manual delete
            unitOfWork.Column.Delete(columnId);

            /// We need to cleanup any values for column custom fields
            var query = unitOfWork.CustomFieldsValues.Query().Where(customFieldValues => customFieldValues.ObjectType == stringColumnType && customFieldValues.ObjectId == columnId);
            query.ExecuteDelete();
            // Deletion of signs in columns dependencies:
            unitOfWork.DataColumnsFlows.Query().Where(
                dataColumnsFlow =>
                (dataColumnsFlow.InflowColumnId == columnId && dataColumnsFlow.InflowColumnType == stringColumnType)
                || (dataColumnsFlow.OutflowColumnId == columnId && dataColumnsFlow.OutflowColumnType == stringColumnType)
                ).ExecuteDelete();
        }

        /// <summary>
        /// Ids are processed in enumeration order, each with its own recursive cleanup.
        /// </summary>
        public void Delete(IEnumerable<int> columnIds)
        {
            foreach (int columnId in columnIds)
            {
                Delete(columnId);
            }
        }
    }
}
