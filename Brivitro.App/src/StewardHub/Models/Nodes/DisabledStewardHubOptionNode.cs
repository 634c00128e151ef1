/*
 * Shows a greyed-out entry in the option menu that carries only a display name. Enabled is always
 * false. The members that would supply a view, menu objects, a counter or counter text throw
 * NotImplementedException, so only DisplayName and Enabled return values.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.App.StewardHub.Controls.OptionViews;
using Brivitro.App.StewardHub.Helpers;
using Brivitro.App.StewardHub.Interfaces;
using Brivitro.App.StewardHub.Models.Nodes.BaseNodes;

namespace Brivitro.App.StewardHub.Models.Nodes
{
    public class DisabledStewardHubOptionNode : StewardHubOptionNode
    {
        /// <summary>
        /// Get-only and set once by the constructor, unlike the fixed names that the other option
        /// nodes return.
        /// </summary>
        public override string DisplayName { get; }
        public override bool Enabled => false;
        public override BaseStewardHubOptionView BoundedControl =>
            throw new NotImplementedException();

        public DisabledStewardHubOptionNode(INodeIndexGenerator indexGenerator, string displayName) : base(indexGenerator)
        {
            this.DisplayName = displayName;
        }

        public override Task<IEnumerable<IStewardHubNavigationObject>> GetObjectsForMenuAsync(CancellationToken cancellationToken)
        {
            throw new NotImplementedException();
        }

        public override Task RefreshCounterAsync(CancellationToken cancellationToken)
        {
            throw new NotImplementedException();
        }

        public override string GetCounterInfo(int numberOfLinkedColumns)
        {
            throw new NotImplementedException();
        }
    }
}
