/*
 * Contract a data source implements to profile one table or view at a time: sampling rows,
 * counting rows, computing value, length and date statistics, tallying content categories and
 * frequent values, and checking whether a column is encrypted. Every method except
 * KeepAndUseOneConnection is asynchronous, takes a CancellationToken and accepts an optional
 * DbTransaction. All of those except CheckIfColumnIsEncrypted also accept a statsWhereFilter
 * string. Results come back as the DataProfiling model types.
 */
using Brivitro.DataSources.Base.DataProfiling.Model;
using Brivitro.DataSources.Base.Models;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.DataSources.Base.Interfaces
{
	public interface IDataProfilingCommandsSet
    {
        /// <summary>
        /// Takes and returns nothing; any effect it has on how later calls share a connection lies
        /// in the implementation.
        /// </summary>
        void KeepAndUseOneConnection();
        /// <summary>
        /// Samples several fields in one call into SampleData's parallel FieldNames and Values
        /// arrays, and each ProfilingField carries flags an implementation can use per field. In
        /// positional calls, transaction comes before objectIsView and statsWhereFilter here, the
        /// reverse of the other methods.
        /// </summary>
        Task<SampleData> GetObjectSampleData(string objectSchema, string objectName, List<ProfilingField> fieldNames, int? maxResults, CancellationToken cancellationToken, long rowsCount, bool returnOnlyNotNullValues, DbTransaction transaction = null, bool objectIsView = false, string statsWhereFilter = null);
        Task<long> GetObjectRowsCount(string objectSchema, string objectName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null);
		/// <summary>
		/// Adds fieldName between the object name and the token, the same shape as the per-field
		/// methods that follow.
		/// </summary>
		Task<long> GetColumnRowsCount(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null);

        /// <summary>
        /// The numeric minimum, maximum, average, standard deviation and variance all arrive as
        /// nullable floats.
        /// </summary>
        Task<NumericFieldGeneralStatistics> GetNumericFieldValuesStatistics(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null);
        Task<StringFieldGeneralStatistics> GetStringFieldValuesStatistics(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null);
        /// <summary>
        /// Returns statistics over value lengths rather than values: bounds as nullable longs,
        /// spread as nullable floats.
        /// </summary>
        Task<StringFieldLenghtGeneralStatistics> GetStringFieldValuesLengthStatistics(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null);
        /// <summary>
        /// The String and Any variants both return per-category counts whose labels come from
        /// FieldValueContentTypeEnum.
        /// </summary>
        Task<IEnumerable<ValueContentTypeStatistics>> GetStringFieldValueContentTypesCountsStatistics(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null);
        Task<IEnumerable<ValueContentTypeStatistics>> GetAnyFieldValueContentTypesCountsStatistics(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null);
        /// <summary>
        /// Dates get only a minimum and maximum, with no average or spread.
        /// </summary>
        Task<DateFieldGeneralStatistics> GetDateFieldValuesStatistics(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null);
		Task<long> GetRecordsWithDefaultValueCount(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null);
		Task<long> GetRecordsWithUniqueValueCount(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null);
        /// <summary>
        /// maxResults is nullable; what a null limit returns is left to the implementation.
        /// </summary>
        Task<IEnumerable<StringValueWithCount>> GetStringFieldMostCommonlyUsedValues(string objectSchema, string objectName, string fieldName, int? maxResults, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null);
        Task<IEnumerable<StringValueWithCount>> GetAnyFieldMostCommonlyUsedValues(string objectSchema, string objectName, string fieldName, int? maxResults, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null);
        /// <summary>
        /// Returns lengths paired with counts, both as non-nullable ints and longs.
        /// </summary>
        Task<IEnumerable<IntValueWithCount>> GetStringValuesLenghts(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null);
        /// <summary>
        /// Hour, year and month breakdowns use nullable ints, so a null bucket is possible, while
        /// day of week uses a nullable DayOfWeek.
        /// </summary>
        Task<IEnumerable<NullableIntValueWithCount>> GetDateValuesHours(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null);
        Task<IEnumerable<DayOfWeekValueWithCount>> GetDateValuesDayOfWeeks(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null);
        Task<IEnumerable<NullableIntValueWithCount>> GetDateValuesYears(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null);
        Task<IEnumerable<NullableIntValueWithCount>> GetDateValuesMonths(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null);
        /// <summary>
        /// Takes the column name first, before schema and object, and has no statsWhereFilter.
        /// </summary>
        Task<bool> CheckIfColumnIsEncrypted(string columnFieldName, string objectSchema, string objectName, CancellationToken cancellationToken, DbTransaction transaction = null);

        /// <summary>
        /// The Converted methods mirror their unsuffixed namesakes in parameters and return types,
        /// so callers can switch between the two per field.
        /// </summary>
        Task<long> GetRecordsWithUniqueValueCountConverted(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null);
        Task<IEnumerable<StringValueWithCount>> GetStringFieldMostCommonlyUsedValuesConverted(string objectSchema, string objectName, string fieldName, int? maxResults, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null);
        Task<IEnumerable<ValueContentTypeStatistics>> GetStringFieldValueContentTypesCountsStatisticsConverted(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null);
        Task<StringFieldLenghtGeneralStatistics> GetStringFieldValuesLengthStatisticsConverted(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null);
        Task<StringFieldGeneralStatistics> GetStringFieldValuesStatisticsConverted(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null);
        Task<IEnumerable<IntValueWithCount>> GetStringValuesLenghtsConverted(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null);

        /// <summary>
        /// Returns value frequencies as nullable doubles with counts; it is the only method here
        /// with the Async suffix.
        /// </summary>
        Task<IEnumerable<NullableDoubleValueWithCount>> GetFieldValuesDistributionAsync(string objectSchema, string objectName, string fieldName, CancellationToken cancellationToken, string statsWhereFilter = null, DbTransaction transaction = null);
    }
}
