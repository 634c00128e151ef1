/*
 * Declares parameter queries for procedures and reports. Every member except GetParametersDoc
 * accepts an optional notWithStatus string ahead of the optional transaction.
 */
using Brivitro.Model.Data.Procedures.Parameters;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Select.Procedures
{
    public interface IParametersCommands
    {
        List<ParameterObject> GetParameters(int procedureId, string notWithStatus = null, DbTransaction transaction = null);
        /// <summary>
        /// Overloads the method above with a required nullable parameterId. A call with only
        /// procedureId therefore binds to the first overload.
        /// </summary>
        List<ParameterObject> GetParameters(int procedureId, int? parameterId, string notWithStatus = null, DbTransaction transaction = null);
        /// <summary>
        /// Identifies parameters by name, schema and external id strings within a required database
        /// id, instead of by numeric procedure id.
        /// </summary>
        List<ParameterObject> GetParametersByName(int databaseId, string parameterName, string procedureName, string procedureSchema, string procedureExternalId, string notWithStatus = null, DbTransaction transaction = null);
        List<ParameterObject> GetReportParameters(int reportId, string notWithStatus = null, DbTransaction transaction = null);
        List<ParameterObject> GetParametersDoc(int procedureId, DbTransaction transaction = null);
        List<ParameterWithReferenceObject> GetParametersWithReferences(int procedureId, string notWithStatus = null, DbTransaction transaction = null);
        /// <summary>
        /// Returns IEnumerable rather than List, so callers should materialise the sequence before
        /// indexing it or counting it more than once.
        /// </summary>
        IEnumerable<ParameterWithReferenceObject> GetParametersByDatabaseId(int databaseId, string notWithStatus = null, DbTransaction transaction = null);
    }
}
