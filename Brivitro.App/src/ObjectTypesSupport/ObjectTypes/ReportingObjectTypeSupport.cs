/*
 * Sets the Reporting object type directly on BaseObjectTypeSupport: it supports opening in web,
 * shows a save button, keeps history, and can be renamed in the tree and dragged, but is excluded
 * from search and has no summary control.
 */
using Brivitro.App.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes
{
    public class ReportingObjectTypeSupport : BaseObjectTypeSupport
    {
        public override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.Reporting;

        public override bool IsOpenInWebSupported => true;

        public override bool IsSaveButtonVisible => true;
        public override bool HasHistory => true;
        public override bool CanBeRenamedOnTree => true;

        public override bool SupportsSearch => false;

        public override bool HasSummaryControl => false;
        public override bool IsTypeAllowedForDragging => true;
    }
}
