/*
 * Holds the domain-and-area rows of a selection view and derives what callers need from them:
 * which domains and areas are selected, which rows are marked Updated, and a readable caption of
 * the selection. It can also reset every row state to Normal once changes are handled. The LINQ
 * properties are deferred, so each enumeration reflects the current contents of Data.
 */
using Brivitro.App.Classes.Synchronize.Areas;
using Brivitro.Model.Data.Common.Interfaces;
using DevExpress.Utils.Extensions;
using Brivitro.Helpers.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Domains
{
    public class DomainsWithAreasContainer
    {
        public List<DomainWithAreas> Data { get; set; }
        public IEnumerable<DomainWithAreas> RowsWithSelectedAreas
        {
            get
            {
                return Data.Where(x => x.Areas.Any(a => a.IsSelected));
            }
        }
        public IEnumerable<int> SelectedDomainsIDs
        {
            get
            {
                return Data.Where(x => x.Domain.IsSelected)
                    .Select(x => x.Domain.Id);
            }
        }
        public IEnumerable<int> SelectedAreasIDs
        {
            get
            {
                return Data.SelectMany(x => x.SelectedAreasId);
            }
        }
        public bool IsChanged
        {
            get
            {
                // Null Data reports no change. The result is true when any domain, or any area
                // under it, is in the Updated state.
                return Data?.Any(x => x.Domain.RowState == Model.Enums.ManagingRowsEnum.ManagingRows.Updated) == true
                    || Data?.Any(x => x.Areas.Any(a => a.RowState == Model.Enums.ManagingRowsEnum.ManagingRows.Updated)) == true;
            }
        }
        public IEnumerable<IDomainsAreasLinkSelectable> UpdatedDomains => Data.Select(x => x.Domain).Where(x => x.RowState == Model.Enums.ManagingRowsEnum.ManagingRows.Updated);
        public IEnumerable<IDomainsAreasLinkSelectable> UpdatedAreas => Data.SelectMany(x => x.Areas).Where(x => x.RowState == Model.Enums.ManagingRowsEnum.ManagingRows.Updated);
        public IEnumerable<IDomainsAreasLinkSelectable> UpdatedLinks => UpdatedDomains.Union(UpdatedAreas);

        public DomainsWithAreasContainer()
        {
            Data = new List<DomainWithAreas>();
        }
        public string GetSelectedObjectsCaption()
        {
            List<string> captions = new List<string>();
            foreach (DomainWithAreas domain in Data)
            {
                string domainTitle = domain.Domain.Title;
                if (domain.Domain.IsSelected)
                {
                    captions.Add(domainTitle);
                }

                // Each selected area is listed with its domain in parentheses, whether or not the
                // domain itself is selected; for example, area Sales in domain North gives "Sales
                // (North)".
                domain.Areas.Where(x => x.IsSelected).ForEach(x => captions.Add(x.Title + " (" + domainTitle + ")"));
            }

            // With nothing selected the result is an empty string.
            return string.Join(", ", captions);
        }
        public void SetNotUpdated()
        {
            // Null Data, null domains and null area lists are skipped, so this can run on a partly
            // filled container.
            if (Data == null)
                return;

            foreach (DomainWithAreas item in Data)
            {
                if (item.Domain != null)
                {
                    item.Domain.RowState = Model.Enums.ManagingRowsEnum.ManagingRows.Normal;
                }

                if (item.Areas != null)
                {
                    item.Areas.ForEach(x => { x.RowState = Model.Enums.ManagingRowsEnum.ManagingRows.Normal; });
                }
            }
        }
        public bool IsDomainSelected(int domainID)
        {
            // Rows whose domain is null or has a null Type never count as selected.
            return Data.Where(x => x.Domain?.Type != null && x.Domain.Id == domainID && x.Domain.IsSelected).Any();
        }
    }
}
