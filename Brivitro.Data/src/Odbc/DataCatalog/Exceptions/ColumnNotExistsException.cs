/*
 * Reports that none of a set of alternative column names exists in an ODBC schema row. The private
 * constructor forces creation through Make.
 */
using System;

namespace Brivitro.Data.Odbc.DataCatalog.Exceptions
{
    internal class ColumnNotExistsException : Exception
    {
        private ColumnNotExistsException(string msg) : base(msg)
        {

        }

        public static ColumnNotExistsException Make(string schema, string[] names)
        {
            // For names ["A", "B"] the message reads Column ('A', 'B') not found.
            var n = string.Join("', '", names);
            return new ColumnNotExistsException($"Column ('{n}') not found in the '{schema}' ODBC schema.");
        }
    }
}
