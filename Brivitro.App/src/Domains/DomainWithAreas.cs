/*
 * Pairs one domain link row with its area link rows. It exposes the ids of all areas, and of only
 * the selected ones, read from Areas each time they are enumerated.
 */
using System.Linq;
using System.Collections.Generic;
using Brivitro.App.Classes.Synchronize.Areas;

namespace Brivitro.App.Domains
{
    public class DomainWithAreas
    {
        public List<AreaLinkRow> Areas { get; set; }

        public DomainLinkRow Domain { get; set; }

        public IEnumerable<int> AreasId
        {
            get
            {
                return Areas.Select(x => x.Id);
            }
        }

        public IEnumerable<int> SelectedAreasId
        {
            get
            {
                return Areas.Where(x => x.IsSelected)
                    .Select(x => x.Id);
            }
        }
    }
}
