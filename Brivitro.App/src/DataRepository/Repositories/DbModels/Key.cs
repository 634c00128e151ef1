/*
 * Models a unique or primary key constraint built from a row that carries one of its columns, so
 * each instance starts with a single column. SetColumns later replaces that list with the columns
 * gathered from several key instances. Custom fields flagged for keys load lazily on first read.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.App.Tools.Export;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts;
using Brivitro.Model.Data.Tables.Constraints;
using Brivitro.Shared.Tools.ERD;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    internal class Key : IKey, ICustomFieldsContainer
    {
        private readonly DbRepository repository;
        public int Id { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }
        public bool IsPk { get; private set; }
        public UserTypeEnum.UserType Source { get; private set; }
        public IEnumerable<PathName> Columns { get; private set; }
        private readonly Lazy<IList<ICustomField>> customFields;
        public IList<ICustomField> CustomFields => customFields.Value;

        public Key(DbRepository repository, UniqueConstraintWithColumnObject row)
        {
            this.repository = repository;
            Id = row.UniqueConstraintId;
            Name = row.Name;
            Description = this.repository.OtherFields.GetDescription(row);
            IsPk = row.PrimaryKey;
            Source = UserTypeEnum.ObjectToType(row.Source).GetValueOrDefault();
            // The display name is the column name alone unless the row has a title and the Title
            // other field is selected. In that case a column named id titled Identifier shows as
            // "id (Identifier)". The full name is built separately by ColumnNames.GetFullName.
            Columns = new[]
            {
                new PathName(row.ColumnPath, string.IsNullOrEmpty(row.ColumnTitle) || !this.repository.OtherFields.IsSelected(OtherFieldEnum.OtherField.Title) ? row.ColumnName : row.ColumnName + " (" + row.ColumnTitle + ")", ColumnNames.GetFullName(row.ColumnPath, row.ColumnName, row.ColumnTitle), row.ColumnId)
            };

            customFields = new Lazy<IList<ICustomField>>(() => this.repository.GetCustomFields().Where(x => x.KeyVisibility).Select(x => new CustomField(row, x)).ToList<ICustomField>());
        }

        public void SetColumns(IEnumerable<IKey> keys)
        {
            // Skips keys whose Columns is null and concatenates the rest in the order given.
            // ToArray materializes the result at call time, so if this key is among the inputs,
            // its current columns are included.
            Columns = keys.Where(x => x.Columns != null).SelectMany(y => y.Columns).ToArray();
        }
        /// <summary>
        /// Shallow copy, so Columns and the lazy custom fields are shared with the source.
        /// </summary>
        public object Clone() => MemberwiseClone();
    }
}
