/*
 * Contract for a store of ODBC Driver values, with lookup by string uid, by driver or by
 * DriverMetaFile, and listing of metadata files.
 */
using System.Collections.Generic;
using Brivitro.App.Drivers.ODBC.ValueObjects;

namespace Brivitro.App.Drivers.ODBC.Repositories
{
    interface IRepository
    {
        void Store(Driver driver);
        bool Has(string uid);
        bool Has(Driver driver);
        Driver Load(string uid);
        Driver Load(DriverMetaFile meta);
        IEnumerable<DriverMetaFile> List();
    }
}
