/*
 * Declares the write operations on table columns. Most come in pairs: a single-Column form and a
 * Column[] form for the same kind of change, such as manual inserts, full updates, sort-only
 * updates or title and description. Deletes take plain int ids in bulk and an ObjectId for the
 * single server delete. Every member ends with an optional DbTransaction defaulting to null.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;

using System.ComponentModel;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.Tables
{
    public interface IColumnsCommands
    {
        void InsertManualColumn(Column item, DbTransaction transaction = null);
        void InsertManualColumns(Column[] items, DbTransaction transaction = null);
        void UpdateColumn(Column item, DbTransaction transaction = null);
        void UpdateColumns(Column[] items, DbTransaction transaction = null);
        void UpdateColumnExternalId(int tableId, string name, string externalId, DbTransaction transaction = null);
        /// <summary>
        /// Besides the items, it accepts three optional extras, each defaulting to null. One is a
        /// callback that receives a model together with a DbTransaction. Another receives only the
        /// model. The last is a BackgroundWorker. A caller may pass just the items.
        /// </summary>
        void UpdateCustomFields(ClassificatorUpdateModel[] items, System.Action<ClassificatorUpdateModel, DbTransaction> addtionalSaveAction = null, System.Action<ClassificatorUpdateModel> afterSavingAction = null, DbTransaction transaction = null, BackgroundWorker worker = null);
        void UpdateCustomField(ClassificatorUpdateModel item, DbTransaction transaction = null);
        void UpdateColumnTitleAndDescription(Column item, DbTransaction transaction = null);
        void UpdateColumnsTitleAndDescription(Column[] items, DbTransaction transaction = null);
        void UpdateColumnSort(Column item, DbTransaction transaction = null);
        void UpdateColumnsSort(Column[] item, DbTransaction transaction = null);
        void UpdateColumnWithoutSort(Column item, DbTransaction transaction = null);
        void UpdateColumnsWithoutSort(Column[] items, DbTransaction transaction = null);
        void UpdateManualColumns(Column[] items, DbTransaction transaction = null);
        void UpdateManualColumn(Column item, DbTransaction transaction = null);
        /// <summary>
        /// The bulk deletes take raw int ids, while the single server delete below takes an
        /// ObjectId, so callers convert between the two shapes.
        /// </summary>
        void DeleteColumnsServer(int[] ids, DbTransaction transaction = null);
        void DeleteColumns(int[] ids, DbTransaction transaction = null);
        void DeleteColumnServer(ObjectId columnId, DbTransaction transaction = null);
        /// <summary>
        /// These two take only a database id rather than columns, so their scope is a whole
        /// database.
        /// </summary>
        void UpdateColumnsConstraintsPrimaryKeys(int databaseId, DbTransaction transaction = null);
        void UpdateColumnsConstraintsSetNotPrimaryKeys(int databaseId, DbTransaction transaction = null);
        void UpdateColumnFromManualImport(Column item, DbTransaction transaction = null);
        /// <summary>
        /// additionalAction receives each Column with the DbTransaction. It defaults to null.
        /// </summary>
        void UpdateColumnsFromManualImport(Column[] items, DbTransaction transaction = null, System.Action<Column, DbTransaction> additionalAction = null);
        void DeleteColumnsDataLinks(int[] columnIds, DbTransaction transaction = null);
        void UpdateColumnsWithDataLinks(ColumnWithDataLinks[] items, DbTransaction transaction = null);
    }
}
