/*
 * Describes the linked source object type. It can be added with its own icons, saved, renamed,
 * deleted and dragged in the tree, and it shows a summary control.
 */
using Brivitro.Shared.Enums;
using System.Drawing;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes;

public class LinkedSourceObjectTypeSupport : BaseObjectTypeSupport
{
    public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.LinkedSource;

    public override bool HasSummaryControl => true;

    public override bool IsSaveButtonVisible => true;

    public override bool CanAddNewObject => true;

    public override bool IsTypeAllowedForDragging => true;

    public override Image AddNewObjectLargeImage => Resources.Resources.linked_source_add_32;

    public override Image AddNewObjectImage => Resources.Resources.linked_source_add_16;

    public override bool CanBeRenamedOnTree => true;

    public override bool CanBeDeletedFromTree => true;

    /// <summary>
    /// This is set explicitly to false, so the type is never exported as a domain or area link,
    /// whatever the base returns.
    /// </summary>
    public override bool CanBeExportedAsDomainOrAreaLink => false;
}
