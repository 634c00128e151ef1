using System.Collections.Generic;
using Brivitro.OpenLineageConnector.Models.Deserialization;
using Brivitro.Shared.Enums;

namespace Brivitro.OpenLineageConnector.Models;

/// <summary>
/// A column of a lineage dataset. UpstreamFields lists the source columns it was computed from as
/// (source dataset external id, source column name, run id).
/// </summary>
public class OpenLineageField
{
   public OpenLineageField(OpenLineageDataset parentDataset, SchemaField field)
   {
      ParentDataset = parentDataset;
      Name = field.Name;
      Type = field.Type;
      Description = field.Description;
   }

   public OpenLineageDataset ParentDataset { get; }

   public string Name { get; }

   public string Type { get; }

   public string Description { get; }

   public SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Column;

   public SharedObjectSubtypeEnum.ObjectSubtype ObjectSubtype => SharedObjectSubtypeEnum.ObjectSubtype.Column;

   public List<(string, string, string)> UpstreamFields { get; } = new List<(string, string, string)>();
}
