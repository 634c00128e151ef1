/*
 * Shared base for table and column import rows, holding the owning table's id, name, schema and
 * object type, plus an icon chosen for that type.
 */
using Brivitro.App.Helpers.Enums;
using Brivitro.App.ObjectTypesSupport.Interfaces;
using Brivitro.Resources;
using Brivitro.Shared.Enums;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;

namespace Brivitro.App.ImportDescriptions.Tools
{
    public abstract class TableColumnImportDataModel : ImportDataModel
    {
        [DisplayName("Table Id")]
        public int? TableId { get; set; }
        [DisplayName("Table Name")]
        public string TableName { get; set; }

        [DisplayName("Table Object Type")]
        public SharedObjectTypeEnum.ObjectType TableObjectType { get; set; } = SharedObjectTypeEnum.ObjectType.Table;
        [DisplayName("Table Schema")]
        public string Schema { get; set; }
        /// <summary>
        /// The type's own image is used only when its UI support exists, allows description import
        /// and has an image; otherwise the question_16 resource is shown.
        /// </summary>
        public Image ObjectImage
        {
            get
            {
                IObjectTypeUISupport objectTypeUISupport = ObjectTypeHelper.GetUISupport(TableObjectType);
                return objectTypeUISupport?.CanImportDescriptions == true && objectTypeUISupport?.ObjectTypeImage != null ? objectTypeUISupport.ObjectTypeImage : Brivitro.Resources.Resources.question_16;
            }
        }

        public override void ClearData()
        {
            base.ClearData();
            // The reset sets the object type back to Table, the same as the initializer, and
            // clears the table id, while name and schema keep their values.
            TableObjectType = SharedObjectTypeEnum.ObjectType.Table;
            TableId = null;
        }
    }
}
