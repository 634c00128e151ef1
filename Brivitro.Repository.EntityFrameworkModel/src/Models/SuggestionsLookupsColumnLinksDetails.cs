/*
 * Flat detail row behind a lookup-to-column link suggestion. It gives the rule name, the lookup
 * and the column by id, name and title, the owning object, database and parent item, and a
 * TopValues string. It also navigates to both the column and the lookup.
 */
using System;
using Brivitro.Repository.EntityFrameworkModel.Customization;

namespace Brivitro.Repository.EntityFrameworkModel.Models;

public partial class SuggestionsLookupsColumnLinksDetails
{
    public int RowId { get; set; }

    public string RuleName { get; set; }

    public int LookupId { get; set; }

    public string LookupName { get; set; }

    public string LookupTitle { get; set; }

    public int ColumnId { get; set; }

    public string ColumnName { get; set; }

    public string ColumnTitle { get; set; }

    public string ItemType { get; set; }

    public string Datatype { get; set; }

    public string ObjectType { get; set; }

    public string ObjectName { get; set; }

    public int DatabaseId { get; set; }

    public string DatabaseTitle { get; set; }

    public string DatabaseClass { get; set; }

    public string DatabaseType { get; set; }

    public string ParentItem { get; set; }

    public string ParentItemType { get; set; }

    /// <summary>
    /// Stored as a single string rather than a collection.
    /// </summary>
    public string TopValues { get; set; }

    public DateTime CreationDate { get; set; }

    public string CreatedBy { get; set; }

    public DateTime LastModificationDate { get; set; }

    public string ModifiedBy { get; set; }

    public virtual Columns Column { get; set; }

    public virtual Lookups Lookup { get; set; }
}
