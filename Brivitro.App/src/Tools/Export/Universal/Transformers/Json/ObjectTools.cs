/*
 * Flattens a column tree into one list, using one recursion with two overloads: one for the
 * export's Column parts and one for the repository's IColumn models.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json
{
    internal static class ObjectTools
    {
        /// <summary>
        /// Returns items with their children as linear list
        /// </summary>
        public static IEnumerable<Column> FlattenColumns(this IEnumerable<Column> items)
        {
            // A null sequence gives an empty list, including a null Children at any depth, and
            // this ends the recursion at leaves.
            if (items == null)
            {
                return [];
            }

            // Top-level items come first, then each item's flattened subtree in turn; A(A1(A1a)),
            // B(B1) gives A, B, A1, A1a, B1.
            List<Column> result = new List<Column>(items);

            List<IEnumerable<Column>> childrenCollection = items.Select(x => x.Children).ToList();
            foreach (var children in childrenCollection)
            {
                result.AddRange(FlattenColumns(children));
            }

            return result;
        }

        /// <summary>
        /// Returns items with their children as linear list
        /// </summary>
        public static IEnumerable<DataRepository.Models.IColumn> FlattenColumns(this IEnumerable<DataRepository.Models.IColumn> items)
        {
            if (items == null)
            {
                return [];
            }

            List<DataRepository.Models.IColumn> result = new List<DataRepository.Models.IColumn>(items);

            // Children is cast so that this same overload handles the recursion.
            List<IEnumerable<DataRepository.Models.IColumn>> childrenCollection = items.Select(x => (IEnumerable<DataRepository.Models.IColumn>)x.Children).ToList();
            foreach (var children in childrenCollection)
            {
                result.AddRange(FlattenColumns(children));
            }

            return result;
        }
    }
}
