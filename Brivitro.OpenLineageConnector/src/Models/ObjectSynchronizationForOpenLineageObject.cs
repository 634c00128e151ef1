/*
 * Turns an OpenLineage job or dataset into an object synchronization record. Each constructor
 * stores the field codes and database name first, then calls the matching Initialize overload.
 * That overload copies the id, name, schema and type strings, and finishes with the base
 * initialization. Only jobs carry a definition, which is taken from their script.
 */
using System.Collections.Generic;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Model.Data.Object;
using Brivitro.Shared.Enums;

namespace Brivitro.OpenLineageConnector.Models;

public class ObjectSynchronizationForOpenLineageObject : ObjectSynchronizationObject, IInitializable
{
   public ObjectSynchronizationForOpenLineageObject(
      OpenLineageJob data
      , Dictionary<int, string> fieldsToLoadCodes
      , string databaseName
   )
   {
      FieldsToLoadCodes = fieldsToLoadCodes;
      DatabaseName = databaseName;
      Initialize(data);
   }

   /// <summary>
   /// Because Initialize is public, it can be called again on an existing instance; it overwrites
   /// the copied properties but leaves FieldsToLoadCodes and DatabaseName as they were.
   /// </summary>
   public void Initialize(OpenLineageJob data)
   {
      ExternalId = data.ExternalId;
      Name = data.Name;
      Schema = data.Schema;
      Type = SharedObjectTypeEnum.TypeToString(data.ObjectType);
      Subtype = SharedObjectSubtypeEnum.TypeToString(data.ObjectType, data.ObjectSubtype);
      Definition = data.Script;

      base.Initialize();
   }

   public ObjectSynchronizationForOpenLineageObject(
       OpenLineageDataset data
       , Dictionary<int, string> fieldsToLoadCodes
       , string databaseName
   )
   {
      FieldsToLoadCodes = fieldsToLoadCodes;
      DatabaseName = databaseName;
      Initialize(data);
   }

   public void Initialize(OpenLineageDataset data)
   {
      ExternalId = data.ExternalId;
      Name = data.Name;
      Schema = data.Schema;
      Type = SharedObjectTypeEnum.TypeToString(data.ObjectType);
      Subtype = SharedObjectSubtypeEnum.TypeToString(data.ObjectType, data.ObjectSubtype);

      base.Initialize();
   }
}
