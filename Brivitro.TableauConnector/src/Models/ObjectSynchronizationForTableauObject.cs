/*
 * Builds a standard-table synchronization record from one JSON row of Tableau table metadata. The
 * constructor stores the custom-field selection and database name, then calls Initialize.
 * Initialize copies name, databaseName (as Schema) and description, sets the table type and
 * subtype, runs the base Initialize and fills the custom Fields slots.
 */
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.Tools;
using Brivitro.Shared.Enums;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace Brivitro.TableauConnector.Models
{
    public class ObjectSynchronizationForTableauObject : ObjectSynchronizationObject, IInitializable
    {
        public ObjectSynchronizationForTableauObject(JObject data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, string databaseName)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            DatabaseName = databaseName;
            Initialize(data);
        }

        /// <summary>
        /// Unlike the column JSON path, name, databaseName and description are read with no
        /// presence or null check and no default.
        /// </summary>
        private void Initialize(JObject data)
        {
            Name = data["name"].Value<string>();
            Schema = data["databaseName"].Value<string>();
            Description = data["description"].Value<string>();
            Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Table);
            Subtype = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Table, SharedObjectSubtypeEnum.ObjectSubtype.STANDARD);
            Initialize();

            // A null selection loads all 100 slots, each Fields[i] from "field{i+1}"; otherwise
            // each listed 1-based id fills Fields[id-1].
            if (ObjectsToLoadCustomFields == null)
            {
                for (int i = 0; i < 100; i++)
                    Fields[i] = TableauDataExtractor.GetValue(data[$"field{i + 1}"]);
            }
            else
            {
                foreach (int i in GetFieldIdList())
                    Fields[i - 1] = TableauDataExtractor.GetValue(data[$"field{i}"]);
            }
        }
    }
}
