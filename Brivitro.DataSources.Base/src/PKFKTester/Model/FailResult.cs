/*
 * Collects failure tables keyed by fail type, merging tables that share a type so that each type
 * appears once when enumerated. Enumeration yields the stored FailItem objects in no guaranteed
 * order. PKFKColumns is a separate list that this class only creates.
 */
using System.Collections;
using System.Collections.Generic;
using Brivitro.DataSources.Base.Models;

namespace Brivitro.DataSources.Base.PKFKTester.Model
{
    public class FailResult : IEnumerable<FailItem>
    {
        readonly Dictionary<string, FailItem> items;
        public List<PKFKColumn> PKFKColumns { get; }

        public FailResult()
        {
            items = new Dictionary<string, FailItem>();
            PKFKColumns = new List<PKFKColumn>();
        }

        /// <summary>
        /// Merges another result in: a null argument is ignored, an existing type gets the incoming
        /// rows merged into its table, and a new type stores the incoming item itself, so later
        /// merges change that shared object; PKFKColumns is not copied.
        /// </summary>
        public void Add(FailResult failResult)
        {
            if (failResult == null)
                return;

            foreach (var item in failResult.items)
            {
                if (items.TryGetValue(item.Key, out FailItem failItem))
                {
                    // DataTable.Merge adds the rows and, where the tables define a primary key,
                    // combines rows with matching keys.
                    failItem.Table.Merge(item.Value.Table);
                }
                else
                {
                    items[item.Key] = item.Value;
                }
            }
        }

        /// <summary>
        /// This overload has no null check, so a null item or a null FailType throws.
        /// </summary>
        public void Add(FailItem addedFailItem)
        {
            if (items.TryGetValue(addedFailItem.FailType, out FailItem failItem))
            {
                failItem.Table.Merge(addedFailItem.Table);
            }
            else
            {
                items[addedFailItem.FailType] = addedFailItem;
            }
        }


        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.Values.GetEnumerator();
        }

        IEnumerator<FailItem> IEnumerable<FailItem>.GetEnumerator()
        {
            return items.Values.GetEnumerator();
        }
    }

}
