using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Model.Data.Catalogs;

namespace Brivitro.App.Tools.Helpers
{
    /// <summary>
    /// Figures shown in the catalog designer.
    /// </summary>
    public static class CatalogDesignerHelper
    {
        /// <summary>
        /// The share of the catalog's attributes that are mapped to a Brivitro field, in whole
        /// percent rounded down; 0 when there are no attributes.
        /// </summary>
        public static int CountMappingPercentage(IList<CatalogAttributesModel> attributesMapping)
        {
            if (attributesMapping == null || attributesMapping.Count == 0)
            {
                return 0;
            }

            var mapped = attributesMapping.Count(x => x != null && !string.IsNullOrWhiteSpace(x.BrivitroField));
            return (int)Math.Floor(100.0 * mapped / attributesMapping.Count);
        }
    }
}
