/*
 * Structure model: a base object with custom fields and linked terms, domains and areas, plus a
 * script, columns, relations, keys, dependencies and extended data links; it matches
 * ITableLikeObject except that it has no triggers and adds Script.
 */
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.Model.Data.Glossary;
using System.Collections.Generic;

namespace Brivitro.App.DataRepository.Models
{
    public interface IStructure : IBaseObject, ICustomFieldsContainer, IHasLinkedTerms, IHasLinkedDomains, IHasLinkedAreas
    {
        string Script { get; }
        IList<IColumn> Columns { get; }
        IList<IRelation> Relations { get; }
        IList<IKey> Keys { get; }
        IDependencies Dependencies { get; }
        IList<DataLinkObjectExtended> DataLinkObjectExtendedList { get; }
    }
}
