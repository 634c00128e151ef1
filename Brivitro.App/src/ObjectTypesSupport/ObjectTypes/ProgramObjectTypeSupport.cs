/*
 * Describes the Program object type on top of ProcedureLikeObjectTypeSupport: the enum value it
 * maps to, the 16- and 32-pixel icons for adding and designing it, and the icons for its plain,
 * deleted, new, updated and user states. Every member is an expression-bodied property, so each
 * read goes back to Resources.Resources and nothing is stored.
 */
using Brivitro.App.ObjectTypesSupport.ObjectTypes.GroupObjectTypesBase;
using Brivitro.Resources;
using System.Drawing;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes
{
    public class ProgramObjectTypeSupport : ProcedureLikeObjectTypeSupport
    {
        public override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.Program;
        public override Image AddNewObjectLargeImage => Resources.Resources.program_add_32;
        public override Image AddNewObjectImage => Resources.Resources.program_add_16;
        public override Image DesignObjectLargeImage => Resources.Resources.design_program_32;
        public override Image DesignObjectImage => Resources.Resources.design_program_16;
        public override Image ObjectTypeImage => Resources.Resources.program_16;
        public override Image ObjectTypeDeletedImage => Resources.Resources.program_deleted_16;
        public override Image ObjectTypeNewImage => Resources.Resources.program_new_16;
        public override Image ObjectTypeUpdatedImage => Resources.Resources.program_updated_16;
        public override Image ObjectTypeUserImage => Resources.Resources.program_user_16;
        /// <summary>
        /// The add caption names scripts and programs together, while ObjectType stays Program.
        /// </summary>
        public override string DatabaseAddObjectCaption => "Script/Program";
        public override string ExportMenuType => "programs";
    }
}
