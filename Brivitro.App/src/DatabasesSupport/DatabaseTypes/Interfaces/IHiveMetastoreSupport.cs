/*
 * Adds to database support a call that lists Hive databases as HiveDatabaseInfo entries, given a
 * connection string and database name, with a splash screen manager and an optional owner form.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using Brivitro.Import.ConnectionHelpers;
using Brivitro.Shared.DatabasesSupport;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces
{
    internal interface IHiveMetastoreSupport : IDatabaseSupport, IDatabaseSupportShared
    {
        List<HiveDatabaseInfo> GetHiveDatabases(string connectionString, SplashScreenManager splashScreenManager, string databaseName, Form owner = null);
    }
}
