/*
 * Reads, for the object browser, the objects of one or several databases and the objects related
 * to a procedure, function, view or process. Each query is handed to the inherited Commands layer.
 * Every public method catches its own failures. A cancellation gives null and is not shown to the
 * user. Any other exception is shown through GeneralExceptionHandling, using the optional owner
 * form, and also gives null. Callers must therefore read null as "no result, already handled". The
 * object-list methods all pass their rows through ToItems to build browser items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.UserControls.ObjectBrowser;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Shared.Enums;
using DevExpress.XtraSplashScreen;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    using Repository = Brivitro.Data.DataAccess.LocalDatabase.Base.Repository;

    /// <summary>
    /// The objects the object browser offers and the tables related to an object, read through
    /// the shared command layer of the repository context. A failure is reported to the user
    /// through the owner form and gives null.
    /// </summary>
    public sealed class ObjectBrowserDB : Repository, IObjectBrowserDB
    {
        /// <summary>
        /// The context goes to the base repository, which supplies the Commands object that every
        /// method here calls.
        /// </summary>
        public ObjectBrowserDB(RepositoryDbContext context) : base(context)
        {
        }

        /// <summary>
        /// The objects a procedure or function uses, or a view reads; no other kind of object has
        /// related tables.
        /// </summary>
        public async Task<List<ObjectIdWithType>> GetObjectRelatedTableIDsAsync(int objectId, SharedObjectTypeEnum.ObjectType objectType,
            CancellationTokenSource cancellationTokenSource, Form owner = null, SplashScreenManager splashScreenManager = null)
        {
            // A null token source is accepted and gives a query that cannot be cancelled.
            CancellationToken cancellationToken = cancellationTokenSource?.Token ?? CancellationToken.None;
            try
            {
                switch (objectType)
                {
                    case SharedObjectTypeEnum.ObjectType.Procedure:
                    case SharedObjectTypeEnum.ObjectType.Function:
                        return await Commands.Select.ObjectBrowser.GetObjectRelatedObjectsByProcedureIdAsync(cancellationToken, objectId);
                    case SharedObjectTypeEnum.ObjectType.View:
                        return await Commands.Select.ObjectBrowser.GetObjectRelatedObjectsByViewIdAsync(cancellationToken, objectId);
                    // Any other type, such as a table, gets an empty list instead of null, so
                    // "nothing related" is distinguishable from a failure or a cancellation.
                    default:
                        return new List<ObjectIdWithType>();
                }
            }
            catch (OperationCanceledException)
            {
                // A cancelled read is not shown to the user; null only tells the caller that the
                // read did not finish.
                return null;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while getting the objects related to the object", owner);
                return null;
            }
        }

        /// <summary>
        /// Synchronous and not cancellable. Only the process id is passed to the command, and a
        /// failure is shown and gives null.
        /// </summary>
        public List<ObjectIdWithType> GetObjectRelatedTableIDsByProcessScript(int processId, Form owner = null)
        {
            try
            {
                return Commands.Select.ObjectBrowser.GetObjectRelatedTableIDsByProcessScript(processId);
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while getting the objects related to the process", owner);
                return null;
            }
        }

        /// <summary>
        /// A null databaseId is passed to the command unchanged, and the command decides what it
        /// selects.
        /// </summary>
        public List<ObjectBrowserItem> GetObjectsForObjectBrowser(int? databaseId = null, Form owner = null)
        {
            try
            {
                return ToItems(Commands.Select.ObjectBrowser.GetObjectsByDatabaseId(databaseId));
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while getting the objects for the object browser", owner);
                return null;
            }
        }

        /// <summary>
        /// Overload for several databases in one call. The id list is passed through as given, with
        /// no check for null or empty.
        /// </summary>
        public List<ObjectBrowserItem> GetObjectsForObjectBrowser(List<int> databaseIDs, Form owner = null)
        {
            try
            {
                return ToItems(Commands.Select.ObjectBrowser.GetObjectsByDatabaseIDs(databaseIDs));
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while getting the objects for the object browser", owner);
                return null;
            }
        }

        /// <summary>
        /// Async form of the single-database overload. A null token source means no cancellation,
        /// and a cancelled read gives null without a message, as in GetObjectRelatedTableIDsAsync.
        /// </summary>
        public async Task<List<ObjectBrowserItem>> GetObjectsForObjectBrowserAsync(CancellationTokenSource cancellationTokenSource, int? databaseId = null, Form owner = null)
        {
            try
            {
                return ToItems(await Commands.Select.ObjectBrowser.GetObjectsByDatabaseIdAsync(cancellationTokenSource?.Token ?? CancellationToken.None, databaseId));
            }
            catch (OperationCanceledException)
            {
                return null;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while getting the objects for the object browser", owner);
                return null;
            }
        }

        /// <summary>
        /// Async form of the multi-database overload, with the same null-token and null-on-cancel
        /// rules.
        /// </summary>
        public async Task<List<ObjectBrowserItem>> GetObjectsForObjectBrowserAsync(CancellationTokenSource cancellationTokenSource, List<int> databaseIDs, Form owner = null)
        {
            try
            {
                return ToItems(await Commands.Select.ObjectBrowser.GetObjectsByDatabaseIDsAsync(cancellationTokenSource?.Token ?? CancellationToken.None, databaseIDs));
            }
            catch (OperationCanceledException)
            {
                return null;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while getting the objects for the object browser", owner);
                return null;
            }
        }

        /// <summary>
        /// Copies each command row into an ObjectBrowserItem field by field, then calls ToList so
        /// the mapping runs once. A null source gives null, so the caller receives the same value
        /// as for a handled error. An empty source gives an empty list.
        /// </summary>
        private static List<ObjectBrowserItem> ToItems(IEnumerable<ObjectForMenuObject> objects)
        {
            return objects?.Select(item => new ObjectBrowserItem
            {
                Id = item.Id,
                ObjectType = item.ObjectTypeEnum,
                Subtype = item.SubtypeEnum,
                Schema = item.Schema,
                Name = item.Name,
                Title = item.Title,
                DatabaseId = item.DatabaseId,
                DatabaseTitle = item.DatabaseTitle
            }).ToList();
        }
    }
}
