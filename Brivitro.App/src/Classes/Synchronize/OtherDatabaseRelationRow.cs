/*
 * Relation row for other database sources that adds no members; construction hands the relation,
 * XML flag and custom-field support unchanged to RelationRow.
 */
using Brivitro.App.Tools.CustomFields;

namespace Brivitro.App.Classes.Synchronize
{
    public class OtherDatabaseRelationRow : RelationRow
    {
        public OtherDatabaseRelationRow(Model.Data.Tables.Relations.RelationWithColumnAndUniqueConstraint row, bool isForXml,
            CustomFieldsSupport customFieldsSupport) : base(row, isForXml, customFieldsSupport)
        {
        }
    }
}
