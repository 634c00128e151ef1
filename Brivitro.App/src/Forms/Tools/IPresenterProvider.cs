/*
 * Contract for resolving a presenter for a view type, wrapped in Autofac Owned so the caller
 * disposes its lifetime scope.
 */
using Autofac.Features.OwnedInstances;
using Brivitro.App.Common;
using Brivitro.App.Presenters;

namespace Brivitro.App.Forms.Tools;

public interface IPresenterProvider
{
    Owned<TPresenter> GetPresenter<TPresenter, TView>() where TPresenter : IBasePresenter<TView> where TView : IBaseView;
}
