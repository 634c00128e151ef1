using System;
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain;

namespace Brivitro.App.UserControls.DataLineage;

/// <summary>
/// The inflow objects of one output position; Outflow is the declared column they flow into when
/// the lineage belongs to a declared table. The inflow list is copied, so adding to it never
/// changes the list it was made from.
/// </summary>
public class PartialLineage
{
    private readonly string name;

    public PartialLineage(IEnumerable<IColumnLevelObject> inflowColumnObjects)
    {
        InflowColumnObjects = inflowColumnObjects?.ToList() ?? new List<IColumnLevelObject>();
    }

    public PartialLineage(IEnumerable<IColumnLevelObject> inflowColumnObjects, string name)
        : this(inflowColumnObjects)
    {
        this.name = name;
    }

    public PartialLineage(IEnumerable<IColumnLevelObject> inflowColumnObjects, DeclaredColumnWrapper outflow)
        : this(inflowColumnObjects)
    {
        Outflow = outflow;
    }

    public List<IColumnLevelObject> InflowColumnObjects { get; }

    public DeclaredColumnWrapper Outflow { get; set; }

    /// <summary>
    /// The outflow column's name, else the name given when the lineage was made.
    /// </summary>
    public string Name => Outflow?.Name ?? name;

    public void AddRange(IEnumerable<IColumnLevelObject> inflowColumnObjects)
    {
        if (inflowColumnObjects != null)
        {
            InflowColumnObjects.AddRange(inflowColumnObjects);
        }
    }

    /// <summary>
    /// Whether this lineage feeds the parent column of a star: it does when it bears the parent's
    /// name, or when the star is the only star the parent (a function or an expression) reads, so
    /// every column of the star flows into it.
    /// </summary>
    public bool CheckIfMatchesParent(Column parentColumn, int? myStarColumnIndex, int? getOnlyColumnWithIndex, IList<int> indexesOfStar)
    {
        if (parentColumn == null)
        {
            return true;
        }

        if (!string.IsNullOrEmpty(Name) && string.Equals(Name, parentColumn.Name, StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }

        return !parentColumn.IsResult
               && myStarColumnIndex != null
               && (indexesOfStar == null || indexesOfStar.Count <= 1);
    }

    /// <summary>
    /// Whether this lineage is the one of the declared column the input column names.
    /// </summary>
    public bool CheckOutputColumn(Column inputColumn, InputDbColumnsContext inputContext)
    {
        return inputColumn != null && string.Equals(Name, inputColumn.Name, StringComparison.OrdinalIgnoreCase);
    }
}
