using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.Model.Data.Glossary;
using Brivitro.Model.Data.Tables.Columns;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    /// <summary>
    /// A column of a table-like or report-like object, with its nested columns; custom fields and
    /// linked terms load on first access.
    /// </summary>
    internal class Column : IColumn, ICustomFieldsContainer, IHasLinkedTerms
    {
        private readonly Lazy<IList<ICustomField>> customFields;
        private readonly Lazy<IList<ITerm>> linkedTerms;

        public int Id { get; private set; }
        public int? ParentId { get; private set; }
        public string Name { get; private set; }
        public string Title { get; private set; }
        public string Description { get; private set; }
        public string DataType { get; private set; }
        public IList<IColumn> Children { get; } = new List<IColumn>();

        /// <summary>
        /// A nested column's name holds the path of its parents ("address.street"); this is its
        /// last part. A top-level column's name is returned as it is.
        /// </summary>
        public string DisplayNameWithoutPath => ParentId.HasValue && Name != null && Name.Contains('.')
            ? Name.Substring(Name.LastIndexOf('.') + 1)
            : Name;

        /// <summary>
        /// The term links of the owning object; the column's linked terms are read from them, so
        /// they must be set before LinkedTerms is first read.
        /// </summary>
        public IList<DataLinkObjectExtended> TableDataLinkObjects { get; set; }

        public IList<ICustomField> CustomFields => customFields.Value;
        public IList<ITerm> LinkedTerms => linkedTerms.Value;

        public Column(DbRepository repository, ColumnObject row)
        {
            Id = row.ColumnId ?? 0;
            ParentId = row.ParentId;
            Name = string.IsNullOrEmpty(row.Path) ? row.Name : row.Path;
            Title = repository.OtherFields.IsSelected(Tools.Export.OtherFieldEnum.OtherField.Title) ? row.Title : null;
            Description = repository.OtherFields.IsSelected(Tools.Export.OtherFieldEnum.OtherField.Description) ? row.Description : null;
            DataType = repository.OtherFields.IsSelected(Tools.Export.OtherFieldEnum.OtherField.DataType) ? row.Datatype : null;
            Brivitro.Model.Data.Common.CustomFields.CustomFieldsData customFieldsData = new Brivitro.Model.Data.Common.CustomFields.CustomFieldsData { CustomFields = row.CustomFields };
            customFields = new Lazy<IList<ICustomField>>(() => repository.GetCustomFields()
                .Where(x => x.ColumnVisibility)
                .Select(x => new CustomField(customFieldsData, x))
                .ToList<ICustomField>());
            linkedTerms = new Lazy<IList<ITerm>>(() => repository.GetColumnLinkedTerms(Id, TableDataLinkObjects));
        }

        public object Clone() => MemberwiseClone();
    }
}
