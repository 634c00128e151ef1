/*
 * Groups the members that procedure-like objects share: base object data, custom fields, linked
 * terms, domains and areas, plus parameters, dependencies and a list of extended data links.
 */
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.Model.Data.Glossary;
using System.Collections.Generic;

namespace Brivitro.App.DataRepository.Models.Base
{
    public interface IProcedureLikeObject
    : IBaseObject,
      ICustomFieldsContainer,
      IHasLinkedTerms,
      IHasLinkedDomains,
      IHasLinkedAreas
    {
        IList<IParameter> Parameters { get; }
        IDependencies Dependencies { get; }
        IList<DataLinkObjectExtended> DataLinkObjectExtendedList { get; }
    }
}
