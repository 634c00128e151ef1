using Brivitro.App.Presenters;

namespace Brivitro.App.LoginFormTools
{
    /// <summary>
    /// Presenter of the login form; StartForm resolves it to get a fresh login form.
    /// </summary>
    public interface ILoginFormNewPresenter : IBasePresenter<ILoginFormNew>
    {
    }
}
