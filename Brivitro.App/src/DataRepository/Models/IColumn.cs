using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.Model.Data.Glossary;
using System;
using System.Collections.Generic;

namespace Brivitro.App.DataRepository.Models
{
    /// <summary>
    /// Column of a table-like or report-like object. Nested columns (JSON, struct types) are its
    /// children.
    /// </summary>
    public interface IColumn : IModel, ICloneable, ICustomFieldsContainer, IHasLinkedTerms
    {
        string Name { get; }
        string Title { get; }
        string Description { get; }
        string DataType { get; }
        IList<IColumn> Children { get; }
        /// <summary>
        /// The column's name without the path of the columns it is nested in.
        /// </summary>
        string DisplayNameWithoutPath { get; }
        /// <summary>
        /// Data links of the owning object, set by the owner when its columns are loaded.
        /// </summary>
        public IList<DataLinkObjectExtended> TableDataLinkObjects { get; set; }
    }
}
