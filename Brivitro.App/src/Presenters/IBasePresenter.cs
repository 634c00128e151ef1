/*
 * Generic presenter tied to one IBaseView type: it binds, returns and shows the view, and is
 * disposable.
 */
using Brivitro.App.Common;
using System;

namespace Brivitro.App.Presenters
{
    public interface IBasePresenter<T> : IDisposable where T : IBaseView
    {
        T GetView();
        void BindView(T view);
        void ShowForm();
    }
}
