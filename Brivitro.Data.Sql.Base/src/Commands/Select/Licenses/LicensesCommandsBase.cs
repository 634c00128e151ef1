/*
 * Looks up the numeric license id for a login through the inherited GetCommand of the
 * "Select.Licenses" group. It binds login as a parameter and reads one scalar value as an int,
 * inside the caller's transaction when one is given.
 */
using Brivitro.Data.Base.Interfaces.Select.Licenses;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Commands.Select.Licenses;

public class LicensesCommandsBase<ConnectionType>
    : CommandsBase<ConnectionType>, ILicensesCommands
    where ConnectionType : DbConnection, new()
{
    public LicensesCommandsBase(ConfigurationDataBase configurationData)
        : base(configurationData, "Select.Licenses")
    { }

    public int GetLicenseId(string login, DbTransaction transaction = null)
    {
        return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
            .AddParameter("login", login)
            .ExecuteScalarManaged<int>();
    }
}
