using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Brivitro.Import.Models;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Model.Data.Procedures.Parameters;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Data.Snowflake
{
    internal partial class SynchronizeSnowflake
    {
        /// <summary>
        /// The object's DDL as GET_DDL gives it. A routine is named with the types of its input
        /// parameters, as Snowflake tells overloads apart by them. Null for a kind GET_DDL does not
        /// know or when the server cannot give it; the failure is reported with the name of the
        /// step that asked.
        /// </summary>
        private string GetDefinitionObject(ObjectRow row, List<ParameterSynchronizationObject> parameters, string operation)
        {
            string objectKind = row.ObjectTypeValue switch
            {
                SharedObjectTypeEnum.ObjectType.Table => "TABLE",
                SharedObjectTypeEnum.ObjectType.View => "VIEW",
                SharedObjectTypeEnum.ObjectType.Job => "TASK",
                SharedObjectTypeEnum.ObjectType.StreamOnTable => "STREAM",
                SharedObjectTypeEnum.ObjectType.Procedure => "PROCEDURE",
                SharedObjectTypeEnum.ObjectType.Function => "FUNCTION",
                _ => null
            };
            if (objectKind == null)
            {
                return null;
            }

            string name = SynchronizeSnowflakeQueryCommands.GetObjectEscapedFullyQualifiedNameToUseAsFunctionArgument(row);
            if (parameters != null && (objectKind == "PROCEDURE" || objectKind == "FUNCTION"))
            {
                var argumentTypes = parameters
                    .Where(parameter => string.Equals(parameter.ParameterMode, "IN", StringComparison.OrdinalIgnoreCase))
                    .OrderBy(parameter => parameter.Position)
                    .Select(parameter => parameter.Datatype);
                name += "(" + string.Join(", ", argumentTypes) + ")";
            }

            try
            {
                using IDbCommand command = CommandsWithTimeout.Snowflake(
                    $"SELECT GET_DDL('{objectKind}', '{SynchronizeSnowflakeQueryCommands.EscapeSqlString(name)}', TRUE)",
                    SynchronizeParameters.Connection);
                return command.ExecuteScalar() as string;
            }
            catch (Exception ex)
            {
                ProcessException(ex, $"reading the definition of {row.Name} ({operation})");
                return null;
            }
        }
    }
}
