/*
 * Describes the domain object type through base flags. It can be saved, opened in the web view,
 * renamed, deleted and dragged in the tree, and it shows history, a summary control and search
 * results.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes;

public class DomainObjectTypeSupport : BaseObjectTypeSupport
{
    public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Domain;
    public override bool IsSaveButtonVisible => true;
    public override bool IsOpenInWebSupported => true;
    public override bool HasHistory => true;
    public override bool HasSummaryControl => true;
    public override bool CanBeRenamedOnTree => true;
    public override bool CanBeDeletedFromTree => true;
    public override bool IsTypeAllowedForDragging => true;
    public override bool SupportsSearch => true;
    public override string SearchDescriptionLabel => "Domain Descriptions";
}
