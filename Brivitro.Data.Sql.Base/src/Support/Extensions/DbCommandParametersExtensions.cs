/*
 * Creates ADO.NET parameters on a command and returns the command so calls can be chained. Input
 * values go through one generic path that picks a DbType from the compile-time type and maps null
 * to DBNull.Value. In the same path, non-null values can optionally pass through
 * ParameterTransformator. String parameters are shaped by the replaceable
 * GetStringParameterFunction. Output parameters are created with no value, and
 * SetCustomFieldsForSelect writes a column list into a text placeholder instead of adding a
 * parameter.
 */
using Microsoft.Data.SqlClient;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Text;

namespace Brivitro.Data.Sql.Base.Support.Extensions
{
    public static class DbCommandParametersExtensions
    {
        /// <summary>
        /// Installs the default string handler; assigning GetStringParameterFunction elsewhere
        /// changes how every later string parameter is typed and sized.
        /// </summary>
        static DbCommandParametersExtensions()
        {
            GetStringParameterFunction = GetStringParameter;
        }

        /// <summary>
        /// When set, this is applied to every non-null input value just before it is stored; null
        /// values bypass it and become DBNull.Value.
        /// </summary>
        public static Func<object, object> ParameterTransformator { get; set; }
        public static Func<DbParameter, string, DbParameter> GetStringParameterFunction { get; set; }

        public static DbCommand AddOutputIntParameter(this DbCommand command, out DbParameter parameter, string name = "result_value")
        {
            AddOutputParameter(command, out parameter, DbType.Int32, name);

            return command;
        }

        /// <summary>
        /// Size is set after the shared helper has added the parameter, which still takes effect
        /// because the collection holds the same parameter object.
        /// </summary>
        public static DbCommand AddOutputStringParameter(this DbCommand command, int size, out DbParameter parameter, string name = "result_value")
        {
            AddOutputParameter(command, out parameter, DbType.String, name);

            parameter.Size = size;

            return command;
        }

        public static DbCommand AddOutputDateTimeParameter(this DbCommand command, out DbParameter parameter, string name = "result_value")
        {
            AddOutputParameter(command, out parameter, DbType.DateTime, name);

            return command;
        }

        public static DbCommand AddOutputParameter(this DbCommand command, out DbParameter parameter, DbType dbType, string name = "result_value")
        {
            parameter = command.CreateParameter();
            parameter.DbType = dbType;
            parameter.Direction = ParameterDirection.Output;
            parameter.ParameterName = name;
			parameter.Value = null;

            command.Parameters.Add(parameter);

            return command;
        }

        /// <summary>
        /// With T = object, only the DateTime check in the generic path applies, so DbType stays
        /// unset unless the value is a DateTime earlier than SqlDateTime.MinValue.
        /// </summary>
        public static DbCommand AddParameter(this DbCommand command, string name, object value)
        {
            AddParameter<object>(command, name, value);

            return command;
        }
		
		public static DbCommand AddParameter(this DbCommand command, string name, int? value)
        {
            AddParameter<int?>(command, name, value);

            return command;
        }

        public static DbCommand AddParameter(this DbCommand command, string name, char value)
        {
            AddParameter<char>(command, name, value);

            return command;
        }

        public static DbCommand AddParameter(this DbCommand command, string name, string value)
        {
            AddParameter<string>(command, name, value);

            return command;
        }

        /// <summary>
        /// The branch is chosen by the compile-time T, not by the runtime value: a string passed as
        /// object goes to the last branch, not the string handler.
        /// </summary>
        private static DbCommand AddParameter<T>(this DbCommand command, string name, T value)
        {
            DbParameter parameter = command.CreateParameter();

            parameter.ParameterName = name;

			Type type = typeof(T);
			if (type == typeof(char))
			{
				parameter.DbType = DbType.AnsiStringFixedLength;
			}
            else if (type == typeof(int?))
            {
                parameter.DbType = DbType.Int32;
            }
            else if (type == typeof(string))
			{
                // The handler may return a different parameter object, which then replaces the one
                // created above.
                parameter = GetStringParameterFunction.Invoke(parameter, value as string);
			}
            else
			{
				// This also works for T = object: a boxed DateTime unboxes to DateTime?, any other
				// value gives null, and a null date makes the comparison below false.
				DateTime? date = value as DateTime?;

                // A DateTime below SqlDateTime.MinValue, the smallest value SQL Server's datetime
                // type holds, switches the parameter to DateTime2.
                if (date < (DateTime)SqlDateTime.MinValue)
                {
                    parameter.DbType = DbType.DateTime2;
                }
            }

			if (value != null)
			{
                if (ParameterTransformator == null)
                {
                    parameter.Value = value;
                }
                else
                {
                    parameter.Value = ParameterTransformator(value);
                }
            }
            else
            {
                parameter.Value = DBNull.Value;
            }

			command.Parameters.Add(parameter);

            return command;
        }

        /// <summary>
        /// Example: "abc" gets StringFixedLength with Size 3; a null value sets the DbType but
        /// leaves Size untouched.
        /// </summary>
        private static DbParameter GetStringParameter(DbParameter parameter, string value)
        {
            parameter.DbType = DbType.StringFixedLength;

            if (value != null)
            {
                parameter.Size = value.Length;

                if (parameter.Size == 0)
                {
                    value = null;
                }
            }

            return parameter;
        }

        public static DbCommand SetCustomFieldsForSelect(this DbCommand command, string prefix = "", string parameterName = "CUSTOM_FIELDS")
         {
            var str = new StringBuilder();
            // Always emits 100 lines, field1 to field100, each starting with a comma: prefix "t"
            // gives ",[t].[field1]", and an empty or whitespace prefix gives ",[field1]".
            for (int i = 1; i <= 100; i++)
            {
                var p = string.IsNullOrWhiteSpace(prefix) ? string.Empty : $"[{prefix}].";
                var field = $"field{i}";
                str.AppendLine($",{p}[{field}]");
            }
            // The leading commas mean the placeholder, {@CUSTOM_PARAMETER_CUSTOM_FIELDS} by
            // default, must follow at least one column in the select list for the SQL to parse.
            command.AddCustomParameter(parameterName, str.ToString());
            return command;
        }
    }
}
