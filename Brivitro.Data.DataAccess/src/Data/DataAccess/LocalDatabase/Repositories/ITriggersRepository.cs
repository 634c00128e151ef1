/*
 * Declares the repository for Triggers, returning TriggerObject lists per table id: either all
 * triggers, or only those not deleted.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.Tables.Triggers;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public interface ITriggersRepository : IRepository<Triggers>
    {
        List<TriggerObject> GetTableTriggers(int tableId);
        List<TriggerObject> GetNotDeletedTableTriggers(int tableId);
    }
}
