/*
 * Builds one relation from all the rows read for it, one row per column pair. Scalar data comes
 * from the first row and constraints come from every row. The referenced table and the custom
 * fields are fetched through the repository only when first used. Title and description are kept
 * only when the repository's other-field selection includes them.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.Model.Data.Tables.Relations;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    /// <summary>
    /// A relation of a table-like object to the object it refers to (the primary model), with its
    /// column pairs; the primary model is read on first access.
    /// </summary>
    internal class Relation : IRelation, ICustomFieldsContainer
    {
        private readonly Lazy<IList<ICustomField>> customFields;
        private readonly Lazy<IModel> primaryModel;

        public int Id { get; private set; }
        public string Name { get; private set; }
        public string Title { get; private set; }
        public string Description { get; private set; }
        public IModel PrimaryModel => primaryModel.Value;
        public SharedObjectTypeEnum.ObjectType PrimaryModelType { get; private set; }
        public IList<IRelationConstraint> Constraints { get; private set; }
        public IList<ICustomField> CustomFields => customFields.Value;

        /// <param name="rows">The rows of one relation, one per column pair.</param>
        public Relation(DbRepository repository, IList<RelationWithColumnAndUniqueConstraint> rows)
        {
            // The first row supplies the relation-level data, so rows must not be empty; First
            // throws on an empty list.
            RelationWithColumnAndUniqueConstraint row = rows.First();
            Id = row.TableRelationId;
            Name = row.Name;
            Title = repository.OtherFields.IsSelected(Tools.Export.OtherFieldEnum.OtherField.Title) ? row.Title : null;
            Description = repository.OtherFields.IsSelected(Tools.Export.OtherFieldEnum.OtherField.Description) ? row.Description : null;
            // A missing or unknown object type on the referenced side falls back to Table.
            PrimaryModelType = SharedObjectTypeEnum.StringToType(row.PkTableObjectType) ?? SharedObjectTypeEnum.ObjectType.Table;
            int pkTableId = row.PkTableId;
            // The lazy read captures only this id and always goes through GetTable, whatever
            // PrimaryModelType holds.
            primaryModel = new Lazy<IModel>(() => repository.GetTable(pkTableId));
            // Rows without a column id are skipped, and rows sharing a column id collapse to their
            // first one; two rows for column 7 give one constraint.
            Constraints = rows.Where(x => x.TableRelationColumnId != null)
                .GroupBy(x => x.TableRelationColumnId)
                .Select(x => (IRelationConstraint)new RelationConstraint(x.First()))
                .ToList();
            // Definitions visible for relations are paired with the first row, which carries the
            // relation's values.
            customFields = new Lazy<IList<ICustomField>>(() => repository.GetCustomFields()
                .Where(x => x.RelationVisibility)
                .Select(x => new CustomField(row, x))
                .ToList<ICustomField>());
        }

        /// <summary>
        /// Shallow copy that shares the lazy members and the Constraints list with the original.
        /// </summary>
        public object Clone() => MemberwiseClone();
    }
}
