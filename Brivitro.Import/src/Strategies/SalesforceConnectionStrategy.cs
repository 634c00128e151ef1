/*
 * Gets a Salesforce AuthenticationClient for an import database row by delegating to a replaceable
 * static ISalesforceConnectionStrategy. The default strategy returns null, so callers get no
 * client until SetStrategy installs an implementation that produces one.
 */
using Brivitro.Import.Strategies;
using Salesforce.Common;
using Brivitro.Import.Interfaces;

namespace Brivitro.Import.Strategies
{
    public class SalesforceConnectionStrategy
    {
        /// <summary>
        /// Shared by all callers; SetStrategy swaps it for the whole process.
        /// </summary>
        private static ISalesforceConnectionStrategy strategy = new DefaultSalesforceConnectionStrategy();
        public static void SetStrategy(ISalesforceConnectionStrategy strategy)
        {
            SalesforceConnectionStrategy.strategy = strategy;
        }

        public static AuthenticationClient GetSalesforceInteractiveSignInResult(IImportDatabaseRow databaseRow)
        {
            return strategy.GetSalesforceInteractiveSignInResult(databaseRow);
        }
    }

    public class DefaultSalesforceConnectionStrategy : ISalesforceConnectionStrategy
    {
        public virtual AuthenticationClient GetSalesforceInteractiveSignInResult(IImportDatabaseRow databaseRow)
        {
            return null;
        }
    }
}
