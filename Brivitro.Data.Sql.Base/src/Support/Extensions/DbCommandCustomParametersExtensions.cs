/*
 * Replaces every {@CUSTOM_PARAMETER_name} placeholder in the command text with the given raw text
 * and returns the same command so calls can be chained.
 */
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Support.Extensions
{
    public static class DbCommandCustomParametersExtensions
    {
        public static DbCommand AddCustomParameter(this DbCommand command, string name, string value)
        {
			command.CommandText = command.CommandText.Replace("{@CUSTOM_PARAMETER_" + name + "}", value.ToString());
			return command;
        }
	}
}
