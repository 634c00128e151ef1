/*
 * Cloneable top-level repository model with a title and custom fields, plus the lists of
 * glossaries, documentations and domains it holds.
 */
using Brivitro.App.DataRepository.Models.Aggregates;
using System;
using System.Collections.Generic;

namespace Brivitro.App.DataRepository.Models
{
    public interface IRepositoryModel : IModel, ICloneable, ICustomFieldsContainer
    {
        string Title { get; }
        IList<IGlossary> Glossaries { get; }
        IList<IDocumentation> Documentations { get; }
        IList<IDomain> Domains { get; }
    }
}
