/*
 * Flat asset record of an int id, an optional icon id and descriptive strings, all init-only.
 */
using System;

namespace Brivitro.CommonModels.Models.Common {
    public class SimpleAssetDTO {
        public int Id { get; init; }
        /// <summary>
        /// Nullable, unlike Id, so an asset can have no icon id.
        /// </summary>
        public int? IconId { get; init; }
        public string DisplayName { get; init; }
        public string Name { get; init; }
        public string Title { get; init; }
        public string Type { get; init; }
        public string SubType { get; init; }
        public string Source { get; init; }
        public string Status { get; init; }
    }
}
