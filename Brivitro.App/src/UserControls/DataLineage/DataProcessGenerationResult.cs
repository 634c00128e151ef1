/*
 * Carries the result of generating a data process, namely the produced row plus every lineage
 * object that could not be resolved.
 */
using Brivitro.App.Classes.Synchronize.DataLineage;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.UserControls.DataLineage;

public class DataProcessGenerationResult
{
    public DataProcessGenerationResult(List<IMissingLineageObject> missingObjects)
    {
        // A null list becomes empty, so MissingObjects is never null; HasMissingObjects is
        // computed once here and does not track later additions.
        MissingObjects = missingObjects ?? [];
        HasMissingObjects = MissingObjects.Any();
    }

    public DataProcessRow DataProcess { get; set; }
    public bool HasMissingObjects { get; }
    public List<IMissingLineageObject> MissingObjects { get; }
}
