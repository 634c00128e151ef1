/*
 * Common shape for table-like objects, combining the base object, custom fields and linked terms,
 * domains and areas with columns, relations, keys, triggers, dependencies and a list of extended
 * data links.
 */
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.Model.Data.Glossary;
using System.Collections.Generic;

namespace Brivitro.App.DataRepository.Models.Base
{
    public interface ITableLikeObject
    : IBaseObject,
      ICustomFieldsContainer,
      IHasLinkedTerms,
      IHasLinkedDomains,
      IHasLinkedAreas
    {
        IList<IColumn> Columns { get; }
        IList<IRelation> Relations { get; }
        IList<IKey> Keys { get; }
        IList<ITrigger> Triggers { get; }
        IDependencies Dependencies { get; }
        IList<DataLinkObjectExtended> DataLinkObjectExtendedList { get; }
    }
}
