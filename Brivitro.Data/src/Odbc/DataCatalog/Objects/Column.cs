/*
 * One column row read from the ODBC Columns schema. TypeSize and OridinalPosition are null when
 * the driver's value is missing or not an integer.
 */
using System;

namespace Brivitro.Data.Odbc.DataCatalog.Objects
{
    public class Column
    {
        public Object Object { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public int? TypeSize { get; set; }
        public bool IsNullable { get; set; }
        public string DefaultValue { get; set; }
        public int? OridinalPosition { get; set; }
        public string Description { get; set; }
    }
}
