/*
 * Contract for the start window's view, extending the common base view: changing the license,
 * opening the connect, create and recent pages, signing in again or with another account, and
 * setting user info and window position.
 */
using Brivitro.App.Common;
using Brivitro.Shared.RecentProjectsLibrary;
using System.Threading.Tasks;
using System.Drawing;

namespace Brivitro.App.LoginFormTools
{
    public interface ILoginFormNew : IBaseView
    {
        /// <summary>
        /// Both parameters are optional, and the nullable flag allows a third, unset state besides
        /// true and false.
        /// </summary>
        void ChangeLicense(bool? suppressNextAction = null, bool processRepositoryConnecting = false);

        void OpenConnectToServerRepositoryPage();

        void OpenCreateRepositoryPage();

        bool OpenRecent(RecentProject project);

        void OpenRecentPage(bool forceClean = false, bool suppressNavigationOnShown = false);

        /// <summary>
        /// Awaitable counterpart of OpenRecentPage, without the flag for suppressing navigation on
        /// show.
        /// </summary>
        Task OpenRecentPageWithTaskAsync(bool forceClean = false);

        Task RefreshCurrentLicenseAsync();

        void SetStartPageAfterSignIn();

        void SetUserInfo();

        void SetWindowLocation(Point point);

        void SignInAfterSignOut();

        void SignInWithDifferentAccount(bool processRepositoryConnecting = false);
    }
}
