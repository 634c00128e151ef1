/*
 * Declares the data contract behind an object browser. It lists browser items for one nullable
 * database id or for a list of database ids, and finds table ids related to an object or a process
 * script. It extends the non-generic IRepository.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using Brivitro.App.UserControls.ObjectBrowser;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Shared.Enums;
using DevExpress.XtraSplashScreen;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    public interface IObjectBrowserDB : IRepository
    {
        /// <summary>
        /// This method takes a CancellationTokenSource rather than a token. Its owner Form and
        /// DevExpress SplashScreenManager both default to null, so callers with no window or splash
        /// screen can leave them out.
        /// </summary>
        Task<List<ObjectIdWithType>> GetObjectRelatedTableIDsAsync(
            int objectId, 
            SharedObjectTypeEnum.ObjectType objectType, 
            System.Threading.CancellationTokenSource cancellationTokenSource,
            Form owner = null,
            SplashScreenManager splashScreenManager = null);
        List<ObjectIdWithType> GetObjectRelatedTableIDsByProcessScript(int processId, Form owner = null);
        /// <summary>
        /// Each listing overload has an async twin that adds a CancellationTokenSource as its first
        /// parameter.
        /// </summary>
        List<ObjectBrowserItem> GetObjectsForObjectBrowser(int? databaseId = null, Form owner = null);
        List<ObjectBrowserItem> GetObjectsForObjectBrowser(List<int> databaseIDs, Form owner = null);
        Task<List<ObjectBrowserItem>> GetObjectsForObjectBrowserAsync(System.Threading.CancellationTokenSource cancellationTokenSource, int? databaseId = null, Form owner = null);
        Task<List<ObjectBrowserItem>> GetObjectsForObjectBrowserAsync(System.Threading.CancellationTokenSource cancellationTokenSource, List<int> databaseIDs, Form owner = null);
    }
}
