/*
 * Finds Databases rows by title and hands the title-number lookup to the shared Commands helper
 * instead of this context.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Data.DataAccess.LocalDatabase.Repositories;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;



namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public sealed class ManualDatabaseRepository : Repository<Databases>, IManualDatabaseRepository
    {
        public ManualDatabaseRepository(RepositoryDbContext context) : base(context) { }

        /// <summary>
        /// Returns null when no row has this exact title; if several match, whichever the database
        /// yields first.
        /// </summary>
        public Databases GetByTitle(string title)
        {
            return table.FirstOrDefault(d => d.Title == title);
        }

        /// <summary>
        /// No context is passed to the helper, so this result does not come from this repository's
        /// context.
        /// </summary>
        public List<string> GetTItleExistingNumbers(string title)
        {
            return Commands.Select.ManualDatabases.GetTitleExistingNumbers(title);
        }
    }
}
