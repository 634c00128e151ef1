/*
 * Describes the Database type directly on the base class, enabling history, open in web, the save
 * button, renaming on the tree, search, a summary control and dragging.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes
{
    public class DatabaseObjectTypeSupport: BaseObjectTypeSupport
    {
        public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Database;

        #region Overriden methods, properties
        public override bool IsOpenInWebSupported => true;
        public override bool IsSaveButtonVisible => true;

        public override bool HasHistory => true;

        /// <summary>
        /// Replaces the base rule, so the label is d even though SupportsExport keeps its base
        /// value of false.
        /// </summary>
        public override string ExportTypeLabel => "d";
        public override bool CanBeRenamedOnTree => true;
        public override bool SupportsSearch => true;
        public override string SearchDescriptionLabel => "Documentations descriptions";
        public override bool HasSummaryControl => true;

        public override bool IsTypeAllowedForDragging => true;
        #endregion
    }
}
