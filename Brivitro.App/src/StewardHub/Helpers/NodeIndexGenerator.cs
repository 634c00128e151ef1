/*
 * Hands out increasing integer ids starting at 1, thread-safely via Interlocked.Increment, with
 * one counter per instance.
 */
using System.Threading;

namespace Brivitro.App.StewardHub.Helpers
{
    public class NodeIndexGenerator : INodeIndexGenerator
    {
        private int idx;

        public NodeIndexGenerator()
        {
            idx = 0;
        }

        public int NextId() => Interlocked.Increment(ref idx);
    }
}
