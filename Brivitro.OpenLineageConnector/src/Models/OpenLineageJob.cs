using Brivitro.SapBusinessObjectsConnector.Models.Helpers;
using Brivitro.OpenLineageConnector.Models.Deserialization;
using Brivitro.Shared.Enums;

namespace Brivitro.OpenLineageConnector.Models;

/// <summary>
/// A job of the lineage events. Its namespace serves as its schema, and its id is the hash of
/// "namespace.name", so the same job in different runs is one object.
/// </summary>
public class OpenLineageJob
{
   public OpenLineageJob(Job job)
   {
      Namespace = job.Namespace;
      Name = job.Name;
      Schema = job.Namespace;
      Script = job.Facets?.Sql?.Query ?? job.Facets?.SourceCode?.SourceCode;
   }

   public string Namespace { get; }

   public string Name { get; }

   public string Schema { get; }

   public string Script { get; }

   public SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Job;

   public SharedObjectSubtypeEnum.ObjectSubtype ObjectSubtype => SharedObjectSubtypeEnum.GetDefaultByMainType(ObjectType);

   public string ExternalId => HashHelper.ComputeSHA256Hash($"{Namespace}.{Name}");
}
