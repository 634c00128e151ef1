namespace Parsers.Extensions.Postgres
{

    internal static class ColumnDef
    {
        /// <summary>
        /// Falls back to the whole unwrapped type text when no data type can be split out, so the
        /// type is never lost.
        /// </summary>
        internal static (string dataType, string length) GetColumnDataTypeAndLength(this PostgreSQLParser.ColumnDefContext context)
        {
            string typeName = context.typename()?.GetFullText()?.RemoveWrapping() ?? string.Empty;
            (string dataType, string length) = typeName.SeparateDataTypeAndLength();

            // An empty data type means the split failed, not that the type is blank.
            if (!string.IsNullOrEmpty(dataType))
                return (dataType, length);

            // otherwise the type is not specific so the is assigned to the data type
            return (typeName, string.Empty);
        }
    }


}
