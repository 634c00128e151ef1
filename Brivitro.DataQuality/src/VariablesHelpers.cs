/*
 * Defines the variable names used in rule queries and the marker each takes in query text, which
 * is the name wrapped in double braces with one space inside each side. The aliases below are
 * bound to the same constants, so editing one literal changes both spellings. FormatParameter
 * builds a marker for any name at runtime.
 */
namespace Brivitro.DataQuality
{
    public class VariablesHelpers
    {
        public const string TABLE_NAME_PARAMETER_NAME = "table_name";
        public const string LOOKUP_VALUES_PARAMETER_NAME = "lookup_values";
        public const string UK_COLUMN_NAMES_PARAMETER_NAME = "uk_column_names";
        public const string COLUMN_NAME_PARAMETER_NAME = "column_name";

        public const string COLUMN_NAME_PARAMETER = "{{ column_name }}";
        /// <summary>
        /// This marker has no matching bare-name constant in this class.
        /// </summary>
        public const string ROW_FILTER_PARAMETER = "{{ row_filter }}";

        public const string NULL_VALUES_FILTER_NAME = "null_values_filter";
        public const string NULL_VALUES_FILTER_PARAMETER = "{{ null_values_filter }}";

        /// <summary>
        /// Variable names as the variable processors know them; FormatParameter turns each into its
        /// marker.
        /// </summary>
        public const string TableNameVariableName = TABLE_NAME_PARAMETER_NAME;
        public const string ColumnNameVariableName = COLUMN_NAME_PARAMETER_NAME;
        public const string LookupValuesVariableName = LOOKUP_VALUES_PARAMETER_NAME;
        public const string UniqueKeyColumnNamesVariableName = UK_COLUMN_NAMES_PARAMETER_NAME;
        public const string NullValuesFilterVariableName = NULL_VALUES_FILTER_NAME;

        /// <summary>
        /// Markers as they stand in a rule query.
        /// </summary>
        public const string ColumnNameVariableFormatted = COLUMN_NAME_PARAMETER;
        public const string RowFilterVariableFormatted = ROW_FILTER_PARAMETER;
        public const string NullValuesFilterVariableFormatted = NULL_VALUES_FILTER_PARAMETER;

        public static string FormatParameter(string parameter)
        {
            // For example, "column_name" becomes "{{ column_name }}", which equals
            // COLUMN_NAME_PARAMETER. The spacing must match the fixed marker literals exactly for
            // the two to be equal.
            return "{{ " + parameter + " }}";
        }
    }
}
