/*
 * Declares history reads: HTML for one history entry, rows filtered by object id, column and table
 * names, and title and description pairs for columns and objects.
 */
using Brivitro.App.Tools;
using Brivitro.Model.Data.History;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Brivitro.App.History.Services;

/// <summary>
/// Reads change history.
/// </summary>
public interface IHistoryService
{
    /// <summary>
    /// A null id is allowed.
    /// </summary>
    string SelectHtmlTextForHistoryRichEditControlByChangesHistoryId(int? changesHistoryId);
    List<HistoryModel> SelectHistoryRows(int objectId, string columnName, string tableName);
    ObjectWithTitleAndDescription SelectColumnTitleAndDescription(int objectId);
    ObjectWithTitleAndHtmlDescriptionHistory SelectObjectTitleAndHTMLDescription(int? objectId,
        SharedObjectTypeEnum.ObjectType? objectType);

    /// <summary>
    /// IHistoryInserterService declares a call of the same name; each interface exposes it
    /// separately.
    /// </summary>
    void SetSelectKillerSwitchMode();
}
