/*
 * Prepares and runs query processing for one rule instance. Provide first builds a director
 * context from the instance and its repository object data. Building the context parses the stored
 * parameters and maps the rule definition and the object data through the injected mapper. The
 * context is then passed to the processing director, together with options and the query builder
 * helpers taken from the prerequisites. Any failure while building the context is returned as an
 * error result, and the director is never called.
 */
using System;
using System.Collections.Generic;

using AutoMapper;

using Brivitro.DataQuality.Models;
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.DataQuality.Models.JsonParsers;
using Brivitro.DataQuality.Services.InstanceQueryProcessors;
using Brivitro.DataQuality.Services.JsonParsers;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.DataQuality.Services.QueriesProviders
{
	internal sealed class RuleInstanceQueryProvider : IRuleInstanceQueryProvider
	{
		private IInstanceQueryProcessingDirector instanceQueryProcessingDirector;
		private IMapper mapper;

		public RuleInstanceQueryProvider(
			IInstanceQueryProcessingDirector instanceQueryProcessingDirector,
			IMapper mapper)
		{
			this.instanceQueryProcessingDirector = instanceQueryProcessingDirector;
			this.mapper = mapper;
		}

		public Result<InstanceQueryProcessedData> Provide(
			DqRuleInstances columnInstance,
			DataQualityPrerequisites dataQualityPrerequisites,
			RuleInstanceObjectRepositoryData objectRepositoryData)
		{
			var getProcessingDirectorContextResult = GetProcessingDirectorContext(
				columnInstance,
				objectRepositoryData);
			if (getProcessingDirectorContextResult.IsFailure)
			{
				return Result.From<InstanceQueryProcessedData>(getProcessingDirectorContextResult, null);
			}

			// The CLR assembly flag is read from the same helpers object that is passed to the
			// director, so the option and the builder always agree.
			var queryProcessingOptions = new InstanceQueryProcessingOptions(
				dataQualityPrerequisites.QueryBuilderHelpers.UseBrivitroCLRAssembly);
			return instanceQueryProcessingDirector.Process(
				getProcessingDirectorContextResult.Data,
				queryProcessingOptions,
				dataQualityPrerequisites.QueryBuilderHelpers);
		}

		private Result<InstanceQueryProcessingDirectorContext> GetProcessingDirectorContext(
			DqRuleInstances columnInstance,
			RuleInstanceObjectRepositoryData objectRepositoryData)
		{
			// Each null check and the parameter parsing return a specific error rather than
			// throwing, so Provide can pass the failure straight back.
			if (columnInstance == null)
			{
				return Result.Error<InstanceQueryProcessingDirectorContext>($"Column instance is null.", ErrorLevel.Error);
			}
			if (objectRepositoryData == null)
			{
				return Result.Error<InstanceQueryProcessingDirectorContext>($"Object repository data is null.", ErrorLevel.Error);
			}
			// The raw parameters string is included in the error message so the input that failed
			// to parse can be seen.
			if (!RuleInstanceParametersParser.TryDeserialize(columnInstance.Parameters, out IReadOnlyList<RuleInstanceParameter> parameters))
			{
				return Result.Error<InstanceQueryProcessingDirectorContext>(
					$"Failed to deserialize rule instance parameters ({columnInstance.Parameters}).",
					ErrorLevel.Error);
			}

			// Instance-level settings (parameters, filter SQL, null handling) are copied directly,
			// while the rule definition and the object data are converted by the mapper.
			var processorContext = new InstanceQueryProcessingDirectorContext
			{
				ParametersInfo = new InstanceQueryProcessingInstanceInfo()
				{
					Parameters = parameters,
					RuleFilter = columnInstance.FilterSql,
					NullIsError = columnInstance.NullIsError,
				},
				DefinitionInfo = mapper.Map<InstanceQueryProcessingDefinitionInfo>(columnInstance.Rule),
				ObjectInfo = mapper.Map<InstanceQueryProcessingObjectInfo>(objectRepositoryData),
			};

			return Result.Success(processorContext);
		}
	}
}
