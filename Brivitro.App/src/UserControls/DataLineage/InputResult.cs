/*
 * Gathers the result of one input search: partial lineages and the objects not found. The
 * single-lineage constructor wraps its lineage in a one-element array and passes it to the list
 * constructor, so both share one path.
 */
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.UserControls.DataLineage;

/// <summary>
/// The input columns found for one parsed column, one partial lineage per output position, with
/// what could not be found.
/// </summary>
public class InputResult
{
    /// <summary>
    /// A null missing object gives a result with both lists empty.
    /// </summary>
    public InputResult(IMissingLineageObject missingObject)
    {
        if (missingObject != null)
        {
            MissingObjects.Add(missingObject);
        }
    }

    public InputResult(PartialLineage inputColumn, IEnumerable<IMissingLineageObject> missingObjects = null)
        : this(inputColumn == null ? null : new[] { inputColumn }, missingObjects)
    {
    }

    public InputResult(IEnumerable<PartialLineage> inputColumns, IEnumerable<IMissingLineageObject> missingObjects = null)
    {
        if (inputColumns != null)
        {
            // Null lineages are dropped, so InputColumns holds no null; missing objects are added
            // as given.
            InputColumns.AddRange(inputColumns.Where(x => x != null));
        }

        if (missingObjects != null)
        {
            MissingObjects.AddRange(missingObjects);
        }
    }

    public List<PartialLineage> InputColumns { get; } = new List<PartialLineage>();

    public List<IMissingLineageObject> MissingObjects { get; } = new List<IMissingLineageObject>();
}
