/*
 * Gathers the attribute names of an entity definition and, recursively, of each supertype it can
 * find by name, appending them all into the caller's list, which it changes and returns.
 */
using Brivitro.ApacheAtlasCatalog.Models.TypeModels.ModelsForDeserialization;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.ApacheAtlasCatalog.Helpers.Extension
{
  internal static class AttributeExtension
  {
    public static List<string> GetAttributesList(this List<string> targetAttributes, EntityDefinition targetEntity, List<EntityDefinition> entityDefinitions)
    {
      // Own names go in before any supertype's, so the list runs from the entity up its chain; a
      // supertype reached by two paths adds its names twice.
      targetAttributes.AddRange(targetEntity.ElementDefinitions.Select(attr => attr.Name));
      if (targetEntity.SuperTypes != null && targetEntity.SuperTypes.Any())
      {
        foreach (string superType in targetEntity.SuperTypes)
        {
          // A null definitions list or an unmatched name gives null, so that supertype is skipped.
          EntityDefinition targetEntityDefinition = entityDefinitions?.FirstOrDefault(def => superType == def.Name);
          if (targetEntityDefinition != null)
          {
            targetAttributes.GetAttributesList(targetEntityDefinition, entityDefinitions);
          }
        }
      }
      return targetAttributes;
    }
  }
}
