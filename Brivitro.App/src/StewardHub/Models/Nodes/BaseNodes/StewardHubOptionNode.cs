/*
 * Base for leaf options in the navigation tree, each backed by a lazily built option view. A node
 * counts as enabled only when that view exists, and shows its menu only when Counter is nonzero.
 */
using Brivitro.App.StewardHub.Helpers;
using System;
using System.Drawing;

namespace Brivitro.App.StewardHub.Models.Nodes.BaseNodes
{
    public abstract class StewardHubOptionNode : StewardHubNavigationNode
    {
        /// <summary>
        /// Subclasses must assign this before BoundedControl or Enabled is read; reading Enabled
        /// builds the view.
        /// </summary>
        protected Lazy<Controls.OptionViews.BaseStewardHubOptionView> boundedControl;
        public override Controls.OptionViews.BaseStewardHubOptionView BoundedControl => boundedControl.Value;

        public override System.Drawing.Image Image => null;
        public override bool Enabled => BoundedControl != null;
        public override string DisplayNameForDockPanel => DisplayName;
        public override bool ShouldShowMenu => Counter != 0;

        public abstract string GetCounterInfo(int numberOfLinkedColumns);

        public StewardHubOptionNode(INodeIndexGenerator indexGenerator) : base(indexGenerator)
        {
        }
    }
}
