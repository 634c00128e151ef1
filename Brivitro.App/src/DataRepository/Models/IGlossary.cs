/*
 * Cloneable glossary model holding a title, a description and its terms, with custom fields and
 * linked domains and areas; it does not implement IHasLinkedTerms.
 */
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.Model.Data.Glossary;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;

namespace Brivitro.App.DataRepository.Models
{
    public interface IGlossary : IModel, ICloneable, ICustomFieldsContainer, IHasLinkedDomains, IHasLinkedAreas
    {
        string Title { get; }
        string Description { get; }

        IList<ITerm> Terms { get; }
    }
}
