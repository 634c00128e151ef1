/*
 * Loads a column together with its owning table through the unit of work. It then packs the
 * column's query name, ids, statuses and table location into a result for rule instances. When
 * either record is missing it returns an error result instead of throwing.
 */
using System;
using System.Linq;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data.MetadataServer;
using Brivitro.Data.Base.Tools;
using Brivitro.DataQuality.Models;
using Brivitro.DataSources.Common.Enums;
using Brivitro.DataSources.Common.Helpers;
using Brivitro.DataSources.Factories;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Tools;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Tools;
using Brivitro.Shared.Tools.Utils;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.App.DataQuality.Services
{
	public class ColumnRepositoryDataProvider
	{
		private readonly IUnitOfWork unitOfWork;
		public ColumnRepositoryDataProvider(IUnitOfWork unitOfWork)
		{
			this.unitOfWork = unitOfWork;
		}

		public Result<RuleInstanceObjectRepositoryData> GetObjectRepositoryData(int objectId,
			string objectType,
			SharedDatabaseTypeEnum.DatabaseType databaseType, bool isCustomConnector = false)
		{
			SharedObjectTypeEnum.ObjectType? type = SharedObjectTypeEnum.StringToType(objectType);

			// Include loads the Table navigation in the same query so model.Table is filled in
			// below. FirstOrDefault gives null for an unknown id.
			Brivitro.Repository.EntityFrameworkModel.Models.Columns model = unitOfWork.Column
				.Query()
				.Where(column => column.ColumnId == objectId)
				.Include(column => column.Table)
				.FirstOrDefault();

			if (model == null)
			{
				return Result.Error<RuleInstanceObjectRepositoryData>($"Column with ID {objectId} not found.");
			}

			// This is checked apart from the missing column so the error message says which of the
			// two lookups failed.
			if (model.Table == null)
			{
				return Result.Error<RuleInstanceObjectRepositoryData>($"Table for column with ID {objectId} not found.");
			}

			// The database type and the custom-connector flag pick the profiling dialect, which
			// decides how ColumnNameBuilder forms the query name from the column's name and path.
			// The raw databaseType is still passed on unchanged.
			var profilingDatabaseType = ProfilingDatabaseTypeEnum.GetProfilingDatabaseTypeEnum(databaseType, isCustomConnector);
			var data = new RuleInstanceObjectRepositoryData(ColumnNameBuilder.GetColumnQueryName(model.Name, model.Path, profilingDatabaseType), model.ColumnId, model.Status, model.Table.Name, model.Table.Schema, model.Table.Id, model.Table.Status, databaseType);
			return Result.Success(data);
		}
	}
}
