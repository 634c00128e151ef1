/*
 * Holds a description along with its optional date and the person who wrote it, for a change
 * record.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    public interface IBaseSCTChange
    {
        string Description { get; set; }
        DateTime? DescriptionDate { get; set; }
        string DescriptionBy { get; set; }
    }
}
