using Brivitro.App.Presenters;

namespace Brivitro.App.LoginFormTools
{
    /// <summary>
    /// Binds the login form given by the container; the form drives its own pages.
    /// </summary>
    public class LoginFormNewPresenter : BasePresenter<ILoginFormNew>, ILoginFormNewPresenter
    {
        public LoginFormNewPresenter(ILoginFormNew view)
        {
            BindView(view);
        }

        /// <summary>
        /// The login form raises no events for the presenter.
        /// </summary>
        protected override void BindEvents()
        {
        }
    }
}
