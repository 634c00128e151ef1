/*
 * Turns a data factory parameter into a parameter synchronization record by copying its fields.
 */
using System.Collections.Generic;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Procedures.Parameters;

namespace Brivitro.Model.Data.AzureDataFactory
{
    /// <summary>
    /// A pipeline parameter as a parameter of the pipeline object.
    /// </summary>
    public class ParameterSynchronizationObjectForAzureDataFactory : ParameterSynchronizationObject
    {
        /// <summary>
        /// Every field is copied before Initialize runs, so Initialize sees the complete record
        /// along with the custom fields to load.
        /// </summary>
        public ParameterSynchronizationObjectForAzureDataFactory(AdfParameter data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            DatabaseName = data.DatabaseName;
            ProcedureSchema = data.ProcedureSchema;
            ProcedureName = data.ProcedureName;
            Name = data.Name;
            Position = data.Position;
            Datatype = data.Datatype;
            ParameterMode = data.ParameterMode;
            Description = data.Description;
            Initialize();
        }
    }
}
