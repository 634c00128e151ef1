/*
 * Holds user-facing message text for failures when connecting to SAP BusinessObjects web services.
 */
namespace Brivitro.Import.Helpers.SAP;

public static class SapBusisnessObjectsExceptionsHandler
{
    /// <summary>
    /// An expression-bodied property, so it returns the same text on every read. The text has
    /// inline anchor markup for display.
    /// </summary>
    public static string WEB_SERVICE_NOT_FOUND_MESSAGE =>
        "The web service endpoints could not be found at the provided address. Please verify the address — more details can be found in the <a href=https://docs.vendor.example/sap-businessobjects>documentation</a> under the section Checking SAP Business BI RESTful Web Services URL.";
}
