/*
 * Gathers lineage generation outcomes per ObjectRow in a ConcurrentBag, which allows concurrent
 * adds. It looks up or creates the entry for a row, attaches exceptions to it, and can flatten all
 * produced processes.
 */
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.Import.Models;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.UserControls.DataLineage;

public class DataFlowGenerationResult
{
    /// <summary>
    /// True as soon as any single entry reports missing objects; an empty bag gives false.
    /// </summary>
    public bool HasMissingObjects => Results.Any(x => x.HasMissingObjects);
    public ConcurrentBag<ObjectDataFlowGenerationResult> Results { get; } = new();
            
    public void AddException(Exception ex, ObjectRow objectRow)
    {
        var result = GetResultItemForObjectRow(objectRow);
        result.Exceptions.Add(ex);
    }

    public ObjectDataFlowGenerationResult GetResultItemForObjectRow(ObjectRow objectRow)
    {
        // Matching uses the == operator on ObjectRow, so a null objectRow, as passed for script
        // runs, always finds or creates the same null-keyed entry.
        var result = Results.FirstOrDefault(x => x.ObjectRow == objectRow);
        if (result == null)
        {
            result = new ObjectDataFlowGenerationResult
            {
                ObjectRow = objectRow
            };
            Results.Add(result);
        }
        return result;
    }

    public List<DataProcessRow> GetAllProcesses()
    {
        // Flattens the process rows of every entry into a new list; ConcurrentBag gives no
        // ordering guarantee, so the list order is not the insertion order.
        return Results.SelectMany(x => x.DataProcessRows).ToList();
            
    }
}
