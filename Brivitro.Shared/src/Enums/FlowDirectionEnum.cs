using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Shared.Enums
{
    /// <summary>
    /// Direction of a data flow seen from its process: data flows in from a source ("IN") or out to a target ("OUT").
    /// </summary>
    public static class FlowDirectionEnum
    {
        public enum Direction
        {
            Inflow,
            Outflow,
            /// <summary>
            /// The left side of a lineage diagram, where data comes from: the same as Inflow.
            /// </summary>
            Left = Inflow,
            /// <summary>
            /// The right side of a lineage diagram, where data goes to: the same as Outflow.
            /// </summary>
            Right = Outflow
        }

        public static string TypeToString(Direction? direction)
        {
            switch (direction)
            {
                case Direction.Inflow:
                    return "IN";
                case Direction.Outflow:
                    return "OUT";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Reads "IN"/"OUT" (or a member name), ignoring case; null for anything else.
        /// </summary>
        public static Direction? StringToType(string direction)
        {
            if (string.Equals(direction?.Trim(), "IN", StringComparison.OrdinalIgnoreCase))
            {
                return Direction.Inflow;
            }
            if (string.Equals(direction?.Trim(), "OUT", StringComparison.OrdinalIgnoreCase))
            {
                return Direction.Outflow;
            }
            return EnumCodes.FromCode<Direction>(direction);
        }

        public static Direction GetOppositeDirection(Direction direction)
        {
            return direction == Direction.Inflow ? Direction.Outflow : Direction.Inflow;
        }
    }
}
