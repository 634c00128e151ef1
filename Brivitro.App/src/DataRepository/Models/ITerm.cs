using Brivitro.App.DataRepository.Models.Aggregates;
using System;

namespace Brivitro.App.DataRepository.Models
{
    /// <summary>
    /// Glossary term. Like the glossary, it links domains and areas.
    /// </summary>
    public interface ITerm : IModel, ICloneable, ICustomFieldsContainer, IHasLinkedDomains, IHasLinkedAreas
    {
        string Title { get; }
        string Description { get; }
    }
}
