using Brivitro.Repository.EntityFrameworkModel.Context;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    using Repository = Brivitro.Data.DataAccess.LocalDatabase.Base.Repository;

    /// <summary>
    /// The import staging tables of a documentation, written and cleared through the shared
    /// command layer of the repository context.
    /// </summary>
    public sealed class ImportTablesDB : Repository, IImportTablesDB
    {
        public ImportTablesDB(RepositoryDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Empties the staging rows that the given import (update) of the documentation wrote.
        /// </summary>
        public void TruncateImportTables(int databaseId, int updateId)
        {
            Commands.Manipulation.ImportTables.TruncateTmpImportTables(databaseId, updateId);
        }
    }
}
