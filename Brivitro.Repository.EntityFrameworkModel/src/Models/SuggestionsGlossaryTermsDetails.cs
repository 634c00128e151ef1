/*
 * Flat detail row for a glossary term suggestion. It carries the rule name and term text with the
 * column, object, database and parent item it concerns, as names, titles and types that are ready
 * to show without joins.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models;

public partial class SuggestionsGlossaryTermsDetails
{
    public int RowId { get; set; }

    public string RuleName { get; set; }

    public string Term { get; set; }

    /// <summary>
    /// Unlike the lookup detail rows, ColumnId is nullable here, so a term suggestion can carry no
    /// column and then Column has no row to load.
    /// </summary>
    public int? ColumnId { get; set; }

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

    public DateTime CreationDate { get; set; }

    public string CreatedBy { get; set; }

    public DateTime LastModificationDate { get; set; }

    public string ModifiedBy { get; set; }

    public virtual Columns Column { get; set; }
}
