using Brivitro.Shared.Enums;

namespace Brivitro.Helpers.Extensions
{
    public static class FlowDirectionEnumExtensions
    {
        /// <summary>
        /// The direction's stored form ("IN" or "OUT").
        /// </summary>
        public static string TypeToString(this FlowDirectionEnum.Direction direction)
        {
            return FlowDirectionEnum.TypeToString(direction);
        }
    }
}
