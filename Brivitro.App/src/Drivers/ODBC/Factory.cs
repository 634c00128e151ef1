using System;
using System.IO;
using Brivitro.App.Drivers.ODBC.Repositories;
using Brivitro.App.Drivers.ODBC.ValueObjects;

namespace Brivitro.App.Drivers.ODBC
{
    /// <summary>
    /// Where ODBC drivers come from: the repository of this computer (the user's application data
    /// folder, Brivitro/Drivers/ODBC) and the empty driver used when none is chosen.
    /// </summary>
    static class Factory
    {
        public static IRepository GetLocalRepository()
        {
            var root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Brivitro", "Drivers", "ODBC");
            return new LocalRepository(root);
        }

        /// <summary>
        /// A driver without queries: every query it gives is empty, so an import through it reads
        /// nothing.
        /// </summary>
        public static Driver MakeEmptyDriver()
        {
            return new Driver(new DriverMetaFile(string.Empty, string.Empty), new DriverQueries());
        }
    }
}
