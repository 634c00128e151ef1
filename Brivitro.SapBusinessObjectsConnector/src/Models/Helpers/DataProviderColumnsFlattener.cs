/*
 * Turns a data provider's expressions, linked to their parents through AssociatedDimensionId, into
 * a depth-first list of columns. Flatten groups the expressions by parent id. ProcessItems starts
 * from the null-key group, adds each expression before its children, and builds dot-joined name
 * paths, levels from 1 and positions numbered within each sibling group.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.SapBusinessObjectsConnector.Models.DataProviders;
using Brivitro.SapBusinessObjectsConnector.Models.Documents;

namespace Brivitro.SapBusinessObjectsConnector.Models.Helpers;

public static class DataProviderColumnsFlattener
{
    public static List<DataProviderColumn> Flatten(DocumentSummary documentSummary, DataProvider? dataProvider)
    {
        var flattenedList = new List<DataProviderColumn>() { };
        if (dataProvider?.Dictionary?.Expressions != null)
        {
            var lookup = dataProvider?.Dictionary?.Expressions?.ToLookup(i => i.AssociatedDimensionId);
            // The table id is "DOC" + document id + "." + provider id, so document 12 with
            // provider DP1 gives DOC12.DP1. Roots start at level 1 and position 1, with an empty
            // path.
            ProcessItems(null, lookup, flattenedList, string.Empty, 1, 1, "DOC" + documentSummary.Id + "." + dataProvider?.Id);
        }
        return flattenedList;
    }

    private static void ProcessItems(string? parentId, ILookup<string, DataProviderExpression> lookup, List<DataProviderColumn> result, string path, int level, int position, string tableExternalId)
    {
        // Siblings are ordered by Id. A parent with no children yields an empty group, which ends
        // the recursion.
        foreach (var item in lookup[parentId].OrderBy(i => i.Id))
        {
            var newItem = new DataProviderColumn(item, tableExternalId, path, level, position++);
            result.Add(newItem);
            string newPath;
            if (string.IsNullOrEmpty(path))
                newPath = item.Name;
            else
                newPath = path + "." + item.Name;
            ProcessItems(item.Id, lookup, result, newPath, level + 1, 1, tableExternalId); 
        }
    }
}
