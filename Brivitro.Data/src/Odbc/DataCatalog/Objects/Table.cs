/*
 * Table row from an ODBC catalog, classified as system, temporary or user from its type and
 * schema.
 */
using System;

namespace Brivitro.Data.Odbc.DataCatalog.Objects
{
    public class Table : Object
    {
        public string Type { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Type must be non-null; "SYSTEM TABLE" or schema information_schema, in any case, both
        /// make it system.
        /// </summary>
        public bool IsSystem { get => Type.ToUpper().Contains("SYSTEM") || (Schema != null && Schema.ToUpper().Equals("INFORMATION_SCHEMA")); }
        public bool IsTemporary { get => Type.ToUpper().Contains("TEMPORARY"); }
        public bool IsUser { get => !IsSystem && !IsTemporary; }
    }
}
