/*
 * Describes one column of a bulk command: its name, its Type, and a FillData delegate that turns
 * each T item into an object.
 */
using System;

namespace Brivitro.Data.Sql.Base.Commands.Common
{
	public class ColumnForBulkCommand<T>
	{
		public string Name { get; set; }
		public Type Type { get; set; }
		public Func<T, object> FillData { get; set; }
	}
}
