/*
 * Reads change history and the current title and description of objects through a unit of work.
 * History rows are copied into HistoryModel objects, and a single entry's HTML text can be fetched
 * by id. Column, table or report objects are loaded with their title and description. Null is
 * returned when history saving is off, the id is missing or negative, or, for objects, the type
 * does not support history. Like the inserter, the constructor hands the select kill-switch
 * configuration to HistoryGeneralHelper.
 */
using System.Collections.Generic;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Extensions;
using Brivitro.App.History.Helpers;
using Brivitro.DataProcessing.Classes;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.History;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.App.History.Services
{
    public class HistoryService : IHistoryService
    {
        private readonly IUnitOfWork unitOfWork;

        public HistoryService(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
            // This runs unconditionally, so the constructor needs a non-null unit of work.
            SetSelectKillerSwitchMode();
        }

        public void SetSelectKillerSwitchMode()
        {
            HistoryGeneralHelper.SetSelectKillerSwitchMode(GetSelectKillerSwitchMode());
        }

        public Brivitro.Repository.EntityFrameworkModel.Models.Configuration GetSelectKillerSwitchMode()
        {

            return unitOfWork.Configuration.GetConfigurationByKey(ConfigurationKey.TypeToString(ConfigurationKey.ConfigurationKeyEnum.SelectKillerSwitchMode));
        }

        public string SelectHtmlTextForHistoryRichEditControlByChangesHistoryId(int? changesHistoryId)
        {
            // A null id returns null without querying the repository.
            if (changesHistoryId == null)
            {
                return null;
            }

            return unitOfWork.ChangesHistory.SelectHtmlTextByChangesHistoryId(changesHistoryId.Value);
        }

        public List<HistoryModel> SelectHistoryRows(int objectId, string columnName, string tableName)
        {
            var result = new List<HistoryModel>();

            // The repository filters by object id, column name and table name.
            var changesHistoryList = unitOfWork.ChangesHistory.SelectChangedHistoryModels(objectId, columnName, tableName);
            foreach (var it in changesHistoryList)
            {
                var historyModel = new HistoryModel
                {
                    ChangesHistoryId = it.ChangesHistoryId,
                    DatabaseId = it.DatabaseId,
                    Table = it.Table,
                    Column = it.Column,
                    RowId = it.RowId,
                    Value = it.Value,
                    ValuePlain = it.ValuePlain,
                    UserId = it.UserId,
                    Product = it.Product,
                    ClientVersion = it.ClientVersion,
                    Datetime = it.Datetime,
                    CreatedBy = it.CreatedBy
                };
                // SetFlag runs on every model before it is added, so each returned model has had
                // it applied.
                historyModel.SetFlag();
                result.Add(historyModel);
            }

            return result;
        }

        public ObjectWithTitleAndDescription SelectColumnTitleAndDescription(int objectId)
        {
            // Negative ids give null, while zero passes through to the repository.
            if (!HistoryProperties.SavingEnabled || objectId < 0)
            {
                return null;
            }
            
            return unitOfWork.Column.GetColumnObjectWithTitleAndDescription(objectId);
        }


        public ObjectWithTitleAndHtmlDescriptionHistory SelectObjectTitleAndHTMLDescription(int? objectId, SharedObjectTypeEnum.ObjectType? objectType)
        {

            if (!HistoryProperties.SavingEnabled || objectId == null || objectId < 0 || objectType.TypeDoesNotSupportHistory())
            {
                return null;
            }

            // Report-like types are read from the Report repository, and every other supported
            // type from the Table repository.
            var objectTitle = objectType.IsReportLikeObject() ? 
                unitOfWork.Report.GetReportObjectWithTitleAndHtmlDescription(objectId.Value) : 
                unitOfWork.Table.GetTableObjectWithTitleAndHtmlDescription(objectId.Value);

            if (objectTitle == null)
            {
                return null;
            }

            // The returned object is changed in place: its Description becomes the result of
            // GetHtmlText, built from the plain text and the stored HTML.
            objectTitle.Description = PrepareValue.GetHtmlText(objectTitle.DescriptionPlain, objectTitle.Description);
            return objectTitle;
        }

    }
}
