/*
 * Adds typed input and output parameters to a DbCommand, and each method returns the command so
 * calls can be chained. Two static hooks shape every input parameter. GetStringParameterFunction,
 * set to GetStringParameter by the static constructor, prepares string parameters.
 * ParameterTransformator, null by default, converts each non-null value before it is stored when
 * it is set. Null values are stored as DBNull.Value.
 */
using Brivitro.Helpers;
using Brivitro.Helpers.Extensions;
using System;
using System.Data;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Support.Extensions
{
    public static class DbCommandParametersExtensions
    {
        static DbCommandParametersExtensions()
        {
            GetStringParameterFunction = GetStringParameter;
        }

        /// <summary>
        /// Because this is static, assigning it changes all later AddParameter calls.
        /// </summary>
        public static Func<object, object> ParameterTransformator { get; set; }

        public static Func<DbParameter, string, DbParameter> GetStringParameterFunction { get; set; }

        public static DbCommand AddOutputIntParameter(this DbCommand command, out DbParameter parameter, string name = "result_value")
        {
            command.AddOutputParameter(out parameter, DbType.Int32, name);
            return command;
        }

        public static DbCommand AddOutputStringParameter(this DbCommand command, int size, out DbParameter parameter, string name = "result_value")
        {
            command.AddOutputParameter(out parameter, DbType.String, name);
            parameter.Size = size;
            return command;
        }

        public static DbCommand AddOutputDateTimeParameter(this DbCommand command, out DbParameter parameter, string name = "result_value")
        {
            command.AddOutputParameter(out parameter, DbType.DateTime, name);
            return command;
        }

        /// <summary>
        /// The parameter is handed back through the out argument, so the caller can read its Value
        /// after the command has run. The direction is Output, and the default name is
        /// "result_value".
        /// </summary>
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

        public static DbCommand AddParameter(this DbCommand command, string name, object value)
        {
            command.AddParameter<object>(name, value);
            return command;
        }

        public static DbCommand AddParameter(this DbCommand command, string name, int? value)
        {
            command.AddParameter<int?>(name, value);
            return command;
        }

        public static DbCommand AddParameter(this DbCommand command, string name, string value)
        {
            command.AddParameter<string>(name, value);
            return command;
        }

        /// <summary>
        /// The overload chosen at the call site fixes T. int? sets DbType Int32, string goes
        /// through GetStringParameterFunction, and object leaves DbType at the provider default.
        /// For example, AddParameter("id", (int?)null) gives an Int32 parameter whose value is
        /// DBNull.Value.
        /// </summary>
        private static DbCommand AddParameter<T>(this DbCommand command, string name, T value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            Type valueType = typeof(T);
            if (valueType == typeof(int?))
                parameter.DbType = DbType.Int32;
            else if (valueType == typeof(string))
            {
                parameter = GetStringParameterFunction(parameter, value as string);
            }
            if (value != null)
            {
                if (ParameterTransformator == null)
                    parameter.Value = value;
                else
                    parameter.Value = ParameterTransformator(value);
            }
            else
                parameter.Value = DBNull.Value;
            command.Parameters.Add(parameter);
            return command;
        }

        /// <summary>
        /// Strings are typed as fixed length, with Size equal to their length; for example, "abc"
        /// gives Size 3. A null string leaves Size unset, and an empty one gives Size 0.
        /// </summary>
        private static DbParameter GetStringParameter(DbParameter parameter, string value)
        {
            parameter.DbType = DbType.StringFixedLength;
            if (value != null)
            {
                parameter.Size = value.Length;
                if (parameter.Size == 0)
                    value = null;
            }
            return parameter;
        }
    }
}
