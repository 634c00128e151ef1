/*
 * Presenter for the main form: SetFormParameters supplies the start form and the URL-protocol
 * service, and the remaining calls add manual objects or open from a URL protocol.
 */
using Brivitro.App.Forms;
using Brivitro.App.Tools.URLProtocol;
using System;

namespace Brivitro.App.Presenters
{
    public interface IMainFormPresenter : IBasePresenter<IMainForm>, IDisposable
    {
        void SetFormParameters(StartForm startForm, IUrlProtocolService urlProtocolService);

        void AddManualGlossary();
        void AddBusinessDomain();
        void AddManualReporting();
        void AddManualDatabase();
        void AddDataDomain();
        void OpenFromUrlProtocol();
    }
}
