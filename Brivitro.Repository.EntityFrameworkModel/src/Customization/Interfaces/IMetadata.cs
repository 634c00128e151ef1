/*
 * Audit fields shared by many contracts here: non-nullable creation and modification timestamps,
 * and who performed each one.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    public interface IMetadata
    {
        DateTime CreationDate { get; set; }
        string CreatedBy { get; set; }
        DateTime LastModificationDate { get; set; }
        string ModifiedBy { get; set; }
    }
}
