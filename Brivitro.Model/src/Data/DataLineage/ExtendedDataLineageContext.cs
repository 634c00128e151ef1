using System.Collections.Generic;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Tables.Tables;

namespace Brivitro.Model.Data.DataLineage
{
    /// <summary>
    /// What one lineage pass across documentations has looked up: the documented databases, and the
    /// objects of each documentation already loaded, by documentation id, so each is loaded once.
    /// </summary>
    public class ExtendedDataLineageContext
    {
        public List<DocumentationObject> DatabasesList { get; set; }

        public Dictionary<int, List<TableObject>> Dictionary { get; } = new Dictionary<int, List<TableObject>>();
    }
}
