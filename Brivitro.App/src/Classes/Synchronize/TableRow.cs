using System.Collections.Generic;
using Brivitro.Model.Data.Common.Interfaces;

namespace Brivitro.App.Classes.Synchronize;

/// <summary>
/// Row of a documented table, view or structure, as the table panels edit it and
/// ITableDB.Update(TableRow) saves it. It is also saved to history through the interface members
/// at the bottom.
/// </summary>
public class TableRow : BasicRow, IHistorySaveable
{
    public string ExternalId { get; set; }

    public int DatabaseId { get; set; }

    public string Schema { get; set; }

    public string Location { get; set; }

    public string DescriptionPlain { get; set; }

    public int? LinkedSourceId { get; set; }

    public IEnumerable<IDomainsAreasLinkSelectable> UpdatedLinkedDomainsAndAreas { get; set; }

    int IHistorySaveable.Id => Id;
    string IHistorySaveable.Description => Description;
}
