/*
 * Rejects a run when the repository object data is missing, or when its column or table carries
 * the delete status. The column is checked before the table, and the first problem found is the
 * one returned.
 */
using Brivitro.DataQuality.Models;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.DataQuality.Services
{
	public class RuleInstanceRunValidator : IRuleInstanceRunValidator
	{
		/// <summary>
		/// Status value that marks a deleted object in the repository; it is compared by exact
		/// string equality.
		/// </summary>
		public const string OBJECTS_DELETE_STATUS = "D";

		public Result Validate(RuleInstanceObjectRepositoryData objectRepositoryData)
		{
			if (objectRepositoryData == null)
				return Result.Error($"Object repository data is null.", ErrorLevel.Error);
			if (objectRepositoryData.ColumnStatus == OBJECTS_DELETE_STATUS)
				return Result.Error($"Column '{objectRepositoryData.ColumnName}' ({objectRepositoryData.ColumnId}) " +
					$"is marked as deleted in the repository.", ErrorLevel.Error);
			if (objectRepositoryData.TableStatus == OBJECTS_DELETE_STATUS)
				return Result.Error($"Table '{objectRepositoryData.TableName}' ({objectRepositoryData.TableId}) " +
					$"is marked as deleted in the repository.", ErrorLevel.Error);
			return Result.Success();
		}
	}
}
