/*
 * Describes the glossary object type. It enables web opening, the save button, history, search, a
 * summary control, renaming and dragging in the tree, and sets its export type label. Unlike the
 * domain type, it leaves tree deletion at the base value.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes;

public class GlossaryObjectTypeSupport : BaseObjectTypeSupport
{
    public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Glossary;
    public override bool IsOpenInWebSupported => true;
    public override bool IsSaveButtonVisible => true;
    public override bool HasHistory => true;
    public override string ExportTypeLabel => "bg";
    public override bool CanBeRenamedOnTree => true;

    public override bool SupportsSearch => true;

    public override bool HasSummaryControl => true;
    public override bool IsTypeAllowedForDragging => true;
}
