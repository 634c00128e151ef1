/*
 * Repository for Triggers rows that returns the triggers of one table, ordered by name and
 * projected to TriggerObject with AutoMapper inside the query.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.Tables.Triggers;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public sealed class TriggersRepository : Repository<Triggers>, ITriggersRepository
    {
        private readonly IMapper mapper;
        /// <summary>
        /// Status value that marks a trigger as deleted; GetNotDeletedTableTriggers filters it out.
        /// </summary>
        private const string DELETED_STATUS = "D";

        public TriggersRepository(RepositoryDbContext context, IMapper mapper) : base(context)
        {
            this.mapper = mapper;
        }

        /// <summary>
        /// Skips triggers whose Status equals the deleted marker; a null Status may compare
        /// differently in SQL than in C#.
        /// </summary>
        public List<TriggerObject> GetNotDeletedTableTriggers(int tableId)
        {
            var triggers = new List<TriggerObject>();

            triggers.AddRange(table
                .Where(trigger => trigger.TableId == tableId && trigger.Status != DELETED_STATUS)
                .OrderBy(trigger => trigger.Name)
                .ProjectTo<TriggerObject>(mapper.ConfigurationProvider));

            return triggers;
        }

        /// <summary>
        /// Unlike the method above, this includes triggers marked deleted.
        /// </summary>
        public List<TriggerObject> GetTableTriggers(int tableId)
        {
            var triggers = new List<TriggerObject>();
            triggers.AddRange(table
                .Where(trigger => trigger.TableId == tableId).OrderBy(trigger => trigger.Name)
                .ProjectTo<TriggerObject>(mapper.ConfigurationProvider));
            return triggers;
        }
    }
}
