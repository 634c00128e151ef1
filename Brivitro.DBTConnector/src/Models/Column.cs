/*
 * Holds the merged view of one column, built from a manifest column, a catalog column, or both.
 * Nullable starts true and Index at -1, and DBTPackage overwrites Nullable, IsUnique,
 * AcceptedValues and Index after construction.
 */
using Brivitro.DBTConnector.ParserModels;
using System.Collections.Generic;

namespace Brivitro.DBTConnector.Models
{
    public class Column
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string DataType { get; set; }
        public bool IsUnique { get; set; }
        public bool Nullable { get; set; } = true;
        public int Index { get; set; } = -1;
        public List<object> AcceptedValues { get; set; } = new List<object>();

        public Column(ParserModels.Column parserColumn)
        {
            Name = parserColumn.Name;
            // The description wins when present; Comment, the field catalog columns carry, is the
            // fallback.
            Description = parserColumn.Description == null ? parserColumn.Comment : parserColumn.Description;
            DataType = parserColumn.Data_type == null ? parserColumn.Type : parserColumn.Data_type;
            Index = parserColumn.Index;
        }

        public Column(ParserModels.Column parserColumn, ParserModels.Column catalogColumn)
        {
            // The name takes the catalog spelling, description and data type prefer the manifest,
            // and the catalog index is used when the manifest index still holds its default of -1.
            Name = catalogColumn.Name;
            Description = parserColumn.Description ?? catalogColumn.Comment;
            DataType = parserColumn.Data_type ?? catalogColumn.Type;
            Index = parserColumn.Index == -1 ? catalogColumn.Index : parserColumn.Index;
        }
    }
}
