/*
 * Report model: a base object with custom fields and linked terms, domains and areas, plus
 * columns, parameters, a URL and an embed URL.
 */
using Brivitro.App.DataRepository.Models.Aggregates;
using System.Collections.Generic;

namespace Brivitro.App.DataRepository.Models
{
    public interface IReport : IBaseObject, ICustomFieldsContainer, IHasLinkedTerms, IHasLinkedDomains, IHasLinkedAreas
    {
        IList<IColumn> Columns { get; }
        IList<IParameter> Parameters { get; }
        string URL { get; }
        string EmbedURL { get; }
    }
}
