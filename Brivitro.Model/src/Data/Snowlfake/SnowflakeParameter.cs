using System;
using System.Data.Common;

namespace Brivitro.Model.Data.Snowlfake
{
    /// <summary>
    /// One parameter of a Snowflake procedure or function. The catalog row of a routine carries
    /// the whole argument list in one text (NAME TYPE, ...), so an input parameter is made from the
    /// row plus one parsed name and type; the return value is the row itself.
    /// </summary>
    public class SnowflakeParameter
    {
        /// <summary>
        /// The row's own parameter (the return value of a function, mode OUT).
        /// </summary>
        public SnowflakeParameter(DbDataReader reader, int position)
            : this(reader, Text(reader, "name"), Text(reader, "datatype"), Text(reader, "parameter_mode"), position)
        {
            DataLength = Text(reader, "data_length");
            Description = Text(reader, "description");
        }

        public SnowflakeParameter(DbDataReader reader, string name, string datatype, string parameterMode, int position)
        {
            DatabaseName = Text(reader, "database_name");
            ProcedureSchema = Text(reader, "procedure_schema");
            ProcedureName = Text(reader, "procedure_name");
            ObjectExternalId = Text(reader, "object_external_id");
            Name = name;
            Datatype = datatype;
            ParameterMode = parameterMode;
            Position = position;
        }

        public string DatabaseName { get; }
        public string ProcedureSchema { get; }
        public string ProcedureName { get; }
        public string ObjectExternalId { get; }
        public string Name { get; }
        public string Datatype { get; }
        public string DataLength { get; }
        public string ParameterMode { get; }
        public int Position { get; }
        public string Description { get; }

        /// <summary>
        /// The column's value as text; null when the row has no such column or it is null.
        /// </summary>
        internal static string Text(DbDataReader reader, string column)
        {
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (string.Equals(reader.GetName(i), column, StringComparison.OrdinalIgnoreCase))
                {
                    return reader.IsDBNull(i) ? null : Convert.ToString(reader.GetValue(i), System.Globalization.CultureInfo.InvariantCulture);
                }
            }

            return null;
        }
    }
}
