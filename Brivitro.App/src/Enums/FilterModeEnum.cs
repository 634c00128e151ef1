/*
 * Supplies display labels for the two object-filtering modes, with the first mode's label
 * depending on whether schemas can be filtered. GetFilterModes packages both labels into a
 * dictionary keyed by mode.
 */
using System.Collections.Generic;

namespace Brivitro.App.Enums
{
    public static class FilterModeEnum
    {
        public enum FilterMode
        {
            SelectSchemasAndTypes = 0,
            UseAdvancedFilters = 1
        }
        public static string TypeToStringForDisplay(FilterMode? connectionType, bool canFilterBySchema)
        {
            if (!connectionType.HasValue)
            {
                return null;
            }

            switch (connectionType.GetValueOrDefault())
            {
                case FilterMode.SelectSchemasAndTypes:
                    // When schema filtering is not available, the label drops the mention of
                    // schemas.
                    return canFilterBySchema ? "Select schemas and types" : "Select types";
                case FilterMode.UseAdvancedFilters:
                    return "Use advanced filters";
            }

            return null;
        }

        /// <summary>
        /// Defaults to the schema-capable wording, so callers must pass false for sources without
        /// schemas.
        /// </summary>
        public static Dictionary<FilterMode, string> GetFilterModes(bool canFilterBySchema = true)
        {
            return new Dictionary<FilterMode, string>
            {
                {FilterMode.SelectSchemasAndTypes, TypeToStringForDisplay(FilterMode.SelectSchemasAndTypes, canFilterBySchema)},
                {FilterMode.UseAdvancedFilters, TypeToStringForDisplay(FilterMode.UseAdvancedFilters, canFilterBySchema)}
            };
        }
    }
}
