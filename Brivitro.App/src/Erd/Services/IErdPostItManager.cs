/*
 * Contract for persisting ERD post-it notes: combined insert-or-update, separate insert and
 * update, and delete by id.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Brivitro.App.Tools.ERD.Diagram;

namespace Brivitro.App.Erd.Services;

public interface IErdPostItManager
{
    bool InsertOrUpdatePostIts(IEnumerable<PostIt> postIts, Form owner = null);
    /// <summary>
    /// Unlike the combined and delete calls, the separate insert and update calls require an owner
    /// form argument.
    /// </summary>
    bool InsertPostIts(IEnumerable<PostIt> postIts, Form owner);
    bool UpdatePostIts(IEnumerable<PostIt> postIts, Form owner);
    bool DeletePostIts(IEnumerable<int> ids, Form owner = null);
}
