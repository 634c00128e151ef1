/*
 * Shows the data elements linked to a domain, reusing the shared linked-elements control and
 * supplying only domain-specific parts. The constructor passes every service to the base class and
 * sets getLinkedObjectsFunction, the domain-based lookup the base class holds. Both the lookup and
 * the link-button hint read the domain's title and database class from the parent
 * DomainUserControl.
 */
using AutoMapper;
using Brivitro.App.Areas.Services;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.Domains;
using Brivitro.App.Glossaries;
using Brivitro.App.Glossaries.Terms;
using Brivitro.App.History.Services;
using Brivitro.App.Lookups;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.ObjectViewer;
using Brivitro.App.UserControls.Interfaces;
using Brivitro.App.UserControls.PanelControls;
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Brivitro.App.UserControls.Domains;

public class DomainLinkedDataElementsControl : BaseLinkedDataElementsControl, IWebShareableTabControl
{
    /// <summary>
    /// The `as` cast yields null when the parent is not a DomainUserControl, and the
    /// null-conditional calls below then fall back.
    /// </summary>
    private DomainUserControl DomainUserControl => parentControl as DomainUserControl;

    protected override string ContainerTitle => DomainUserControl?.GetDomainTitle();

    public string TabNameInWeb => "assets";

    public DomainLinkedDataElementsControl(INavigationController navigationController,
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
        IMapper mapper)
        : base(navigationController, navigationDataLayerController, linkingManager,
            unlinkingConfirmationService, menuProgressController, objectViewer, unitOfWork, lookupsService,
            domainUpdatingService, termsUpdatingService, historyInserterService, dataProfilingService,
            dataProfilingManagerService, glossaryMappingService, mapper)
    {
        getLinkedObjectsFunction = (int domainId, Form form) =>
        {
            // A new LinkedObjectsService is built on each call from StaticData.UnitOfWork, not
            // from the injected unitOfWork.
            LinkedObjectsService linkedObjectsService = new(StaticData.UnitOfWork);
            // The `??` fallback to Domain applies only when the parent control is missing. If the
            // parent returns a null class, GetValueOrDefault gives the enum's default value
            // instead.
            return linkedObjectsService.GetDomainLinkedObjects(domainId, DomainUserControl?.GetDomainDatabaseClass().GetValueOrDefault() ?? SharedDatabaseClassEnum.DatabaseClass.Domain, navigationController.IncludeNestedAreas, form);
        };
    }

    protected override void SetAddLinkButtonHint()
    {
        SharedDatabaseClassEnum.DatabaseClass type = DomainUserControl?.GetDomainDatabaseClass() ?? SharedDatabaseClassEnum.DatabaseClass.Domain;
        // The type's display name is lower-cased and the title is bolded. A null title
        // interpolates as an empty string.
        string hint = $"Edit links to <b>{DomainUserControl?.GetDomainTitle()}</b> {SharedDatabaseClassEnum.TypeToStringForDisplay(type).ToLower()}";
        SetAddLinkButtonHintInternal(hint);
    }
}
