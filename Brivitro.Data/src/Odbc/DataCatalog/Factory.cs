/*
 * Always returns a BasicReader over the given connection as the catalog reader.
 */
using Brivitro.Data.Odbc.DataCatalog.Providers;
using System.Data.Odbc;

namespace Brivitro.Data.Odbc.DataCatalog
{
    public static class Factory
    {
        public static IReader MakeReader(OdbcConnection connection)
        {
            return new BasicReader(connection);
        }
    }
}
