/*
 * Adds a description and its plain-text form to the fields of DomainObjectWithoutDescription.
 */
namespace Brivitro.Model.Data.Domain
{
    public class DomainObject : DomainObjectWithoutDescription, Brivitro.Model.Data.Common.Interfaces.IDescription
    {
        public string Description { get; set; }
        public string DescriptionPlain { get; set; }
    }
}
