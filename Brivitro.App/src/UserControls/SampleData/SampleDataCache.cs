/*
 * Holds sampled data and its column profiles in one static dictionary shared by the whole process,
 * keyed by SampleDataCacheKey. Callers store results with AddOrUpdate and read them back with Get.
 */
using Brivitro.Model.Data.DataProfiling;
using System.Collections.Generic;

namespace Brivitro.App.UserControls.SampleData {
	public static class SampleDataCache {
		private static readonly Dictionary<SampleDataCacheKey, SampleDataCacheValue> cache = new Dictionary<SampleDataCacheKey, SampleDataCacheValue>();

		/// <summary>
		/// A second call with an equal key replaces the stored value, where Dictionary.Add alone
		/// would throw.
		/// </summary>
		public static void AddOrUpdate(SampleDataCacheKey sampleDataCacheKey, SampleDataCacheValue sampleData) {
			if(cache.ContainsKey(sampleDataCacheKey))
				cache[sampleDataCacheKey] = sampleData;
			else
				cache.Add(sampleDataCacheKey, sampleData);
		}

		/// <summary>
		/// A missing key yields null rather than an exception, so callers must check for null.
		/// </summary>
		public static SampleDataCacheValue Get(SampleDataCacheKey sampleDataCacheKey) {
			return cache.ContainsKey(sampleDataCacheKey)
				? cache[sampleDataCacheKey]
				: null;
		}
	}

	public class SampleDataCacheValue {
		public List<ColumnProfiledDataObject> Columns { get; private set; }
		public Brivitro.DataSources.Base.DataProfiling.Model.SampleData SampleData { get; private set; }

		public SampleDataCacheValue(List<ColumnProfiledDataObject> columns, Brivitro.DataSources.Base.DataProfiling.Model.SampleData sampleData) {
			Columns = columns;
			SampleData = sampleData;
		}

		public override string ToString() {
			// When Columns or SampleData is null, its count prints as blank instead of throwing.
			return $"Sample data columns count: {Columns?.Count}, row count: { SampleData?.Values.Length}";
		}
	}
}
