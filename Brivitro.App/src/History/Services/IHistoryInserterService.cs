/*
 * Contract for writing change history: single rows in three parameter shapes, batches of history
 * models and custom fields, a step taking a database and update id, and a switch mode setter.
 */
using Brivitro.Model.Data.History;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.App.History.Services
{
    public interface IHistoryInserterService
    {
        void SetSelectKillerSwitchMode();
        void InsertHistoryRow(int containerId, string title, SharedObjectTypeEnum.ObjectType objectType);
        void InsertHistoryRow(int documentationId, int objectId, string title, string descriptionHtml,
            string descriptionPlain, SharedObjectTypeEnum.ObjectType objectType);
        /// <summary>
        /// The widest overload: nullable ids and object type, an object table name, and flags
        /// choosing whether title and description are saved.
        /// </summary>
        void InsertHistoryRow(int? databaseId, int? objectId, string title, string description,
            string descriptionPlain, string objectTable, bool saveTitle, bool saveDescription, SharedObjectTypeEnum.ObjectType? objectType);

        void InsertHistoryModels(HistoryModel[] historyModels);

        void InsertTmpToChangesHistory(int databaseId, int updateId);

        void InsertCustomFieldsToHistory(IEnumerable<HistoryModel> items);
    }
}
