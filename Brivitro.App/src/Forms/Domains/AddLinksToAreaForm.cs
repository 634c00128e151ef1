/*
 * Specializes the shared link-editing dialog for one area. SetParameters looks up the area by id
 * and fills the window caption and header. The overrides then supply the area-specific repository
 * calls for the base form's load, search, save and tracking steps. Saving and tracking read the
 * area field that SetParameters sets, so a successful SetParameters call has to come first. If no
 * area matches the id, the form aborts and closes. Saving writes the changed links and then starts
 * a permission cache recalculation for domains and areas.
 */
using DevExpress.LookAndFeel;
using Brivitro.Shared.Enums;
using Brivitro.App.Classes;
using Brivitro.App.Data;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Tools;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Domain;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Tracking.Helpers.Tracking;
using Brivitro.App.Permissions;

namespace Brivitro.App.Forms.Domains
{
    public class AddLinksToAreaForm : BaseAddLinksForm
    {
        /// <summary>
        /// Assigned only in SetParameters; it is null before that call, and stays null if the
        /// lookup found no area with the given id.
        /// </summary>
        Model.Data.Areas.AreaObject area;

        public AddLinksToAreaForm() : base()
        {
        }

        public override void SetParameters(int objectId)
        {
            base.SetParameters(objectId);
            // The lookup takes a collection of ids, so the single id goes in through Yield, and
            // FirstOrDefault leaves area null when nothing comes back.
            area = StaticData.UnitOfWork.Area.GetAreaObjectsByIDs(objectId.Yield()).FirstOrDefault();

            // When the area is missing, the user sees an error box and the dialog result is set to
            // Abort so the caller can tell the load failed. The form then closes, and the return
            // stops the title and header code below from dereferencing null.
            if (area == null)
            {
                GeneralMessageBoxesHandling.Show("Area does not exist in repository.", "Area does not exist", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, null, 1, this, null, null);
                this.DialogResult = System.Windows.Forms.DialogResult.Abort;
                this.Close();
                return;
            }
            objectTitle = area.Title;
            SetFormName();
            SetAreaTitleHeader();
            SetHeaderInformation("Start typing object name in the field above to search. Objects currently linked with " + area.Title + ":");
            // Makes sure the control and its child controls exist even if the form has not been
            // shown yet.
            if (!IsHandleCreated)
                CreateControl();
            // Cleared last, so the caption and header changes made above leave the form counted as
            // unmodified.
            isModified = false;
        }

        void SetFormName()
        {
            Text = "Object links to the '" + area.Title + "' Area";
        }

        void SetAreaTitleHeader()
        {
            TitleLabelControl.Text = area.Title;
            TitleLabelControl.ImageOptions.Image = Resources.Resources.area_16;
            TitleLabelControl.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
        }

        /// <summary>
        /// Reads the objects already linked to this area through the area-links repository, passing
        /// the caller's cancellation token through.
        /// </summary>
        protected override async Task<System.Collections.Generic.List<Model.Data.Domain.ObjectWithLinkForDomainArea>> GetExistingLinksById(int id, CancellationToken cancellationToken)
        {
            return await StaticData.UnitOfWork.AreaLinks.GetAreaExistingLinksByIdAsync(id, cancellationToken);
        }

        /// <summary>
        /// Candidate search goes through the domain-links repository, which the domain form also
        /// uses, with the fixed value 1001 passed next to the filter and type list.
        /// </summary>
        protected override async Task<System.Collections.Generic.List<ObjectWithLinkForDomainArea>> GetObjectsWithDataLinksAsync(int id, string filter, System.Collections.Generic.IEnumerable<string> types, CancellationToken cancellationToken)
        {
            return await StaticData.UnitOfWork.DomainLinks
                .GetObjectsWithDataLinksAsync(id, filter, types, 1001, cancellationToken);
        }

        /// <summary>
        /// Writes the link changes before starting the domain and area permission cache
        /// recalculation. That recalculation call is not awaited, so this method can return before
        /// it completes.
        /// </summary>
        protected override void ProcessSavingDataLinks(int id, ObjectWithLinkForDomainAreaExtended[] changedObjects)
        {
            StaticData.UnitOfWork.AreaLinks.ProcessSavingDataLinks(id, changedObjects);
            new RecalculationPermissionsService(StaticData.ConcurrentUnitOfWorkFactory).RecalculateCacheForDomainsAndAreasAsync();
        }

        /// <summary>
        /// Picks the tracking call from the area's database class. An area whose class is neither
        /// DataArea nor BusinessArea records no tracking event.
        /// </summary>
        protected override void TrackAddingLinks(
            ObjectWithLinkForDomainAreaExtended[] initialObjects,
            ObjectWithLinkForDomainAreaExtended[] addedObjects,
            ObjectWithLinkForDomainAreaExtended[] removedObjects)
        {
            if (area.DatabaseClass == Shared.Enums.SharedDatabaseClassEnum.DatabaseClass.DataArea)
                DomainsAndAreasTrackingHelper.TrackAddingLinksInDataArea(initialObjects, addedObjects, removedObjects);
            else if (area.DatabaseClass == Shared.Enums.SharedDatabaseClassEnum.DatabaseClass.BusinessArea)
                DomainsAndAreasTrackingHelper.TrackAddingLinksInBusinessArea(initialObjects, addedObjects, removedObjects);
        }
    }
}
