/*
 * Holds a list of documentation objects and a dictionary keyed by int of table-with-schema lists.
 * The dictionary starts empty; the list starts null.
 */
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Tables.Tables;
using System.Collections.Generic;

namespace Brivitro.App.Helpers.DataLineage
{
    class DataLineageContext
    {
        public List<DocumentationObject> DatabasesList { get; set; }
        public Dictionary<int, List<TableWithSchemaByDatabaseObject>> Dictionary { get; set; } = new Dictionary<int, List<TableWithSchemaByDatabaseObject>>();
    }
}
