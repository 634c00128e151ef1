/*
 * Builds a flat, depth-first list of report columns from elements linked by Element.ParentId. The
 * public Flatten groups elements by parent id, and the private Flatten starts at the null-parent
 * group. For each element it adds a column, then columns for the element's table axes and chart
 * axes and for their formulas, then recurses into the element's children. Paths are dot-joined
 * names, levels start at 1, and positions count from 1 within each group.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.SapBusinessObjectsConnector.Models.Reports;

namespace Brivitro.SapBusinessObjectsConnector.Models.Helpers;

public static class ReportColumnsFlattener
{
    public static List<ReportColumn> Flatten(List<ElementWithSpecification> elements, string tableExternalId)
    {
        // A null list gives an empty result instead of throwing.
        if(elements == null)
            return new List<ReportColumn>();
        
        var flattenedList = new List<ReportColumn>() { };
        // An element wrapper with a null Element also lands under the null key, so it reaches the
        // root group but is skipped by the null check.
        Flatten(elements.ToLookup(e => e.Element?.ParentId), null, flattenedList, 1, string.Empty, tableExternalId);
        return flattenedList;
    }

    private static void Flatten(ILookup<int?, ElementWithSpecification> lookup, int? parentId, 
        List<ReportColumn> flattenedList, int level, string path, string tableExternalId)
    {
        int currentPosition = 1;
        foreach (var item in lookup[parentId])
        {
            // A skipped element takes no position, and its children are never visited, because
            // recursion happens only further down in this loop.
            if (item.Element == null || item.Specification == null)
                continue;
            // The position is taken before the name check, so an element dropped for a blank name
            // still uses a number. If the second of three siblings is blank, the others get
            // positions 1 and 3.
            int newPosition = currentPosition++;
            
            var firstColumn = new ReportColumn(item.Element, item.Specification, parentId, path, 
                newPosition, level, tableExternalId);
            if(string.IsNullOrWhiteSpace(firstColumn.Name))
                continue;
            
            flattenedList.Add(firstColumn);

            // Path "A" with name "B" gives "A.B"; at the root the path is just the name.
            var newPath = string.IsNullOrWhiteSpace(path) ? firstColumn.Name : path + "." + firstColumn.Name;
            
            // There can be some additional columns inside axes and chart axes
            var childPosition = 1;
            // childPosition is shared by table and chart axes, so chart axes continue the
            // numbering: with two table axes at 1 and 2, the first chart axis gets 3.
            var content = item.Specification.Content;
            if (content != null)
            {
                if (content.Axes?.Axis != null)
                {
                    foreach (var axe in content.Axes.Axis)
                    {
                        // Only axes with at least one formula produce a column. The axis position
                        // is incremented before the name check, so an unnamed axis still uses a
                        // number.
                        if (axe.Expressions?.Formula?.Any() == true)
                        {
                            int childLevel = level + 1;
                            var secondColumn = new ReportColumn(axe, firstColumn.ExternalId, newPath, childPosition++, childLevel, tableExternalId);
                            if(string.IsNullOrEmpty(secondColumn.Name))
                                continue;
                            flattenedList.Add(secondColumn);
                            int z = 1;
                            foreach (var formula in axe.Expressions.Formula)
                            {
                                // Formula columns sit one level below their axis, under the path
                                // axis path + "." + axis name. They are numbered by z from 1 per
                                // axis, and an unnamed formula still consumes a z value.
                                var thirdColumn = new ReportColumn(formula, secondColumn.ExternalId, secondColumn.Path + "." + secondColumn.Name, z++, childLevel + 1, tableExternalId);
                                if(string.IsNullOrEmpty(thirdColumn.Name))
                                    continue;
                                flattenedList.Add(thirdColumn);
                            }
                        }
                    }
                }
                if (content.Chart?.Axes?.Axis != null)
                {
                    foreach (var axe in content.Chart.Axes.Axis)
                    {
                        // Null chart axis entries are skipped.
                        if(axe == null)
                            continue;
                        
                        if (axe.Expressions?.Formula?.Any() == true)
                        {
                            int childLevel = level + 1;
                            var secondColumn = new ReportColumn(axe, firstColumn.ExternalId, newPath, childPosition++, childLevel, tableExternalId);
                            if(string.IsNullOrEmpty(secondColumn.Name))
                                continue;
                            flattenedList.Add(secondColumn);
                            int z = 1;
                            foreach (var formula in axe.Expressions.Formula)
                            {
                                var thirdColumn = new ReportColumn(formula, secondColumn.ExternalId, secondColumn.Path + "." + secondColumn.Name, z++, childLevel + 1, tableExternalId);
                                if(string.IsNullOrEmpty(thirdColumn.Name))
                                    continue;
                                flattenedList.Add(thirdColumn);
                            }
                        }
                    }
                }
            }
            // Child elements recurse with this element's Id as the parent key, one level deeper,
            // numbering from 1 again. Axis columns sit at that same level but are not parents of
            // these children.
            Flatten(lookup, item.Element.Id, flattenedList, level + 1, newPath, tableExternalId);
        }
    }
}
