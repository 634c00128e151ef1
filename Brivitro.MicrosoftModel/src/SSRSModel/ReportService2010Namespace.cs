namespace Brivitro.MicrosoftModel.SSRSModel
{
    /// <summary>
    /// XML namespace of the report server's ReportService2010 SOAP endpoint.
    /// </summary>
    internal static class ReportService2010Namespace
    {
        public const string Value = "http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer";
    }
}
