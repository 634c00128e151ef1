using Brivitro.App.Forms;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.Shared.Enums;
using System.Windows.Forms;

namespace Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures
{
    /// <summary>
    /// Checks a new schema and name of a procedure-like object (procedure, function ...) against
    /// the other objects of its database.
    /// </summary>
    public class ProcedureValidator
    {
        private readonly int databaseId;
        private readonly int procedureId;
        private readonly SharedObjectTypeEnum.ObjectType objectType;

        public ProcedureValidator(int databaseId, int procedureId, SharedObjectTypeEnum.ObjectType objectType)
        {
            this.databaseId = databaseId;
            this.procedureId = procedureId;
            this.objectType = objectType;
        }

        /// <summary>
        /// True, after telling the user, when another object of the database already has the
        /// schema and name.
        /// </summary>
        public bool Exists(string schema, string name)
        {
            if (!StaticData.UnitOfWork.Procedure.CheckIfIsProcedureRecordAlreadyExists(databaseId, name, schema, objectType, procedureId))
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
