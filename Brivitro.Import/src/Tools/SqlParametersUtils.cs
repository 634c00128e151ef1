/*
 * Mutates the given parameters in place, replacing null values with DBNull.Value so SqlClient
 * sends them as SQL NULL.
 */
using System.Collections.Generic;
using Microsoft.Data.SqlClient;

namespace Brivitro.Import.Tools
{
    public class SqlParametersUtils
    {
        public static void SetCorrectDbNullValues(List<SqlParameter> sqlParameters)
        {
            foreach (var item in sqlParameters)
            {
                if (item.Value == null)
                    item.Value = System.DBNull.Value;
            }
        }
    }
}
