/*
 * Adds AI-generated description text, its author and an optional creation date on top of the
 * description and audit metadata contracts.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    public interface IBaseAiProperties : IBaseDescription, IMetadata
    {
        public string DescriptionAi { get; set; }
        public string DescriptionAiBy { get; set; }
        public DateTime? DescriptionAiCreationDate { get; set; }
    }
}
