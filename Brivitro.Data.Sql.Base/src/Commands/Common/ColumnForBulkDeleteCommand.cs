/*
 * Extends the bulk column description with a WhereClauseType and a Value for bulk deletes.
 */
namespace Brivitro.Data.Sql.Base.Commands.Common
{
	public class ColumnForBulkDeleteCommand<T> : ColumnForBulkCommand<T>
	{
		public WhereClauseType WhereClauseType { get; set; }
		public object Value { get; set; }
	}
}
