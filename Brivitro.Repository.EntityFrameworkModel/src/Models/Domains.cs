/*
 * Extends BaseInformationArchitectureObject with a type string and its own DomainId. It also holds
 * collections of areas and of links to other objects, both started empty in the constructor.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class Domains : BaseInformationArchitectureObject
    {
        public Domains()
        {
            Areas = new List<Areas>();
            DomainLinks = new List<DomainLinks>();
        }

        public string Type { get; set; }
        public int DomainId { get; set; }

        public virtual ICollection<Areas> Areas { get; set; }
        public virtual ICollection<DomainLinks> DomainLinks { get; set; }
    }
}
