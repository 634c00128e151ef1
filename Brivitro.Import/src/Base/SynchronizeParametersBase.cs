/*
 * Decides whether a database object is excluded from synchronization. A call first checks the
 * object's type against the types Filter includes for the current Type, and rejects any type not
 * listed. Otherwise it fetches the rules for that object type and lets FiltersHelper judge the
 * name, or the schema and name. Both overloads share two caches, so each list is built on first
 * use and reused afterwards.
 */
using Brivitro.Import.ImportFilter;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Import.Base
{
    public abstract class SynchronizeParametersBase
    {
        public virtual FilterRulesCollection Filter { get; protected set; }
        public virtual SharedDatabaseTypeEnum.DatabaseType? Type { get; protected set; }

        // Add caching for performance
        private readonly ConcurrentDictionary<SharedDatabaseTypeEnum.DatabaseType?, IList<FilterObjectTypeEnum.FilterObjectType>> includedTypesCache = new();
        private readonly ConcurrentDictionary<FilterObjectTypeEnum.FilterObjectType, IList<FilterRule>> filterRulesCache = new();

        public bool IsObjectFilteredOut(string objectName, FilterObjectTypeEnum.FilterObjectType type)
        {
            var typesInFilter = includedTypesCache.GetOrAdd(
                Type, 
                key => Filter.GetIncludedTypes(Type).ToList());

            // Undefined skips the type check and goes straight to the rules; a defined type
            // missing from the included list is filtered out without consulting any rule.
            if (type != FilterObjectTypeEnum.FilterObjectType.Undefined && !typesInFilter.Contains(type))
                return true;

            var filterRules = filterRulesCache.GetOrAdd(
                type, 
                key => Filter.GetRulesByObjectType(type).ToList());

            return FiltersHelper.IsObjectFilteredOut(objectName, filterRules);
        }

        public bool IsObjectFilteredOut(string objectSchema, string objectName, FilterObjectTypeEnum.FilterObjectType type)
        {
            var typesInFilter = includedTypesCache.GetOrAdd(
                Type, 
                key => Filter.GetIncludedTypes(Type).ToList());

            if (type != FilterObjectTypeEnum.FilterObjectType.Undefined && !typesInFilter.Contains(type))
                return true;

            var filterRules = filterRulesCache.GetOrAdd(
                type, 
                key => Filter.GetRulesByObjectType(type).ToList());

            return FiltersHelper.IsObjectFilteredOut(objectSchema, objectName, filterRules);
        }
    }
}
