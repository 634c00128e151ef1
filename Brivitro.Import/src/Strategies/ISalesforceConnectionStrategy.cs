/*
 * Returns a Salesforce.Common AuthenticationClient from an interactive sign-in for a database row.
 */
using Salesforce.Common;
using Brivitro.Import.Interfaces;

namespace Brivitro.Import.Strategies;

public interface ISalesforceConnectionStrategy
{
    AuthenticationClient GetSalesforceInteractiveSignInResult(IImportDatabaseRow databaseRow);
}
