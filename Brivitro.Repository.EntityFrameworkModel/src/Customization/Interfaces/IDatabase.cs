/*
 * Exposes a settable Databases navigation for types that are tied to one database.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    public interface IDatabase
    {
        public Databases Database { get; set; }
    }
}
