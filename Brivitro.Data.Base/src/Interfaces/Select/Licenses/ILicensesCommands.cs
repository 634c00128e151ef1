/*
 * Declares one lookup that maps a login string to an int license id.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Select.Licenses
{
    public interface ILicensesCommands
    {
        int GetLicenseId(string login, DbTransaction transaction = null);
    }
}
