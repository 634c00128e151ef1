/*
 * Runs one rule instance from start to finish and records the outcome in a
 * DataQualityRuleInstanceRun. The stages go in a fixed order: check the repository object data
 * result, validate, process the rule instance query, build the run queries, then execute. Each
 * stage's errors are appended to the run's error text and raised through OnErrorOccurred. A
 * failure in any stage before query building ends the run early, but query building errors end it
 * only when no queries came back. Query execution events are not raised here; subscriptions are
 * forwarded to the executor's own events.
 */
using System;
using System.Collections.Generic;

using Brivitro.DataQuality.Enums;
using Brivitro.DataQuality.Models;
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.DataQuality.Services.QueriesProviders;
using Brivitro.DataQuality.Services.Executors;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.DataQuality.Services
{
	internal class RuleInstanceProcessor : IRuleInstanceProcessor
	{
		private readonly IRuleInstanceRunValidator ruleInstanceRunValidator;

		private readonly IRuleInstanceQueryProvider ruleInstanceQueryProvider;
		private readonly IRuleRunQueriesProvider ruleRunQueriesProvider;

		private readonly IRuleInstanceRunExecutor ruleInstanceRunExecutor;

		public event Action<string> OnProcessingStarted;
		public event Action<InstanceQueryProcessedData> OnInstanceQueryProcessed;
		/// <summary>
		/// Handlers attached here are added straight to the executor, so the executor raises them;
		/// with no executor the subscription is dropped without notice.
		/// </summary>
		public event Action<DataQualityQueryType> OnQueryExecutionStarted
		{
			add
			{
				if (ruleInstanceRunExecutor != null)
				{
					ruleInstanceRunExecutor.OnQueryExecutionStarted += value;
				}
			}
			remove
			{
				if (ruleInstanceRunExecutor != null)
				{
					ruleInstanceRunExecutor.OnQueryExecutionStarted -= value;
				}
			}
		}
		/// <summary>
		/// Forwarded to the executor in the same way as OnQueryExecutionStarted.
		/// </summary>
		public event Action<DataQualityQueryType, string> OnQueryExecutionFinished
		{
			add
			{
				if (ruleInstanceRunExecutor != null)
				{
					ruleInstanceRunExecutor.OnQueryExecutionFinished += value;
				}
			}
			remove
			{
				if (ruleInstanceRunExecutor != null)
				{
					ruleInstanceRunExecutor.OnQueryExecutionFinished -= value;
				}
			}
		}
		public event Action<string> OnErrorOccurred;

		public RuleInstanceProcessor(
			IRuleInstanceRunValidator ruleInstanceRunValidator,
			IRuleInstanceQueryProvider ruleInstanceQueryProvider,
			IRuleRunQueriesProvider ruleInstanceRunExecutorBuilder,
			IRuleInstanceRunExecutor ruleInstanceRunExecutor)
		{
			this.ruleInstanceRunValidator = ruleInstanceRunValidator;
			this.ruleInstanceQueryProvider = ruleInstanceQueryProvider;
			// The third constructor argument is stored as the run queries provider.
			this.ruleRunQueriesProvider = ruleInstanceRunExecutorBuilder;
			this.ruleInstanceRunExecutor = ruleInstanceRunExecutor;
		}

		public DataQualityRuleInstanceRun ProcessRuleInstance(
			DqRuleInstances columnInstance,
			DataQualityPrerequisites dataQualityPrerequisites,
			Result<RuleInstanceObjectRepositoryData> objectRepositoryDataResult)
		{
			// Null arguments throw before any run object exists, whereas every later problem is
			// recorded on the returned run.
			if (columnInstance == null)
			{
				throw new ArgumentNullException(nameof(columnInstance));
			}
			if (dataQualityPrerequisites == null)
			{
				throw new ArgumentNullException(nameof(dataQualityPrerequisites));
			}
			if (objectRepositoryDataResult == null)
			{
				throw new ArgumentNullException(nameof(objectRepositoryDataResult));
			}

			// The run is created outside the try so the finally block can stamp its end time on
			// every path, including early returns and exceptions.
			var ruleInstanceRun = new DataQualityRuleInstanceRun();
			try
			{
				// The progress label combines the rule name with the instance id, for example
				// "NotNull (42)"; a null Rule here falls into the catch below.
				OnProcessingStarted?.Invoke($"{columnInstance.Rule.Name} ({columnInstance.RuleInstanceId})");

				// A failed repository lookup is recorded on the run, and nothing is validated,
				// processed or executed.
				if (objectRepositoryDataResult.IsFailure)
				{
					ProcessErrors(ruleInstanceRun, objectRepositoryDataResult.Errors);

					return ruleInstanceRun;
				}
				var objectRepositoryData = objectRepositoryDataResult.Data;

				var validationResult = ruleInstanceRunValidator.Validate(objectRepositoryData);
				if (validationResult.IsFailure)
				{
					ProcessErrors(ruleInstanceRun, validationResult.Errors);

					return ruleInstanceRun;
				}

				var queryProcessingResult = ruleInstanceQueryProvider.Provide(columnInstance, dataQualityPrerequisites, objectRepositoryData);
				if (queryProcessingResult.IsFailure)
				{
					ProcessErrors(ruleInstanceRun, queryProcessingResult.Errors);

					return ruleInstanceRun;
				}
				var queryProcessingData = queryProcessingResult.Data;
				OnInstanceQueryProcessed?.Invoke(queryProcessingData);

				var queryResult = ruleRunQueriesProvider.Provide(columnInstance, dataQualityPrerequisites, objectRepositoryData, queryProcessingData);
				// Query building errors are recorded but do not stop the run by themselves; the
				// run continues whenever queries were still returned.
				if (queryResult.IsFailure)
				{
					ProcessErrors(ruleInstanceRun, queryResult.Errors);
				}
				var queries = queryResult.Data;
				if (queries == null)
				{
					return ruleInstanceRun;
				}
				// Processed query data is attached only once there are queries to execute, so
				// every earlier return leaves it unset.
				ruleInstanceRun.InstanceQueryProcessedData = queryProcessingData;

				// Whether the rule type is custom SQL is passed to the executor as a plain flag.
				var executionResult = ruleInstanceRunExecutor.Execute(queries, dataQualityPrerequisites.DataQualityCommandsSet, columnInstance.Rule.Type == "CUSTOM_SQL");
				// Execution errors are recorded, but the execution data is still stored as the run
				// result.
				if (executionResult.Errors?.Count > 0)
				{
					ProcessErrors(ruleInstanceRun, executionResult.Errors);
				}
				ruleInstanceRun.Result = executionResult.Data;
			}
			catch (Exception ex)
			{
				// An unexpected exception is recorded and reported like a stage error, and the
				// partly filled run is still returned below.
				ruleInstanceRun.Errors.Append(ex.Message);
				OnErrorOccurred?.Invoke(ex.Message);
			}
			finally
			{
				ruleInstanceRun.EndTimeUtc = DateTime.UtcNow;
			}

			return ruleInstanceRun;
		}

		/// <summary>
		/// Each error message is written on its own line of the run's error text and raised once
		/// through OnErrorOccurred; a null or empty list changes nothing.
		/// </summary>
		private void ProcessErrors(DataQualityRuleInstanceRun ruleInstanceRun, IList<ResultError> errors)
		{
			if (errors == null || errors.Count == 0)
			{
				return;
			}

			foreach (var error in errors)
			{
				ruleInstanceRun.Errors.AppendLine(error.Message);

				OnErrorOccurred?.Invoke(error.Message);
			}
		}
	}
}
