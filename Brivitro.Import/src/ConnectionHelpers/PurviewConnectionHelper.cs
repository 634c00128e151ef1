using System;
using System.Collections.Generic;
using System.Linq;
using Azure.Analytics.Purview.DataMap;

namespace Brivitro.Import.ConnectionHelpers
{
    /// <summary>
    /// Reads entities and type definitions from a Purview data map through the connection's data
    /// map client.
    /// </summary>
    public static class PurviewConnectionHelper
    {
        public static AtlasEntityWithExtInfo GetEntity(string guid, PurviewConnectionObject connection)
        {
            return connection.GetDataMapClient().GetEntityClient().GetEntity(guid).Value;
        }

        public static AtlasClassificationDef GetClassification(string typeName, PurviewConnectionObject connection)
        {
            return connection.GetDataMapClient().GetTypeDefinitionClient().GetClassificationDefinition(typeName).Value;
        }

        /// <summary>
        /// The entity types the data map defines for the service type (compared without regard to
        /// case); empty when the connection is not a Purview connection.
        /// </summary>
        public static List<AtlasEntityDef> GetEntitiesForServiceType(string serviceType, object connection)
        {
            if (connection is not PurviewConnectionObject purviewConnection)
            {
                return new List<AtlasEntityDef>();
            }

            var typesDef = purviewConnection.GetDataMapClient().GetTypeDefinitionClient().GetTypeDefinition().Value;
            return typesDef.EntityDefs
                .Where(x => string.Equals(x.ServiceType, serviceType, StringComparison.OrdinalIgnoreCase))
                .ToList();
        }

        /// <summary>
        /// The definitions of the given super types and, in turn, of theirs; each type once, the
        /// most general first, so attributes read in this order go from inherited to own.
        /// </summary>
        public static List<AtlasEntityDef> GetSuperTypes(List<string> superTypes, object connection)
        {
            var result = new List<AtlasEntityDef>();
            if (connection is not PurviewConnectionObject purviewConnection || superTypes == null)
            {
                return result;
            }

            var typeDefinition = purviewConnection.GetDataMapClient().GetTypeDefinitionClient();
            var visited = new HashSet<string>(StringComparer.Ordinal);
            AddSuperTypes(superTypes, typeDefinition, visited, result);
            return result;
        }

        private static void AddSuperTypes(IEnumerable<string> superTypes, TypeDefinition typeDefinition, HashSet<string> visited, List<AtlasEntityDef> result)
        {
            foreach (var superTypeName in superTypes.Where(x => !string.IsNullOrEmpty(x)))
            {
                if (!visited.Add(superTypeName))
                {
                    continue;
                }

                var superType = typeDefinition.GetEntityDefinition(superTypeName).Value;
                if (superType == null)
                {
                    continue;
                }

                AddSuperTypes(superType.SuperTypes, typeDefinition, visited, result);
                result.Add(superType);
            }
        }
    }
}
