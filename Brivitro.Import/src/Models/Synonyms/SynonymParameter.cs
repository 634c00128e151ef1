/*
 * Keeps a flat copy of one procedure parameter for a synonym. It can be built from a stored
 * ParameterObject or from a ParameterSynchronizationObject, and it can be turned back into a new
 * ParameterSynchronizationObject. The database name has a private setter, so only these
 * constructors can set it. The conversion back copies every field except Id.
 */
using Brivitro.Model.Data.Procedures.Parameters;

namespace Brivitro.Import.Models.Synonyms
{
    public class SynonymParameter
    {
        public int? Id { get; set; }
        /// <summary>
        /// With a private setter, code outside this class can only read the database name.
        /// </summary>
        public string DatabaseName { get; private set; }
        public string ProcedureName { get; set; }
        public string ProcedureSchema { get; set; }
        public string Name { get; set; }
        public int? Position { get; set; }
        public string ParameterMode { get; set; }
        public string Datatype { get; set; }
        public string DataLength { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// The database name comes from parameterObject, while the procedure schema and name come
        /// from the arguments.
        /// </summary>
        public SynonymParameter(string procedureSchema, string procedureName, ParameterObject parameterObject)
        {
            Id = parameterObject.ParameterId;
            DatabaseName = parameterObject.DatabaseName;
            ProcedureName = procedureName;
            ProcedureSchema = procedureSchema;
            
            Name = parameterObject.Name;
            Position = parameterObject.OrdinalPosition;
            ParameterMode = parameterObject.ParameterMode;
            Datatype = parameterObject.Datatype;
            DataLength = parameterObject.DataLength;
            Description = parameterObject.Description;
        }
        
        /// <summary>
        /// Id is not set here and stays null.
        /// </summary>
        public SynonymParameter(ParameterSynchronizationObject parameterSynchronizationObject)
        {
            DatabaseName = parameterSynchronizationObject.DatabaseName;
            ProcedureName = parameterSynchronizationObject.ProcedureName;
            ProcedureSchema = parameterSynchronizationObject.ProcedureSchema;
            
            // The name comes from the synchronization object's name method rather than straight
            // from its Name property.
            Name = parameterSynchronizationObject.GetNameForSynchronization();
            Position = parameterSynchronizationObject.Position;
            ParameterMode = parameterSynchronizationObject.ParameterMode;
            Datatype = parameterSynchronizationObject.Datatype;
            DataLength = parameterSynchronizationObject.DataLength;
            Description = parameterSynchronizationObject.Description;
        }

        /// <summary>
        /// Builds a new synchronization object from the stored values. Id is left out, so the
        /// parameter id is lost when this object is converted back.
        /// </summary>
        public ParameterSynchronizationObject ToParameterSynchronizationObject()
        {
            return new ParameterSynchronizationObject
            {
                DatabaseName = DatabaseName,
                ProcedureName =  ProcedureName,
                ProcedureSchema = ProcedureSchema,
                
                Name = Name,
                Position = Position,
                ParameterMode = ParameterMode,
                Datatype = Datatype,
                DataLength = DataLength,
                Description = Description,
            };
        }
    }
}
