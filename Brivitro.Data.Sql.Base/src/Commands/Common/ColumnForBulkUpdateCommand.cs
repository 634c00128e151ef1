/*
 * Adds two flags, IsPrimaryKey and IsForUpdate, to the bulk column description for bulk updates.
 */
namespace Brivitro.Data.Sql.Base.Commands.Common
{
	public class ColumnForBulkUpdateCommand<T> : ColumnForBulkCommand<T>
	{
		public bool IsPrimaryKey { get; set; }
		public bool IsForUpdate { get; set; }
	}
}
