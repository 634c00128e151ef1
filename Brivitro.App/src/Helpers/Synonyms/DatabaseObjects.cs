/*
 * Holds the table-like and procedure-like objects of one database, each keyed by (schema, name),
 * as cached by SynonymsBaseObjectsFinder.
 */
using System.Collections.Generic;

namespace Brivitro.App.Helpers.Synonyms
{
    public class DatabaseObjects
    {
        public Dictionary<(string, string), BaseObjectData> TableObjects { get; set; }

        public Dictionary<(string, string), BaseObjectData> ProcedureObjects { get; set; }

        public DatabaseObjects(Dictionary<(string, string), BaseObjectData> tableObjects, Dictionary<(string, string), BaseObjectData> procedureObjects)
        {
            TableObjects = tableObjects;
            ProcedureObjects = procedureObjects;
        }
    }
}
