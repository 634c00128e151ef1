/*
 * Builds the rule instance repository data for a table from its stored record. When no table has
 * the given id, it returns an error Result instead.
 */
using Brivitro.DataQuality.Models;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.App.DataQuality.Services
{
    public class TableRepositoryDataProvider
    {
        private readonly App.Data.MetadataServer.IUnitOfWork unitOfWork;

        public TableRepositoryDataProvider(App.Data.MetadataServer.IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public Result<RuleInstanceObjectRepositoryData> GetObjectRepositoryData(int objectId, SharedDatabaseTypeEnum.DatabaseType databaseType)
        {
            var table = unitOfWork.Table.Get(objectId);

            if (table == null)
            {
                return Result.Error<RuleInstanceObjectRepositoryData>($"Table with ID {objectId} not found.");
            }

            // For tables the first three constructor arguments are null. The name, schema, id and
            // status come from the record, and databaseType is passed through unchanged.
            return Result.Success(new RuleInstanceObjectRepositoryData(null, null, null, table.Name,
                table.Schema, table.Id, table.Status, databaseType));
        }
    }
}
