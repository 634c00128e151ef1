/*
 * Keeps counts per object type and schema in a list and answers totals from it. Adding to an
 * existing type and schema pair increments that counter rather than adding a second entry, so
 * repeated adds for a pair accumulate in one entry. Lookups scan the list linearly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Shared.Enums;

namespace Brivitro.Import.Tools
{
    public class ObjectsCounter
    {
        public List<ObjectCounter> ObjectCounters { get; }
        public ObjectsCounter()
        {
            ObjectCounters = new List<ObjectCounter>();
        }

        public void AddObjectCounter(string objectType, string schemaName, int countToAdd)
        {
            var existingCounter = ObjectCounters.FirstOrDefault(x => x.ObjectType == objectType && x.SchemaName == schemaName);
            if (existingCounter == null)
                ObjectCounters.Add(new ObjectCounter(objectType, schemaName, countToAdd));
            else
                existingCounter.Count += countToAdd;
        }

        public void AddObjectCounter(string objectType, int countToAdd)
        {
            // Counts without a schema are filed under a fixed pseudo-schema name, so they also
            // show up in GetAllSchemaNames and schema totals.
            AddObjectCounter(objectType, "Server level types", countToAdd);
        }

        public int CountMaxForConnecting()
        {
            // An empty list yields 1 rather than 0; otherwise the largest single counter wins,
            // e.g. counts 3 and 7 give 7.
            if (ObjectCounters == null || ObjectCounters.Count == 0)
                return 1;
            else
                return ObjectCounters.Max(x => x.Count);
        }

        public int GetAllSchemaObjectsCount(string schemaName)
        {
            IEnumerable<ObjectCounter> schemaCounters =
                ObjectCounters.Where(x => x.SchemaName == schemaName);
            if (schemaCounters == null || !schemaCounters.Any())
                return 0;
            return schemaCounters.Sum(x => x.Count);
        }

        public List<string> GetAllSchemaNames()
        {
            return ObjectCounters.Select(x => x.SchemaName).Distinct().ToList();
        }

        public int? GetSchemaObjectTypeCount(string schemaName, FilterObjectTypeEnum.FilterObjectType? filterObjectType)
        {
            if (filterObjectType == null)
                return null;
            // First tries the counter whose type text matches the filter enum's name, ignoring
            // case. If none matches, it tries each concrete object type mapped to the filter and
            // takes the first match.
            var schemaObjectCounter = ObjectCounters.FirstOrDefault(x => x.SchemaName == schemaName
                    && x.ObjectType.Equals(filterObjectType.ToString(),
                        StringComparison.InvariantCultureIgnoreCase));
            if (schemaObjectCounter == null)
            {
                var filterObjectTypes = FilterObjectTypeEnum.GetObjectTypesForFilterType(filterObjectType.Value);
                foreach (var type in filterObjectTypes)
                {
                    schemaObjectCounter = ObjectCounters.FirstOrDefault(x => x.SchemaName == schemaName
                        && x.ObjectType.Equals(SharedObjectTypeEnum.TypeToString(type),
                            StringComparison.InvariantCultureIgnoreCase));
                    if (schemaObjectCounter != null)
                        break;
                }
            }

            // A schema with no matching counter gives 0, while a null filter type gives null.
            return schemaObjectCounter == null ? 0 : schemaObjectCounter.Count;
        }
    }
}
