/*
 * Specializes the shared link-editing dialog for one domain, following the same steps as the area
 * variant. It differs in where its data comes from. The domain lookup uses the injected unit of
 * work, and saving goes to the injected linking service. Loading existing links and searching
 * candidates still go through the static StaticData.UnitOfWork. SetParameters must succeed before
 * saving or tracking, because both read the domain field it sets. If the id matches no domain, the
 * form aborts and closes.
 */
using DevExpress.LookAndFeel;
using Brivitro.Shared.Enums;
using Brivitro.App.Data;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Tools;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Domain;
using System;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.App.Domains;
using Brivitro.Tracking.Helpers.Tracking;

namespace Brivitro.App.Forms.Domains
{
    public class AddLinksToDomainForm : BaseAddLinksForm
    {
        /// <summary>
        /// Set only by SetParameters; null before that call or when no domain has the given id.
        /// </summary>
        DomainObject domain;
        /// <summary>
        /// Used only for the domain lookup in SetParameters.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Receives every save from this form.
        /// </summary>
        private readonly IDomainLinkingService domainLinkingService;

        public AddLinksToDomainForm(IUnitOfWork unitOfWork, IDomainLinkingService domainLinkingService) :
            base()
        {
            this.unitOfWork = unitOfWork;
            this.domainLinkingService = domainLinkingService;
        }

        public override void SetParameters(int objectId)
        {
            base.SetParameters(objectId);
            // Reads through the injected unit of work, not through the static
            // StaticData.UnitOfWork that the link queries below use.
            domain = unitOfWork.Domain.GetDomainById(objectId);

            // A missing domain shows an error, sets the dialog result to Abort and closes the
            // form. Returning here keeps the header setup from dereferencing null.
            if(domain == null)
            {
                GeneralMessageBoxesHandling.Show("Domain does not exist in repository.", "Domain does not exist", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, null, 1, this, null, null);
                this.DialogResult = System.Windows.Forms.DialogResult.Abort;
                this.Close();
                return;
            }
            objectTitle = domain.Title;
            SetFormName();
            SetDomainTitleHeader();
            SetHeaderInformation("Start typing object name in the field above to search. Objects currently linked with " + domain.Title + ":");
            // Creates the control and its children if the form has no handle yet.
            if (!IsHandleCreated)
                CreateControl();
            // Reset after the header setup, so filling the caption and title does not leave the
            // form marked as modified.
            isModified = false;
        }

        void SetFormName()
        {
            Text = "Object links to the '" + domain.Title + "' Domain";
        }

        void SetDomainTitleHeader()
        {
            TitleLabelControl.Text = domain.Title;
            // The header icon is looked up from the domain's type through DomainsHelper, whereas
            // the area form always shows the same area icon.
            TitleLabelControl.ImageOptions.Image = Forms.Domains.Tools.DomainsHelper.GetImageByType(domain.Type);
            TitleLabelControl.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
        }

        /// <summary>
        /// Existing links come from the static unit of work's domain-links repository, not from the
        /// injected one.
        /// </summary>
        protected override async Task<System.Collections.Generic.List<Model.Data.Domain.ObjectWithLinkForDomainArea>> GetExistingLinksById(int id, CancellationToken cancellationToken)
        {
            return await StaticData.UnitOfWork.DomainLinks.GetDomainExistingLinksByIdAsync(id, cancellationToken);
        }

        /// <summary>
        /// Same candidate query as the area form, including the fixed 1001 argument.
        /// </summary>
        protected override async Task<System.Collections.Generic.List<ObjectWithLinkForDomainArea>> GetObjectsWithDataLinksAsync(int id, string filter, System.Collections.Generic.IEnumerable<string> types, CancellationToken cancellationToken)
        {
            return await StaticData.UnitOfWork.DomainLinks
                .GetObjectsWithDataLinksAsync(id, filter, types, 1001, cancellationToken);
        }

        /// <summary>
        /// Saving is handed entirely to the injected linking service. Unlike the area form, no
        /// permission cache recalculation is started here.
        /// </summary>
        protected override void ProcessSavingDataLinks(int id, ObjectWithLinkForDomainAreaExtended[] changedObjects)
        {
            domainLinkingService.ProcessSavingDataLinks(id, changedObjects);
       }

        protected override void TrackAddingLinks(ObjectWithLinkForDomainAreaExtended[] initialObjects, ObjectWithLinkForDomainAreaExtended[] addedObjects,
            ObjectWithLinkForDomainAreaExtended[] removedObjects)
        {
            // Chooses the tracking call from the domain's class. Domains of any class other than
            // DataDomain or BusinessDomain record nothing.
            if (domain.Class == SharedDatabaseClassEnum.DatabaseClass.DataDomain)
                Tracking.Helpers.Tracking.DomainsAndAreasTrackingHelper.TrackAddingLinksInDataDomain(initialObjects, addedObjects, removedObjects);
            else if (domain.Class == SharedDatabaseClassEnum.DatabaseClass.BusinessDomain)
                Tracking.Helpers.Tracking.DomainsAndAreasTrackingHelper.TrackAddingLinksInBusinessDomain(initialObjects, addedObjects, removedObjects);
        }
    }
}
