/*
 * Detail row for a lookup suggestion on a column. It gives the rule name, the column, object,
 * database and parent item by name and type, and a TopValues string.
 */
using System;
using Brivitro.Repository.EntityFrameworkModel.Customization;

namespace Brivitro.Repository.EntityFrameworkModel.Models;

public partial class SuggestionsLookupsDetails
{
    public int RowId { get; set; }

    public string RuleName { get; set; }

    /// <summary>
    /// A plain string, with no LookupId or Lookups navigation, so there is no key here to join to a
    /// lookup row.
    /// </summary>
    public string Lookup { get; set; }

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

    public string TopValues { get; set; }

    public DateTime CreationDate { get; set; }

    public string CreatedBy { get; set; }

    public DateTime LastModificationDate { get; set; }

    public string ModifiedBy { get; set; }

    public virtual Columns Column { get; set; }
}
