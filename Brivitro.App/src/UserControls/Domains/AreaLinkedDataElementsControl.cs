/*
 * Specializes the linked data elements tab for an area panel. The container title and the add-link
 * button hint come from the parent area control, and the constructor gives the base class a
 * function that loads an area's linked objects. That function reads the parent control and the
 * navigation controller each time it runs, so the area class and the nested-areas setting are
 * taken at call time, not at construction.
 */
using AutoMapper;
using Brivitro.App.Areas.Services;
using Brivitro.App.Classes;
using Brivitro.App.Classes.Synchronize.Areas;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Diagrams.Commands;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.ObjectViewer;
using Brivitro.App.UserControls.Interfaces;
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.App.Domains;
using Brivitro.App.Glossaries;
using Brivitro.App.Glossaries.Terms;
using Brivitro.App.Lookups;
using Brivitro.App.History.Services;
using Brivitro.App.DataProfiling.Services;
using System.Collections.Generic;
using System.Windows.Forms;
using Brivitro.Shared.Enums;

namespace Brivitro.App.UserControls.Domains
{
    public class AreaLinkedDataElementsControl : BaseLinkedDataElementsControl, IWebShareableTabControl
    {
        /// <summary>
        /// The `as` cast yields null when the parent is not an area panel, which is why the members
        /// below use null-conditional access.
        /// </summary>
        PanelControls.AreaUserControl AreaUserControl => parentControl as PanelControls.AreaUserControl;
        protected override string ContainerTitle => AreaUserControl?.GetAreaTitle();

        public string TabNameInWeb => "assets";

        public AreaLinkedDataElementsControl(
            INavigationController navigationController,
            INavigationDataLayerController navigationDataLayerController,
            ILinkingManager linkingManager,
            IUnlinkingConfirmationService unlinkingConfirmationService,
            IMenuProgressController menuProgressController,
            IObjectViewer objectViewer,
            IUnitOfWork unitOfWork,
            ILookupsService lookupsService,
            IDomainUpdatingService domainUpdatingService,
            ITermsUpdatingService termsUpdatingService,
            IHistoryInserterService historyInserterService,
            IDataProfilingService dataProfilingService,
            IDataProfilingManagerService dataProfilingManagerService,
            IGlossaryMappingService glossaryMappingService,
            IMapper mapper) : base(navigationController, navigationDataLayerController, linkingManager, unlinkingConfirmationService,
                menuProgressController, objectViewer, unitOfWork, lookupsService, domainUpdatingService, termsUpdatingService,
                historyInserterService, dataProfilingService, dataProfilingManagerService, glossaryMappingService, mapper)
        {
            // Loading goes through StaticData.UnitOfWork, not the injected unitOfWork. Without an
            // area parent the class falls back to Area; a null class from the panel becomes the
            // enum's default value instead.
            getLinkedObjectsFunction = (int areaId, Form form) =>
                new LinkedObjectsService(StaticData.UnitOfWork).GetAreaLinkedObjects(areaId, AreaUserControl is PanelControls.AreaUserControl areaControl ? areaControl.GetAreaClass().GetValueOrDefault() : SharedDatabaseClassEnum.DatabaseClass.Area, navigationController.IncludeNestedAreas, form);
        }

        protected override void SetAddLinkButtonHint()
        {
            // With no area parent the null title concatenates as empty, giving "Edit links to
            // <b></b> area".
            var hint = "Edit links to <b>" + AreaUserControl?.GetAreaTitle() + "</b> area";
            SetAddLinkButtonHintInternal(hint);
        }
    }
}
