using System.Drawing;
using Brivitro.App.ObjectTypesSupport.ObjectTypes.GroupObjectTypesBase;
using Brivitro.Model.Enums;
using Brivitro.Resources;
using Brivitro.Shared.Enums;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes
{
    /// <summary>
    /// Describes the SqlScript object type on top of ProcedureLikeObjectTypeSupport. It sets the
    /// enum value, the add and design icons in both sizes, and the icons for the plain, deleted,
    /// new, updated and user states. It also gives the export menu key. Unlike Program, it sets no
    /// add caption of its own, and it enables script parsing.
    /// </summary>
    public class SqlScriptObjectTypeSupport : ProcedureLikeObjectTypeSupport
    {
        public override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.SqlScript;

        public override Image AddNewObjectLargeImage => Resources.Resources.sql_script_add_32;

        public override Image AddNewObjectImage => Resources.Resources.sql_script_add_16;

        public override Image DesignObjectLargeImage => Resources.Resources.design_sql_script_32;

        public override Image DesignObjectImage => Resources.Resources.design_sql_script_16;

        public override Image ObjectTypeImage => Resources.Resources.sql_script_16;

        public override Image ObjectTypeDeletedImage => Resources.Resources.sql_script_deleted_16;

        public override Image ObjectTypeNewImage => Resources.Resources.sql_script_new_16;

        public override Image ObjectTypeUpdatedImage => Resources.Resources.sql_script_updated_16;

        public override Image ObjectTypeUserImage => Resources.Resources.sql_script_user_16;

        public override string ExportMenuType => "sql_scripts";
        /// <summary>
        /// Script parsing is switched on here and in SqlQuery, the only other type in this set that
        /// sets it.
        /// </summary>
        public override bool CanParseScript => true;
    }
}
