/*
 * Lists the table-like and report-like objects that are linked to no domain of the class given at
 * construction, so one control class serves every domain class. LoadRowsAsync turns that class
 * into its manual type identifier and queries both the table and the report repository with it. It
 * merges the results with table-like objects first and wraps each one in a row for the three
 * display columns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.StewardHub.Controllers;
using Brivitro.App.StewardHub.Controls.OptionViews;
using Brivitro.App.StewardHub.Models;
using Brivitro.Model.Data.Domain;
using Brivitro.Shared.Enums;

namespace Brivitro.App.StewardHub.Controls.StewardHubTasks
{
    /// <summary>
    /// Steward Hub view listing the objects of one documentation that are linked to no domain (or
    /// area) of the given class.
    /// </summary>
    public class NotLinkedToDomainsAreasControl : BaseStewardHubObjectsGridView
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly SharedDatabaseClassEnum.DatabaseClass domainClass;

        protected override IEnumerable<SharedObjectTypeEnum.ObjectType> HandledObjectTypes =>
            Enum.GetValues<SharedObjectTypeEnum.ObjectType>()
                .Where(x => SharedObjectTypeEnum.IsTableLikeObject(x) || SharedObjectTypeEnum.IsReportLikeObject(x));

        public NotLinkedToDomainsAreasControl(IUnitOfWork unitOfWork, IConcurrentUnitOfWorkFactory concurrentUnitOfWorkFactory,
            INavigationController navigationController, INavigationDataLayerController navigationDataLayerController,
            ISynchronizationController synchronizationController, ICancellationController cancellationController,
            SharedDatabaseClassEnum.DatabaseClass domainClass)
            : base(synchronizationController, cancellationController)
        {
            this.unitOfWork = unitOfWork;
            // The class fixed here decides both the code used in the queries and the wording of
            // the row summary.
            this.domainClass = domainClass;

            AddColumn(nameof(ObjectNotLinkedToDomainOrAreaRow.ObjectDisplayName), "Object");
            AddColumn(nameof(ObjectNotLinkedToDomainOrAreaRow.ObjectTypeToDisplay), "Type");
            AddColumn(nameof(ObjectNotLinkedToDomainOrAreaRow.DocumentationDisplayName), "Documentation");
        }

        protected override async Task<IList> LoadRowsAsync(HashSet<string> objectTypes, List<int> databaseIds, CancellationToken cancellationToken)
        {
            // Both repository queries filter by this same code, so table and report results refer
            // to the same class.
            string domainClassCode = SharedDatabaseClassEnum.GetManualTypeIdentificator(domainClass);
            List<ObjectWithLinkForDomainArea> objects = await unitOfWork.Table.GetTableLikeObjectsNotLinkedToDomainsAsync(domainClassCode, objectTypes, databaseIds, cancellationToken);
            // Report-like results are appended after the table-like ones.
            objects.AddRange(await unitOfWork.Report.GetReportLikeObjectsNotLinkedToDomainsAsync(domainClassCode, objectTypes, databaseIds, cancellationToken));
            return objects.Select(x => new ObjectNotLinkedToDomainOrAreaRow(x)).ToList();
        }

        protected override string GetRowsInfo(int count)
        {
            // Example: 2 rows give "2 objects not linked to any " followed by the class's display
            // name.
            return $"{count} object{(count == 1 ? null : "s")} not linked to any {SharedDatabaseClassEnum.TypeToStringForDisplay(domainClass)}";
        }
    }
}
