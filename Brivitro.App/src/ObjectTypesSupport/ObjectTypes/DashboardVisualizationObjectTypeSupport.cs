/*
 * Binds the DashboardVisualization object type to the base descriptor, leaving all base defaults
 * in place.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes
{
    public class DashboardVisualizationObjectTypeSupport : BaseObjectTypeSupport
    {
        public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.DashboardVisualization;
    }
}
