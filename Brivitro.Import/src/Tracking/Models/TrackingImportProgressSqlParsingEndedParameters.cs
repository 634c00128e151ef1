/*
 * Builds the tracking payload for the end of SQL parsing from a parsing result. It records the
 * numbers of parsed and failed objects, the total and largest definition lengths for each group,
 * per-type counts and whether parsing was canceled. It extends the started payload, so it also
 * carries the SQL dialect.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Import.Enums;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.Import.Tracking.Models
{
    public class TrackingImportProgressSqlParsingEndedParameters : TrackingImportProgressSqlParsingStartedParameters
    {
        public int SuccessCount { get; set; }
        public int ErrorsCount { get; set; }
        public int SuccessScriptSize { get; set; }
        public int SuccessMaxScriptSize { get; set; }
        public int ErrorsScriptSize { get; set; }
        public int ErrorsMaxScriptSize { get; set; }
        public Dictionary<SharedObjectTypeEnum.ObjectType, int> SuccessCountByType { get; }
        public Dictionary<SharedObjectTypeEnum.ObjectType, int> ErrorsCountByType { get; }
        public bool ParsingCanceled { get; set; }

        /// <summary>
        /// This constructor and the status constructor leave SuccessCountByType and
        /// ErrorsCountByType null, because those get-only properties are assigned only in the
        /// parsing-result constructor.
        /// </summary>
        public TrackingImportProgressSqlParsingEndedParameters()
        {

        }

        public TrackingImportProgressSqlParsingEndedParameters(string sqlDialect, IParsingImportResult parsingImportResult) : base(sqlDialect)
        {
            SuccessCount = parsingImportResult.SuccessfullyParsed.Count;
            // Sizes are character lengths of the definitions, with null definitions skipped; the
            // int Sum throws OverflowException if the total exceeds the int range.
            SuccessScriptSize = parsingImportResult.SuccessfullyParsed.Where(x => x.Definition != null).Sum(x => x.Definition.Length);
            // DefaultIfEmpty makes Max return 0 when no object has a definition, instead of
            // throwing on an empty sequence.
            SuccessMaxScriptSize = parsingImportResult.SuccessfullyParsed?.Where(x => x.Definition != null).Select(x => x.Definition.Length).DefaultIfEmpty().Max() ?? 0;
            ErrorsCount = parsingImportResult.ParsingErrors.Count;
            ErrorsScriptSize = parsingImportResult.ParsingErrors.Where(x => x.Definition != null).Sum(x => x.Definition.Length);
            ErrorsMaxScriptSize = parsingImportResult.ParsingErrors?.Where(x => x.Definition != null).Select(x => x.Definition.Length).DefaultIfEmpty().Max() ?? 0;
            // Dictionary keys come only from types present in AllObjectsToParse. For example,
            // types A, A and B give keys A and B, and two errors of type B give ErrorsCountByType
            // A=0, B=2. Objects with a null type are left out of every per-type count.
            var typeList = parsingImportResult.AllObjectsToParse.Where(x => x.Type != null).Select(x => x.Type.Value).Distinct().ToList();
            SuccessCountByType = typeList.ToDictionary(x => x,
                x => parsingImportResult.SuccessfullyParsed.Where(y => y.Type == x).Count());
            ErrorsCountByType = typeList.ToDictionary(x => x,
                x => parsingImportResult.ParsingErrors.Where(y => y.Type == x).Count());
            ParsingCanceled = parsingImportResult.IsCanceled;
        }
    
        public TrackingImportProgressSqlParsingEndedParameters(ImportProgressStatusEnum.ImportProgressStatus status, int objectsCount, int time, bool started) : base(status, objectsCount, time, started)
        {
        }
    }
}
