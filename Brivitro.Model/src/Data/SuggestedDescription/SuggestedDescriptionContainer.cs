using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Model.Data.Common.Objects;

namespace Brivitro.Model.Data.SuggestedDescription
{
    /// <summary>
    /// The distinct descriptions suggested for one name in one field (description or a custom field).
    /// </summary>
    public class SuggestedDescriptionContainer
    {
        public string Name { get; set; }
        public string FieldName { get; set; }
        public List<string> Descriptions { get; set; } = new List<string>();

        /// <summary>
        /// Groups the rows read for a field by name (names compared case-insensitively); empty texts
        /// are skipped and each text is kept once per name.
        /// </summary>
        public static List<SuggestedDescriptionContainer> Create(string fieldName, IEnumerable<SuggestedDescriptionObject> objects)
        {
            if (objects == null)
            {
                return new List<SuggestedDescriptionContainer>();
            }

            return objects
                .Where(x => !string.IsNullOrEmpty(x.Name) && !string.IsNullOrWhiteSpace(x.Description))
                .GroupBy(x => x.Name, StringComparer.OrdinalIgnoreCase)
                .Select(g => new SuggestedDescriptionContainer
                {
                    Name = g.Key,
                    FieldName = fieldName,
                    Descriptions = g.Select(x => x.Description).Distinct().ToList()
                })
                .ToList();
        }
    }
}
