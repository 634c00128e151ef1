/*
 * Resolves presenters as Autofac Owned instances from the scope passed to its constructor, so each
 * presenter gets its own nested lifetime scope.
 */
using Autofac;
using Autofac.Features.OwnedInstances;
using Brivitro.App.Common;
using Brivitro.App.Presenters;

namespace Brivitro.App.Forms.Tools;

/// <summary>
/// Resolves presenters from the lifetime scope it was created in.
/// </summary>
public class PresenterProvider : IPresenterProvider
{
    private readonly ILifetimeScope lifetimeScope;

    public PresenterProvider(ILifetimeScope lifetimeScope)
    {
        this.lifetimeScope = lifetimeScope;
    }

    public Owned<TPresenter> GetPresenter<TPresenter, TView>() where TPresenter : IBasePresenter<TView> where TView : IBaseView
    {
        // The caller disposes the result to end that scope; TView only constrains the call.
        return lifetimeScope.Resolve<Owned<TPresenter>>();
    }
}
