/*
 * Relation row for Oracle sources that adds no behaviour; construction passes the relation, XML
 * flag and custom-field support unchanged to RelationRow.
 */
using Brivitro.App.Tools.CustomFields;

namespace Brivitro.App.Classes.Synchronize
{
    public class OracleRelationRow : RelationRow
    {
        public OracleRelationRow(Model.Data.Tables.Relations.RelationWithColumnAndUniqueConstraint row, bool isForXml,
            CustomFieldsSupport customFieldsSupport) : base(row, isForXml, customFieldsSupport)
        {
        }
    }
}
