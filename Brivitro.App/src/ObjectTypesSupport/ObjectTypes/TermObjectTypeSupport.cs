/*
 * Sets the Term object type directly on BaseObjectTypeSupport. It supports opening in web, shows a
 * save button, and keeps history with an HTML description and a summary control. It can be
 * renamed, deleted and dragged in the tree, and it allows bulk adding and importing descriptions.
 */
using Brivitro.App.ObjectTypesSupport.ObjectTypes;
using Brivitro.Resources;
using System.Drawing;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes
{
    public class TermObjectTypeSupport : BaseObjectTypeSupport
    {
        public override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.Term;
        public override bool IsOpenInWebSupported => true;
        public override bool IsSaveButtonVisible => true;
        public override bool HasHtmlDescription => true;

        public override bool HasHistory => true;
        public override string ExportTypeLabel => "term";
        public override bool HasSummaryControl => true;
        public override bool CanBeRenamedOnTree => true;
        public override bool CanBeDeletedFromTree => true;
        public override bool IsTypeAllowedForDragging => true;
        /// <summary>
        /// Bulk adding is turned on, and the two bulk-add icons below give it images in both sizes.
        /// </summary>
        public override bool HasBulkAddObjects => true;
        public override bool CanImportDescriptions => true;
        public override Image BulkAddObjectsImage => Resources.Resources.bulk_add_term_16;
        public override Image BulkAddObjectsLargeImage => Resources.Resources.bulk_add_term_32;
    }
}
