/*
 * Collects parsing steps and lineage steps for schema updates in two ConcurrentBag collections, so
 * several threads can add steps at once. Each add stamps the step's creator and modifier with the
 * current login user name before storing it. The getters return a snapshot list of a bag's
 * contents at call time. Steps added later do not appear in a list already returned.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Data.Base.Tools;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Classes.Synchronize.Tools
{
    /// <summary>
    /// Holds schema update parsing and lineage steps.
    /// </summary>
    public class ImportSchemaUpdateContainer
    {
        private ConcurrentBag<SchemaUpdateParsingSteps> schemaUpdateParsingSteps = new ConcurrentBag<SchemaUpdateParsingSteps>();
        private ConcurrentBag<SchemaUpdateLineageSteps> schemaUpdateLineageSteps = new ConcurrentBag<SchemaUpdateLineageSteps>();
        private ConcurrentBag<SchemaUpdateParsingSteps> SchemaUpdateParsingSteps => schemaUpdateParsingSteps;

        private ConcurrentBag<SchemaUpdateLineageSteps> SchemaUpdateLineageSteps => schemaUpdateLineageSteps;

        public void AddSchemaUpdateParsingStep(SchemaUpdateParsingSteps schemaUpdateParsingStep)
        {
            // Both audit fields get the name from one call, and the passed step is changed in
            // place; a null step throws here before anything is added.
            schemaUpdateParsingStep.CreatedBy = schemaUpdateParsingStep.ModifiedBy = LoginStrategy.GetUserName();
            SchemaUpdateParsingSteps.Add(schemaUpdateParsingStep);
        }
        public void AddSchemaUpdateLineageStep(SchemaUpdateLineageSteps schemaUpdateLineageStep)
        {
            schemaUpdateLineageStep.CreatedBy = schemaUpdateLineageStep.ModifiedBy = LoginStrategy.GetUserName();
            SchemaUpdateLineageSteps.Add(schemaUpdateLineageStep);
        }

        public List<SchemaUpdateParsingSteps> GetSchemaUpdateParsingSteps()
        {
            // ToList copies the current contents; a ConcurrentBag keeps no insertion order, so
            // callers must not rely on the order of the returned steps.
            return SchemaUpdateParsingSteps.ToList();
        }

        public List<SchemaUpdateLineageSteps> GetSchemaUpdateLineageSteps()
        {
            return SchemaUpdateLineageSteps.ToList();
        }
    }
}
