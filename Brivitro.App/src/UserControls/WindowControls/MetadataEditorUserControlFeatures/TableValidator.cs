using Brivitro.App.Forms;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.Shared.Enums;
using System.Windows.Forms;

namespace Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures
{
    /// <summary>
    /// Checks a new schema and name of a table-like object against the other objects of its
    /// database.
    /// </summary>
    public class TableValidator
    {
        private readonly int databaseId;
        private readonly int tableId;
        private readonly SharedObjectTypeEnum.ObjectType objectType;

        public TableValidator(int databaseId, int tableId, SharedObjectTypeEnum.ObjectType objectType)
        {
            this.databaseId = databaseId;
            this.tableId = tableId;
            this.objectType = objectType;
        }

        /// <summary>
        /// True, after telling the user, when another object of the database already has the
        /// schema and name.
        /// </summary>
        public bool Exists(string schema, string name)
        {
            if (!StaticData.UnitOfWork.Table.CheckIfTableRecordAlreadyExists(databaseId, name, schema, objectType, tableId))
            {
                return false;
            }

            string fullName = string.IsNullOrEmpty(schema) ? name : $"{schema}.{name}";
            GeneralMessageBoxesHandling.Show(
                $"{SharedObjectTypeEnum.TypeToStringForSingle(objectType)} {fullName} already exists in this database.",
                "Object already exists",
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning,
                owner: BrivitroDesktop.MainForm);
            return true;
        }
    }
}
