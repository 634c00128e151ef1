/*
 * Row from the ODBC Views schema, with Table's fields and classification.
 */
namespace Brivitro.Data.Odbc.DataCatalog.Objects
{
    public class View : Table
    {
    }
}
