using System;

namespace Brivitro.App.Tools.URLProtocol
{
    /// <summary>
    /// Holds the Brivitro Desktop link the program was asked to open until it has been processed.
    /// </summary>
    public class UrlProtocolArgsService : IUrlProtocolArgsService
    {
        private UrlProtocolArgs urlProtocolArgs;

        public bool UrlProtocolArgsSet => urlProtocolArgs != null;

        /// <summary>
        /// A link to another repository than the one signed in to needs a new sign-in; so does any
        /// link while no repository is open.
        /// </summary>
        public bool ShouldConnectToRepository()
        {
            if (!UrlProtocolArgsSet)
            {
                return false;
            }

            return string.IsNullOrEmpty(StaticData.CurrentRepository)
                || !string.Equals(urlProtocolArgs.Repository, StaticData.CurrentRepository, StringComparison.OrdinalIgnoreCase);
        }

        public UrlProtocolArgs GetUrlProtocolArgs()
        {
            return urlProtocolArgs;
        }

        /// <summary>
        /// A blank string clears the link.
        /// </summary>
        public void SetUrlProtocolArgs(string args)
        {
            urlProtocolArgs = string.IsNullOrWhiteSpace(args) ? null : new UrlProtocolArgs(args);
        }

        public void SetUrlProtocolArgs(UrlProtocolArgs args)
        {
            urlProtocolArgs = args;
        }

        public void Clear()
        {
            urlProtocolArgs = null;
        }
    }
}
