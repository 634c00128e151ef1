/*
 * Groups the per-database command sets that run profiling, primary/foreign key tests, basic
 * statistics and data quality queries, together with the query builder helpers and the database
 * type they were built for. Four constructors take growing subsets of these parts. Any set a
 * constructor does not take stays null, so callers must check PKFKTests, BasicStatistics and
 * DataQuality before using them. DataProfiling, QueryBuilderHelpers and the database type are
 * assigned by every constructor.
 */
using Brivitro.DataSources.Base.Interfaces;
using Brivitro.DataSources.QueryBuilders.Interfaces;
using Brivitro.DataSources.Common.Enums;
using Brivitro.DataSources.Common.Interfaces;


namespace Brivitro.DataSources.Commands
{
    public class CommandsSet
    {
        /// <summary>
        /// Setters are internal, so code in this assembly can replace a set after construction
        /// while outside callers can only read it.
        /// </summary>
        public IDataProfilingCommandsSet DataProfiling { get; internal set; }
        /// <summary>
        /// Null when the first constructor is used.
        /// </summary>
        public IPKFKTestsCommandsSet PKFKTests { get; internal set; }
        /// <summary>
        /// Left null by the first two constructors.
        /// </summary>
        public IBasicStatisticsCommandsSet BasicStatistics { get; internal set; }
        /// <summary>
        /// Only the last constructor assigns this; it is null otherwise.
        /// </summary>
        public IDataQualityCommandsSet DataQuality { get; internal set; }
        public IQueryBuilderHelpers QueryBuilderHelpers { get; internal set; }
        /// <summary>
        /// The private setter fixes the database type at construction, unlike the command set
        /// properties.
        /// </summary>
        public ProfilingDatabaseTypeEnum.ProfilingDatabaseType ProfilingDatabaseType { get; private set; }

        public CommandsSet(IDataProfilingCommandsSet dataProfiling, IQueryBuilderHelpers queryBuilderHelpers, ProfilingDatabaseTypeEnum.ProfilingDatabaseType profilingDatabaseType)
        {
            DataProfiling = dataProfiling;
            QueryBuilderHelpers = queryBuilderHelpers;
            ProfilingDatabaseType = profilingDatabaseType;
        }

        public CommandsSet(IDataProfilingCommandsSet dataProfiling, IQueryBuilderHelpers queryBuilderHelpers,
            IPKFKTestsCommandsSet pkFKTests, ProfilingDatabaseTypeEnum.ProfilingDatabaseType profilingDatabaseType)
        {
            DataProfiling = dataProfiling;
            QueryBuilderHelpers = queryBuilderHelpers;
            PKFKTests = pkFKTests;
            ProfilingDatabaseType = profilingDatabaseType;
        }
        
        public CommandsSet(IDataProfilingCommandsSet dataProfiling, IQueryBuilderHelpers queryBuilderHelpers,
            IPKFKTestsCommandsSet pkFKTests, IBasicStatisticsCommandsSet basicStatistics, ProfilingDatabaseTypeEnum.ProfilingDatabaseType profilingDatabaseType)
        {
            DataProfiling = dataProfiling;
            QueryBuilderHelpers = queryBuilderHelpers;
            PKFKTests = pkFKTests;
            BasicStatistics = basicStatistics;
            ProfilingDatabaseType = profilingDatabaseType;
        }

        public CommandsSet(IDataProfilingCommandsSet dataProfiling, IQueryBuilderHelpers queryBuilderHelpers,
            IPKFKTestsCommandsSet pkFKTests, IBasicStatisticsCommandsSet basicStatistics, IDataQualityCommandsSet dataQuality, ProfilingDatabaseTypeEnum.ProfilingDatabaseType profilingDatabaseType)
        {
            DataProfiling = dataProfiling;
            QueryBuilderHelpers = queryBuilderHelpers;
            PKFKTests = pkFKTests;
            BasicStatistics = basicStatistics;
            DataQuality = dataQuality;
            ProfilingDatabaseType = profilingDatabaseType;
        }

        /// <summary>
        /// Delegates to the profiling set, so DataProfiling must not have been constructed as null.
        /// </summary>
        public void KeepAndUseOneConnectionInProfiling()
        {
            DataProfiling.KeepAndUseOneConnection();
        }

    }
}
