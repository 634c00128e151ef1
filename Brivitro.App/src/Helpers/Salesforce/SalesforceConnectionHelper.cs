/*
 * Shows a modal interactive Salesforce sign-in form, passing whether the row's Param4 equals the
 * string "true". Once the dialog closes, returns the form's authentication client.
 */
using Brivitro.App.Forms.Salesforce;
using Brivitro.Import.Interfaces;
using Salesforce.Common;
using System.Windows.Forms;

namespace Brivitro.App.Helpers.Salesforce
{
    public static class SalesforceConnectionHelper
    {
        public static AuthenticationClient GetSalesforceInteractiveSignInResult(IImportDatabaseRow databaseRow)
        {
            var interactiveSignIn = new SalesforceInteractiveSignInForm(databaseRow.Param4 == "true");
            interactiveSignIn.ShowDialog();
            return interactiveSignIn.GetAuthenticationClient();
        }
    }
}
