/*
 * Asks the user to confirm a deletion, with one overload per target: a dependency row, selected
 * grid rows, a diagram link or node, a count of nodes, or one named object. Each returns a bool
 * that callers check before deleting.
 */
using DevExpress.XtraGrid.Views.Base;
using Brivitro.App.Tools.ERD.Diagram;
using Brivitro.Shared.Enums;
using System.Windows.Forms;
using Brivitro.App.Data.MetadataServer.Model;

namespace Brivitro.App.Tools.ObjectDeletion;

public interface IConfirmDeletingService
{
    bool ConfirmDeleting(DependencyRow dependency, Form owner = null);
    /// <summary>
    /// The ints are row handles of gridView, and one objectType covers every selected row.
    /// </summary>
    bool ConfirmDeleting(int[] selectedRowHandle, ColumnView gridView, SharedObjectTypeEnum.ObjectType objectType);
    bool ConfirmDeleting(Link link, Form owner = null);
    bool ConfirmDeleting(Node node, Form owner = null);
    bool ConfirmDeleting(int nodesCount, SharedObjectTypeEnum.ObjectType? objectType = null, bool withChildren = false, DeletionSource deletionSource = DeletionSource.Repository, Form owner = null);
    /// <summary>
    /// Here source is a nullable user type, while the message creator takes a non-null one.
    /// </summary>
    bool ConfirmDeleting(SharedObjectTypeEnum.ObjectType objectType, string name, UserTypeEnum.UserType? source, bool withChildren = false, DeletionSource deletionSource = DeletionSource.Repository, Form owner = null);
}
