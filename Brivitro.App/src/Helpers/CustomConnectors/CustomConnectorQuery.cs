using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Helpers.CustomConnectors
{
    /// <summary>
    /// One query of a custom connector definition: what it is for (metadata, profiling, PK/FK
    /// tests), which step it serves, its text, and the object type it reads (null for any).
    /// </summary>
    public class CustomConnectorQuery
    {
        public CustomConnectorQueryTypeEnum.CustomConnectorQueryType QueryType { get; }
        public CustomConnectorQueryNameEnum.CustomConnectorQueryName QueryName { get; }
        public string Query { get; }
        public SharedObjectTypeEnum.ObjectType? ObjectType { get; }

        public CustomConnectorQuery(CustomConnectorQueryTypeEnum.CustomConnectorQueryType queryType,
            CustomConnectorQueryNameEnum.CustomConnectorQueryName queryName, string query,
            SharedObjectTypeEnum.ObjectType? objectType)
        {
            QueryType = queryType;
            QueryName = queryName;
            Query = query;
            ObjectType = objectType;
        }
    }
}
