/*
 * Plain exception type that carries just the message it is given.
 */
namespace Brivitro.Data.Odbc.Exceptions
{
    public class DataSourceWizardException : System.Exception
    {
        public DataSourceWizardException(string msg) : base(msg)
        {

        }
    }
}
