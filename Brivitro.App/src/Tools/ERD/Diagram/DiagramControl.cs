using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.Tools.ERD.Diagram
{
    /// <summary>
    /// Windows Forms control that shows a Diagram on a grid. StartPoint is where the diagram's
    /// origin lies on the control, so a diagram point p is drawn at p + StartPoint.
    /// </summary>
    public class DiagramControl : UserControl
    {
        /// <summary>
        /// Size of one grid cell in pixels.
        /// </summary>
        public const int GridSize = 20;

        /// <summary>
        /// Largest width or height the diagram area may reach, in pixels.
        /// </summary>
        public const int maxControlSize = 32000;

        public Diagram diagram = new Diagram();

        private bool showColumnTypes;
        private bool showColumnNullable;

        public DiagramControl()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        public bool ContextShowSchema { get; set; }

        public Point StartPoint { get; set; }

        public Point GridStartPoint { get; set; }

        public LinkStyleEnum.LinkStyle LinkStyle { get; set; }

        /// <summary>
        /// Also sets ShowColumnsDataTypes on every node, then redraws.
        /// </summary>
        public bool ShowColumnTypes
        {
            get => showColumnTypes;
            set
            {
                showColumnTypes = value;
                foreach (Node node in diagram.Elements.Nodes)
                {
                    node.ShowColumnsDataTypes = value;
                }
                Invalidate();
            }
        }

        /// <summary>
        /// Also sets ShowNullable on every node, then redraws.
        /// </summary>
        public bool ShowColumnNullable
        {
            get => showColumnNullable;
            set
            {
                showColumnNullable = value;
                foreach (Node node in diagram.Elements.Nodes)
                {
                    node.ShowNullable = value;
                }
                Invalidate();
            }
        }

        /// <summary>
        /// How far a value lies past the last whole grid cell (negative for negative values).
        /// </summary>
        public static int GetDiagramGridReminder(int value)
        {
            return value % GridSize;
        }

        /// <summary>
        /// The size in whole grid cells: rounded up to the next cell with roundUp, otherwise
        /// truncated towards zero, so a negative size stays negative.
        /// </summary>
        public static int GetEntireGridCellsSize(int size, bool roundUp = true)
        {
            int cells = size / GridSize;
            if (roundUp && size % GridSize > 0)
            {
                cells++;
            }
            return cells * GridSize;
        }

        /// <summary>
        /// Converts a point on the control to diagram coordinates.
        /// </summary>
        /// <summary>
        /// The domain whose area the diagram shows.
        /// </summary>
        public int? CurrentDomainId { get; set; }

        public IEnumerable<Node> SelectedNodes => diagram.Elements.Nodes.Where(node => node.Selected);

        /// <summary>
        /// Raised with the nodes that DeleteSelectedNodes took off the diagram, when asked to.
        /// </summary>
        public event EventHandler<IEnumerable<Node>> NodesDeleted;

        public void SelectAllNodes()
        {
            foreach (var node in diagram.Elements.Nodes)
            {
                node.Selected = true;
            }
            Invalidate();
        }

        /// <summary>
        /// Takes the selected nodes and their links off the diagram. With notifyDeleted the
        /// NodesDeleted event reports them, so they are deleted from the area when it is saved;
        /// without it they only leave the view (as when the diagram is reloaded).
        /// </summary>
        public void DeleteSelectedNodes(bool notifyDeleted)
        {
            var deleted = SelectedNodes.ToList();
            foreach (var node in deleted)
            {
                node.Selected = false;
                diagram.Elements.RemoveNode(node);
            }
            if (notifyDeleted && deleted.Count > 0)
            {
                NodesDeleted?.Invoke(this, deleted);
            }
            Invalidate();
        }

        public Point ToLocal(int x, int y)
        {
            return new Point(x - StartPoint.X, y - StartPoint.Y);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics graphics = e.Graphics;
            using (var gridPen = new Pen(Color.FromArgb(235, 235, 235)))
            {
                for (int x = GetDiagramGridReminder(StartPoint.X - GridStartPoint.X); x < Width; x += GridSize)
                {
                    graphics.DrawLine(gridPen, x, 0, x, Height);
                }
                for (int y = GetDiagramGridReminder(StartPoint.Y - GridStartPoint.Y); y < Height; y += GridSize)
                {
                    graphics.DrawLine(gridPen, 0, y, Width, y);
                }
            }
            graphics.TranslateTransform(StartPoint.X, StartPoint.Y);
            diagram.Draw(graphics);
        }
    }
}
