/*
 * Pairs a value with its count of occurrences; the debugger shows it as "value: count".
 */
using System.Diagnostics;

namespace Brivitro.DataSources.Base.DataProfiling.Model.Base
{
	[DebuggerDisplay("{Value}: {Count}")]
	public class ValueWithCount<T>
	{
		public T Value { get; set; }
		public long Count { get; set; }
	}
}
