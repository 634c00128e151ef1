using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Data.Purview.PurviewImportModels
{
    public static class ObjectImportStructureExtensions
    {
        /// <summary>
        /// Adds the assets whose guid is not in the bag yet (guids compared without regard to
        /// case); an asset listed twice in the items is added once. A null sequence adds nothing.
        /// </summary>
        public static void AddRangeWithoutDuplicates(this ConcurrentBag<ObjectImportStructure> bag, IEnumerable<ObjectImportStructure> items)
        {
            if (items == null)
            {
                return;
            }

            var known = new HashSet<string>(bag.Select(x => x?.Guid), StringComparer.OrdinalIgnoreCase);
            foreach (var item in items)
            {
                if (item != null && known.Add(item.Guid))
                {
                    bag.Add(item);
                }
            }
        }
    }
}
