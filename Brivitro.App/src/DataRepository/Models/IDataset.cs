/*
 * Dataset model: a base object with custom fields and linked terms, domains and areas, plus a list
 * of columns.
 */
using Brivitro.App.DataRepository.Models.Aggregates;
using System.Collections.Generic;

namespace Brivitro.App.DataRepository.Models
{
    public interface IDataset : IBaseObject, ICustomFieldsContainer, IHasLinkedTerms, IHasLinkedDomains, IHasLinkedAreas
    {
        IList<IColumn> Columns { get; }
    }
}
