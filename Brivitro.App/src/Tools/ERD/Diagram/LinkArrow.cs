using System;
using System.Drawing;

namespace Brivitro.App.Tools.ERD.Diagram
{
    /// <summary>
    /// The end of a link at one of its nodes. Position is the middle of the node's edge that faces
    /// the other node; Direction is the way the arrow points, into its node.
    /// </summary>
    public class LinkArrow
    {
        public LinkArrow(LinkSideEnum side)
        {
            Side = side;
        }

        public LinkSideEnum Side { get; private set; }

        public Point Position { get; private set; }

        public ArrowDirectionEnum Direction { get; private set; }

        /// <summary>
        /// Places the arrow on its own node (fromNode for the From side, toNode for the To side).
        /// The edge is chosen by the larger of the horizontal and vertical distances between the
        /// node centres.
        /// </summary>
        public void RecalculatePosition(Node fromNode, Node toNode)
        {
            if (fromNode == null || toNode == null)
            {
                return;
            }
            Node own = Side == LinkSideEnum.From ? fromNode : toNode;
            Node other = Side == LinkSideEnum.From ? toNode : fromNode;
            Rectangle ownBounds = own.Bounds;
            Rectangle otherBounds = other.Bounds;
            int dx = (otherBounds.Left + otherBounds.Width / 2) - (ownBounds.Left + ownBounds.Width / 2);
            int dy = (otherBounds.Top + otherBounds.Height / 2) - (ownBounds.Top + ownBounds.Height / 2);
            int middleX = ownBounds.Left + ownBounds.Width / 2;
            int middleY = ownBounds.Top + ownBounds.Height / 2;
            if (Math.Abs(dx) >= Math.Abs(dy))
            {
                if (dx >= 0)
                {
                    Position = new Point(ownBounds.Right, middleY);
                    Direction = ArrowDirectionEnum.Left;
                }
                else
                {
                    Position = new Point(ownBounds.Left, middleY);
                    Direction = ArrowDirectionEnum.Right;
                }
            }
            else if (dy >= 0)
            {
                Position = new Point(middleX, ownBounds.Bottom);
                Direction = ArrowDirectionEnum.Up;
            }
            else
            {
                Position = new Point(middleX, ownBounds.Top);
                Direction = ArrowDirectionEnum.Down;
            }
        }
    }
}
