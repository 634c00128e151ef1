/*
 * Lists the table-like objects that have columns but no primary key, limited to types that can
 * hold unique keys. The steward hub's primary-key repository does the filtering for the chosen
 * types and documentations. Each result is wrapped in a TableKeyRow that supplies the three
 * columns added in the constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.StewardHub.Controllers;
using Brivitro.App.StewardHub.Extensions;
using Brivitro.App.StewardHub.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.App.StewardHub.Controls.OptionViews
{
    /// <summary>
    /// Steward Hub view listing the table-like objects of one documentation that have columns but
    /// no primary key.
    /// </summary>
    public class PrimaryKeyTablesControl : BaseStewardHubObjectsGridView
    {
        private readonly IUnitOfWork unitOfWork;

        /// <summary>
        /// Only table-like types whose shared support reports unique keys are queried, because
        /// other types cannot be given a primary key.
        /// </summary>
        protected override IEnumerable<SharedObjectTypeEnum.ObjectType> HandledObjectTypes =>
            Enum.GetValues<SharedObjectTypeEnum.ObjectType>()
                .Where(x => SharedObjectTypeEnum.IsTableLikeObject(x) && ObjectTypeSupportHelper.GetSharedSupport(x).HasUniqueKeys);

        public PrimaryKeyTablesControl(IUnitOfWork unitOfWork, ICancellationController cancellationController, ISynchronizationController synchronizationController)
            : base(synchronizationController, cancellationController)
        {
            this.unitOfWork = unitOfWork;

            AddColumn(nameof(TableKeyRow.ObjectNode), "Object");
            AddColumn(nameof(TableKeyRow.DocumentationNode), "Documentation");
            AddColumn(nameof(TableKeyRow.Rows), "Rows");
        }

        protected override async Task<IList> LoadRowsAsync(HashSet<string> objectTypes, List<int> databaseIds, CancellationToken cancellationToken)
        {
            // All filtering happens in the repository; this method only maps each result to a grid
            // row.
            return (await unitOfWork.StewardHub.PrimaryKeys.GetTablesWithColumnsAndWithoutPrimaryKeyAsync(objectTypes, databaseIds, cancellationToken))
                .Select(x => new TableKeyRow(x))
                .ToList();
        }

        protected override string GetRowsInfo(int count)
        {
            // The singular form is used only for exactly one object, so 0 reads "0 objects without
            // a primary key".
            return $"{count} object{(count == 1 ? null : "s")} without a primary key";
        }
    }
}
