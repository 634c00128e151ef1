/*
 * Extends the base description contract with two more text properties, DescriptionPlain and
 * DescriptionSearch.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    public interface IDescription : IBaseDescription, IMetadata
    {
        public string DescriptionPlain { get; set; }
        public string DescriptionSearch { get; set; }
    }
}
