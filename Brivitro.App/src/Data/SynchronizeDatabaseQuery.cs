/*
 * Abstract base for database synchronizers that adds optional lineage and report-usage queries,
 * which return null unless overridden, plus a parse check handed to a shared helper.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Classes.Synchronize.Tools;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.SynchronizeModels.Base;
using Brivitro.Model.Data.Common.Objects;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Brivitro.App.Data
{
    public abstract class SynchronizeDatabaseQuery : SynchronizeDatabaseBase
    {
        public SynchronizeDatabaseQuery(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {

        }

        /// <summary>
        /// Callers must treat null as no lineage rows; the cancellation token only matters to
        /// overrides.
        /// </summary>
        public virtual List<DataProcessRow> GetDataLineage(DataLineageCache dataLineageCache, CancellationToken cancellationToken)
        {
            return null;
        }

        /// <summary>
        /// The last imported usage date may be null, so overrides must allow for that.
        /// </summary>
        public virtual ReportsUsageContainer GetReportsUsage(DateOnly? lastImportedUsageDate, List<BaseDataObject> reportLikeObjectsInDB)
        {
            return null;
        }

        /// <summary>
        /// Passes all three arguments unchanged, so the decision rules live entirely in
        /// DataFlowHelper.
        /// </summary>
        public bool ShouldObjectBeParsed(ObjectRow objectToCheck, string sqlDialect, bool isFullReimport)
        {
            return DataFlowHelper.ShouldObjectBeParsed(objectToCheck, sqlDialect, isFullReimport);
        }
    }
}
