/*
 * Declares the repository over UserConnections. Its one query builds a PersonalSettingsObject from
 * a license id and a database id.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.Glossary;
using Brivitro.Model.Data.PersonalSettings;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public interface IUserConnectionsRepository : IRepository<UserConnections>
    {
        PersonalSettingsObject GetPersonalSettings(int licenseId, int databaseId);
    }
}
