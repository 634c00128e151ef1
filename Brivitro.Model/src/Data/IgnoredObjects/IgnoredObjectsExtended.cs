using System;

namespace Brivitro.Model.Data.IgnoredObjects
{
    /// <summary>
    /// An object the user chose not to import into a documentation (mapped from the repository's
    /// ignored_objects row), with the icon the program shows for it.
    /// </summary>
    public class IgnoredObjectsExtended
    {
        public int IgnoredObjectId { get; set; }

        public int DatabaseId { get; set; }

        public string Schema { get; set; }

        public string Name { get; set; }

        /// <summary>The stored object type code (e.g. TABLE, VIEW, PROCEDURE).</summary>
        public string ObjectType { get; set; }

        public DateTime CreationDate { get; set; }

        public string CreatedBy { get; set; }

        public DateTime LastModificationDate { get; set; }

        public string ModifiedBy { get; set; }

        public int? SourceId { get; set; }

        public string ExternalId { get; set; }

        /// <summary>
        /// The object's icon (a System.Drawing.Image, set by the desktop program; this assembly does not
        /// reference System.Drawing).
        /// </summary>
        public object Icon { get; set; }
    }
}
