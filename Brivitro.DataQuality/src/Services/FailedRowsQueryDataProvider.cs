/*
 * Turns a rule instance's failed-rows settings into a FailedRowsQueryData holding the row limit,
 * id columns, optional additional columns and optional sort columns. The public entry point
 * resolves query builder helpers for the database type and hands off to the overload that does the
 * work. That overload validates first, then runs the id column text and any additional column text
 * through the data fields processor, and any sort text through the sort fields processor. The
 * first failing step ends the call with that step's errors. Any exception is returned as an error
 * result instead of being thrown.
 */
using System;

using Brivitro.DataQuality.Models.FailedRows.Providers;
using Brivitro.DataQuality.Services.FailedRowsProcessors;
using Brivitro.DataSources.QueryBuilders;
using Brivitro.DataSources.QueryBuilders.Interfaces;
using static Brivitro.Shared.Enums.SharedDatabaseTypeEnum;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.DataQuality.Services
{
	internal sealed class FailedRowsQueryDataProvider : IFailedRowsQueryDataProvider
	{
		/// <summary>
		/// Applied only when the context leaves FailedRowsLimit null; an explicit value, including
		/// 0, is kept as given.
		/// </summary>
		private const int DEFAULT_FAILED_ROWS_LIMIT = 1000;

		private IFailedRowDataFieldsProcessor failedRowDataFieldsProcessor;
		private IFailedRowSortFieldsProcessor failedRowSortFieldsProcessor;

		public FailedRowsQueryDataProvider(
			IFailedRowDataFieldsProcessor failedRowDataFieldsProcessor,
			IFailedRowSortFieldsProcessor failedRowSortFieldsProcessor)
		{
			this.failedRowDataFieldsProcessor = failedRowDataFieldsProcessor;
			this.failedRowSortFieldsProcessor = failedRowSortFieldsProcessor;
		}

		public Result<FailedRowsQueryData> GetFailedRowsQueryData(
			FailedRowsQueryProviderContext context,
			DatabaseType databaseType)
		{
			IQueryBuilderHelpers queryBuilderHelpers = QueryBuilderFactory.GetQueryBuilder(databaseType);

			return GetFailedRowsQueryData(context, databaseType, queryBuilderHelpers);
		}

		public Result<FailedRowsQueryData> GetFailedRowsQueryData(
			FailedRowsQueryProviderContext context,
			DatabaseType databaseType,
			IQueryBuilderHelpers queryBuilderHelpers)
		{
			try
			{
				// Validation runs first so that a null context or null helpers is reported as an
				// error before either is dereferenced below.
				Result validationResult = Validate(context, queryBuilderHelpers);
				if (validationResult.IsFailure)
				{
					return Result.From<FailedRowsQueryData>(validationResult, null);
				}

				// With saving switched off the call succeeds with null data, so a successful
				// result can still carry no query data.
				if (!context.SaveFailedRows)
				{
					return Result<FailedRowsQueryData>.Success(null);
				}

				var queryData = new FailedRowsQueryData
				{
					FailedRowsLimit = context.FailedRowsLimit ?? DEFAULT_FAILED_ROWS_LIMIT
				};

				// The same data fields processor handles both the id and the additional column
				// lists; only the label string passed here tells the two calls apart.
				var failerRowIdsColumnsDataResult = failedRowDataFieldsProcessor.Process(context.FailedRowsColumnsId, "ids", databaseType, queryBuilderHelpers);
				if (failerRowIdsColumnsDataResult.IsFailure)
				{
					return Result.From<FailedRowsQueryData>(failerRowIdsColumnsDataResult, null);
				}

				// Id columns are always processed when saving is on, because Validate has already
				// rejected a blank FailedRowsColumnsId in that case.
				queryData.FailedRowIdDataFields.AddRange(failerRowIdsColumnsDataResult.Data);

				// Blank or whitespace-only additional column text is skipped, so
				// FailedRowAdditionalDataFields stays as it was created.
				if (!String.IsNullOrWhiteSpace(context.FailedRowsColumnsAdditional))
				{
					var failedRowAdditionalColumnsDataResult = failedRowDataFieldsProcessor.Process(context.FailedRowsColumnsAdditional, "additional", databaseType, queryBuilderHelpers);
					if (failedRowAdditionalColumnsDataResult.IsFailure)
					{
						return Result.From<FailedRowsQueryData>(failedRowAdditionalColumnsDataResult, null);
					}

					queryData.FailedRowAdditionalDataFields.AddRange(failedRowAdditionalColumnsDataResult.Data);
				}

				// Sorting is optional in the same way; without sort text FailedRowSortFields is
				// left untouched.
				if (!String.IsNullOrWhiteSpace(context.FailedRowsColumnsSorting))
				{
					var failedRowSortColumnsDataResult = failedRowSortFieldsProcessor.Process(context.FailedRowsColumnsSorting, databaseType, queryBuilderHelpers);
					if (failedRowSortColumnsDataResult.IsFailure)
					{
						return Result.From<FailedRowsQueryData>(failedRowSortColumnsDataResult, null);
					}

					queryData.FailedRowSortFields.AddRange(failedRowSortColumnsDataResult.Data);
				}

				return Result.Success(queryData);
			}
			catch (Exception ex)
			{
				// Exceptions from the processors or list updates end up here, and only their
				// message text is kept in the error.
				return Result.Error<FailedRowsQueryData>($"Failed to get rule instance failed rows query data: {ex.Message}", ErrorLevel.Error);
			}
		}

		/// <summary>
		/// Checks run in order (null context, null helpers, then missing id columns) and the first
		/// failure is returned; the id check only applies when SaveFailedRows is true.
		/// </summary>
		private Result Validate(
			FailedRowsQueryProviderContext context,
			IQueryBuilderHelpers queryBuilderHelpers)
		{
			if (context == null)
			{
				return Result.Error($"Failed rows query data provider context is null.", ErrorLevel.Error);
			}

			if (queryBuilderHelpers == null)
			{
				return Result.Error($"Query builder helpers is null.", ErrorLevel.Error);
			}

			if (context.SaveFailedRows && String.IsNullOrWhiteSpace(context.FailedRowsColumnsId))
			{
				return Result.Error($"Failed rows columns ids are not defined in the rule instance.", ErrorLevel.Error);
			}

			return Result.Success();
		}
	}
}
