/*
 * Common shape for report-like objects: the base object, custom fields and linked terms, domains
 * and areas, plus columns, parameters, a URL, an embed URL and a list of extended data links.
 */
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.Model.Data.Glossary;
using System.Collections.Generic;

namespace Brivitro.App.DataRepository.Models.Base
{
    public interface IReportLikeObject
    : IBaseObject,
      ICustomFieldsContainer,
      IHasLinkedTerms,
      IHasLinkedDomains,
      IHasLinkedAreas
    {
        IList<IColumn> Columns { get; }
        IList<IParameter> Parameters { get; }
        string URL { get; }
        string EmbedURL { get; }
        IList<DataLinkObjectExtended> DataLinkObjectExtendedList { get; }
    }
}
