/*
 * Caches one page control per page key in a dictionary and relays the start and stop of long
 * operations as events. GetPage builds a page on first request and returns that same instance
 * afterwards, while GetCreatedPages yields only the pages built so far. The overloads that take
 * only a sender raise the events with EventArgs.Empty.
 */
using Brivitro.App.LoginFormTools.Tools.Enums;
using Brivitro.App.LoginFormTools.UserControls.Base;
using System;
using System.Collections.Generic;

namespace Brivitro.App.LoginFormTools.Tools
{
    /// <summary>
    /// Creates each page of the sign-in window once, when it is first asked for, and tells the
    /// window when a page starts or stops a long operation.
    /// </summary>
    public class PagesManager : IPagesManager
    {
        /// <summary>
        /// Holds the only instance of each page for the manager's lifetime, since nothing removes
        /// entries.
        /// </summary>
        private readonly Dictionary<LoginFormPageEnum.LoginFormPage, BasePageUserControl> pages = new Dictionary<LoginFormPageEnum.LoginFormPage, BasePageUserControl>();

        public event EventHandler TimeConsumingOperationStarted;
        public event EventHandler TimeConsumingOperationStopped;

        public IEnumerable<BasePageUserControl> GetCreatedPages()
        {
            // Returns the dictionary's live value collection rather than a copy, so calling
            // GetPage for a new key while it is enumerated throws.
            return pages.Values;
        }

        public BasePageUserControl GetPage(LoginFormPageEnum.LoginFormPage pageKey)
        {
            if (!pages.TryGetValue(pageKey, out var page))
            {
                page = new BasePageUserControl(pageKey);
                pages.Add(pageKey, page);
            }
            return page;
        }

        public void OnTimeConsumingOperationStarted(object sender)
        {
            OnTimeConsumingOperationStarted(sender, EventArgs.Empty);
        }

        public void OnTimeConsumingOperationStarted(object sender, EventArgs e)
        {
            // When no handler is subscribed, nothing is raised.
            TimeConsumingOperationStarted?.Invoke(sender, e);
        }

        public void OnTimeConsumingOperationStopped(object sender)
        {
            OnTimeConsumingOperationStopped(sender, EventArgs.Empty);
        }

        public void OnTimeConsumingOperationStopped(object sender, EventArgs e)
        {
            TimeConsumingOperationStopped?.Invoke(sender, e);
        }
    }
}
