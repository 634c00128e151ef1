/*
 * Writes rows to the change-history store through a unit of work in three ways: it builds one row
 * per requested title or description, copies prepared HistoryModel items, or moves staged
 * temporary history rows. Each row records the database, table, column, row id, value and the
 * current login's user name. Every path that reaches an insert finishes with unitOfWork.Save, so
 * rows are committed per call, or per chunk for staged rows. The constructor also hands the select
 * kill-switch configuration row to HistoryGeneralHelper.
 */
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.History.Helpers;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.History;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.History.Services
{
    public class HistoryInserterService : IHistoryInserterService
    {
        private readonly IUnitOfWork unitOfWork;

        public HistoryInserterService(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
            // The kill-switch lookup only runs when a unit of work is supplied, but the insert
            // methods use unitOfWork without a null check, so they need a non-null one.
            if (this.unitOfWork != null)
            {
                SetSelectKillerSwitchMode();
            }
        }

        public void SetSelectKillerSwitchMode()
        {
            // Reads the configuration row and passes it to the static helper, so the mode is set
            // outside this instance rather than kept in a field.
            HistoryGeneralHelper.SetSelectKillerSwitchMode(GetSelectKillerSwitchMode());
        }

        public Brivitro.Repository.EntityFrameworkModel.Models.Configuration GetSelectKillerSwitchMode()
        {
            // The configuration is looked up by the string form of the enum key.
            return unitOfWork.Configuration.GetConfigurationByKey(ConfigurationKey.TypeToString(ConfigurationKey.ConfigurationKeyEnum.SelectKillerSwitchMode));
        }

        public void InsertHistoryRow(int? databaseId, int? objectId, string title, string description, string descriptionPlain, string objectTable, bool saveTitle, bool saveDescription, SharedObjectTypeEnum.ObjectType? type)
        {
            // The helper decides from the ids, the type and whether either column was requested;
            // when it rejects the call, nothing is inserted and Save is not called.
            if (HistoryGeneralHelper.CheckIfHistoryCannotBeSaved(databaseId, objectId, saveTitle || saveDescription, type))
            {
                return;
            }

            ChangesHistory changes;
            int? currentLicenseId = StaticData.CurrentLicenseId;

            // Each requested column becomes its own row. Title rows leave ValuePlain null, while
            // description rows carry the plain-text form as well. objectId.Value throws
            // InvalidOperationException if objectId is null at this point.
            if (saveTitle)
            {
                changes = new ChangesHistory
                {
                    DatabaseId = databaseId,
                    Table = objectTable,
                    Column = "title",
                    RowId = objectId.Value,
                    Value = title,
                    ValuePlain = null,
                    UserId = currentLicenseId,
                    Product = "DESKTOP",
                    ClientVersion = StaticData.ProductVersion,
                    CreatedBy = LoginStrategy.GetUserName()
                };

                unitOfWork.ChangesHistory.Insert(changes);
            }

            if (saveDescription)
            {
                changes = new ChangesHistory
                {
                    DatabaseId = databaseId,
                    Table = objectTable,
                    Column = "description",
                    RowId = objectId.Value,
                    Value = description,
                    ValuePlain = descriptionPlain,
                    UserId = currentLicenseId,
                    Product = "DESKTOP",
                    ClientVersion = StaticData.ProductVersion,
                    CreatedBy = LoginStrategy.GetUserName()
                };

                unitOfWork.ChangesHistory.Insert(changes);
            }

            // One Save commits the title row and the description row together.
            unitOfWork.Save();
        }

        public void InsertHistoryRow(int containerId, string title, SharedObjectTypeEnum.ObjectType objectType)
        {
            // Linkable containers get a null DatabaseId, and other containers use the container id
            // as both database and row id. For example, a non-linkable container 7 gives
            // DatabaseId 7 and RowId 7, with only the title saved.
            InsertHistoryRow(!SharedObjectTypeEnum.IsLinkableContainer(objectType) ? containerId : (int?)null, containerId, title, null, null, HistoryGeneralHelper.GetObjectTableInRepositoryByObjectType(objectType), true, false, objectType);
        }

        public void InsertHistoryRow(int documentationId, int objectId, string title, string descriptionHtml, string descriptionPlain, SharedObjectTypeEnum.ObjectType objectType)
        {
            // A column is saved only when its value is non-empty. For example, an empty title with
            // description "<p>x</p>" inserts only the description row. descriptionPlain is not
            // checked.
            InsertHistoryRow(documentationId, objectId, title, descriptionHtml, descriptionPlain, HistoryGeneralHelper.GetObjectTableInRepositoryByObjectType(objectType), !string.IsNullOrEmpty(title), !string.IsNullOrEmpty(descriptionHtml), objectType);
        }

        /// <summary>
        /// Copies every field from each model except CreatedBy, which is replaced by the current
        /// login. This path is not gated by HistoryProperties.SavingEnabled, and an empty array
        /// still reaches Save.
        /// </summary>
        public void InsertHistoryModels(HistoryModel[] historyModels)
        {            
            foreach (HistoryModel historyModel in historyModels)
            {
                var changes = new ChangesHistory
                {
                    DatabaseId = historyModel.DatabaseId,
                    Table = historyModel.Table,
                    Column = historyModel.Column,
                    RowId = historyModel.RowId,
                    Value = historyModel.Value,
                    ValuePlain = historyModel.ValuePlain,
                    UserId = historyModel.UserId,
                    Product = historyModel.Product,
                    ClientVersion = historyModel.ClientVersion,
                    CreatedBy = LoginStrategy.GetUserName(),
                };

                unitOfWork.ChangesHistory.Insert(changes);
            }

            unitOfWork.Save();
        }

        public void InsertCustomFieldsToHistory(IEnumerable<HistoryModel> items)
        {
            // When saving is disabled or there are no items, it returns before any insert or Save.
            if (!HistoryProperties.SavingEnabled || items.IsNullOrEmpty())
            {
                return;
            }

            foreach (var it in items)
            {
                var changes = new ChangesHistory
                {
                    DatabaseId = it.DatabaseId,
                    Table = it.Table,
                    Column = it.Column,
                    RowId = it.RowId,
                    Value = it.Value,
                    ValuePlain = it.ValuePlain,
                    UserId = it.UserId,
                    Product = it.Product,
                    ClientVersion = it.ClientVersion,
                    CreatedBy = LoginStrategy.GetUserName()
                };

                unitOfWork.ChangesHistory.Insert(changes);
            }
            unitOfWork.Save();
        }


        public void InsertTmpToChangesHistory(int databaseId, int updateId)
        {
            // Loads the staged rows for this database and update pair, which are then copied into
            // the main history table.
            List<ChangesHistory> tmpHistories = unitOfWork.TmpChangesHistory.SelectTmpChangesHistory(databaseId, updateId);
            if (tmpHistories.IsListNullOrEmpty())
            {
                return;
            }

            foreach (ChangesHistory changesHistory in tmpHistories)
            {
                // The staged CreatedBy values are overwritten with the current login before
                // insertion.
                changesHistory.CreatedBy = LoginStrategy.GetUserName();
            }

            int maxRecordsInOneTransaction = 1000;
            // Each chunk is inserted and saved before the next one, so 2500 staged rows give three
            // saves of 1000, 1000 and 500 rows.
            foreach (ChangesHistory[] chunk in tmpHistories.Chunk(maxRecordsInOneTransaction))
            {
                unitOfWork.ChangesHistory.InsertRange(chunk);
                unitOfWork.Save();
            }
        }
    }
}
