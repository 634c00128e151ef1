/*
 * Lists the web addresses the installer uses: a privacy statement and the sources for downloading
 * the SQL Server Express setup program.
 */
using System.Collections.Generic;

namespace Brivitro.SQLServerExpressInstaller.Data
{
    public static class Links
    {
        public const string PRIVACY_STATEMENT_LINK = "https://privacy.microsoft.com/en-us/privacystatement";

        public static IEnumerable<string> DownloadSSEIUrls { get; } = new[]
        {
            "https://download.microsoft.com/download/7/f/8/7f8a9c43-8c8a-4f7c-9f92-83c18d96b681/SQL2019-SSEI-Expr.exe",
            "https://go.microsoft.com/fwlink/p/?linkid=866658"
        };
    }
}
