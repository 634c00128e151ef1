/*
 * Contract for creating and looking up login window pages by key and for raising the start and
 * stop of time-consuming operations.
 */
using Brivitro.App.LoginFormTools.Tools.Enums;
using Brivitro.App.LoginFormTools.UserControls.Base;
using System;
using System.Collections.Generic;

namespace Brivitro.App.LoginFormTools.Tools
{
    public interface IPagesManager
    {
        event EventHandler TimeConsumingOperationStarted;
        event EventHandler TimeConsumingOperationStopped;

        IEnumerable<BasePageUserControl> GetCreatedPages();

        BasePageUserControl GetPage(LoginFormPageEnum.LoginFormPage pageKey);

        /// <summary>
        /// Each raiser comes in two overloads, one of which needs no EventArgs from the caller.
        /// </summary>
        void OnTimeConsumingOperationStarted(object sender);
        void OnTimeConsumingOperationStarted(object sender, EventArgs e);

        void OnTimeConsumingOperationStopped(object sender);
        void OnTimeConsumingOperationStopped(object sender, EventArgs e);
    }
}
