// Stand-in for the QlikSense.NetSDK package: the sheets of an app.
using System.Collections.Generic;
using Qlik.Engine;

namespace Qlik.Sense.Client
{
    public static class AppExtensions
    {
        /// <summary>
        /// An app handle can only come from a running engine, which the stand-in cannot reach.
        /// </summary>
        public static IEnumerable<ISheet> GetSheets(this IApp app)
            => throw new CommunicationErrorException("The Qlik Sense engine is not reachable (QlikSense.NetSDK stand-in).");
    }
}
