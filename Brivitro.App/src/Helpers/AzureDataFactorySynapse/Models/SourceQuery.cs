/*
 * Holds a query's type and text. Value starts empty, and the parameterless constructor leaves the
 * type at its enum default.
 */
using Brivitro.App.Helpers.AzureDataFactorySynapse.Enums;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Models
{
    public class SourceQuery
    {
        public string Value { get; set; } = string.Empty;
        public SourceQueryType SourceQueryType { get; private set; }

        public SourceQuery()
        {
        }

        public SourceQuery(SourceQueryType sourceQueryType, string value)
        {
            this.SourceQueryType = sourceQueryType;
            this.Value = value;
        }
    }
}
