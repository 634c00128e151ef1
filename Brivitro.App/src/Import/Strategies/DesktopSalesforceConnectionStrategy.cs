/*
 * Desktop connection strategy that keeps the default Salesforce behaviour and replaces only the
 * interactive sign-in, delegating it to SalesforceConnectionHelper with the given database row.
 */
using Salesforce.Common;
using Brivitro.Import.Interfaces;
using Brivitro.App.Helpers.Salesforce;

namespace Brivitro.App.Import.Strategies
{
    public class DesktopSalesforceConnectionStrategy : Brivitro.Import.Strategies.DefaultSalesforceConnectionStrategy, Brivitro.Import.Strategies.ISalesforceConnectionStrategy
    {
        public override AuthenticationClient GetSalesforceInteractiveSignInResult(IImportDatabaseRow databaseRow)
        {
            return SalesforceConnectionHelper.GetSalesforceInteractiveSignInResult(databaseRow);
        }
    }
}
