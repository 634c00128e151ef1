/*
 * Pairs a query text with the object type it targets; the constructor sets both, and because their
 * setters are private no other code can change them.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Import.Models
{
    public class ImportQuery
    {
        public FilterObjectTypeEnum.FilterObjectType ObjectType { get; private set; }
        public string Query { get; private set; }

        public ImportQuery(FilterObjectTypeEnum.FilterObjectType objectType, string query)
        {
            ObjectType = objectType;
            Query = query;
        }
    }
}
