using System.Collections.Generic;
using System.Linq;
using Brivitro.Import.Models;
using Parsers.Domain;

namespace Brivitro.App.UserControls.DataLineage;

/// <summary>
/// What the search for the input columns of one parsed column needs: the output object the
/// lineage ends in, the column searched, the column that reads it (for a star inside a function),
/// the only position of a star's columns to keep (null keeps all) and the object whose script is
/// parsed.
/// </summary>
public record InputDbColumnsContext(
    IObjectLevelObject OriginalRow,
    Column InputColumn,
    Column ParentColumn,
    int? GetOnlyColumnWithIndex,
    bool IncludeOutputInResult,
    ObjectRow ProcessorRow)
{
    /// <summary>
    /// Every input found is merged into one partial lineage instead of one per position.
    /// </summary>
    public bool ConcatColumns { get; init; }

    public int? ObjectId => OriginalRow?.ObjectId;

    public string ObjectName => OriginalRow?.Name;

    /// <summary>
    /// Position of the input column among the parent column's source columns; null when the
    /// parent does not read it.
    /// </summary>
    public int? MyStarColumnIndex
    {
        get
        {
            var sourceColumns = ParentColumn?.Source?.Columns;
            if (sourceColumns == null || InputColumn == null)
            {
                return null;
            }

            var index = sourceColumns.IndexOf(InputColumn);
            return index < 0 ? null : index;
        }
    }

    /// <summary>
    /// Positions of the star columns among the parent column's source columns.
    /// </summary>
    public IList<int> IndexesOfStar
    {
        get
        {
            var sourceColumns = ParentColumn?.Source?.Columns;
            if (sourceColumns == null)
            {
                return new List<int>();
            }

            return sourceColumns.Select((column, index) => (column, index))
                .Where(x => x.column != null && x.column.IsStar)
                .Select(x => x.index)
                .ToList();
        }
    }
}
