/*
 * Carries the outcome of reading schemas for import as a success flag and the schema entries
 * found.
 */
using Brivitro.Import.Models.Synchronization;
using System.Collections;
using System.Collections.Generic;

namespace Brivitro.Import.Models.SynchronizationResults
{
    public class GettingSchemasResult
    {
        public bool WasSuccesfull { get; set; }
       /// <summary>
       /// The empty array default keeps this property non-null for the flag-only constructor.
       /// </summary>
       public IEnumerable<ImportSchema> Schemas { get; set; } = new ImportSchema[0];

        /// <summary>
        /// Sets the flag through the other constructor first, then replaces the default. Passing
        /// null here makes the property null.
        /// </summary>
        public GettingSchemasResult(bool wasSuccessfull, IEnumerable<ImportSchema> schemas) : this(wasSuccessfull)
        {
           Schemas = schemas;          
        }

        public GettingSchemasResult(bool wasSuccessfull)
        {
            WasSuccesfull = wasSuccessfull;
        }
    }
}
