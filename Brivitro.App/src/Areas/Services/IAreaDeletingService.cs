using System.Collections.Generic;
using System.Windows.Forms;

namespace Brivitro.App.Areas.Services;

/// <summary>
/// Deletes areas from the repository.
/// </summary>
public interface IAreaDeletingService
{
    /// <summary>
    /// Deletes the areas with the given ids; false when the deletion failed (the user has been
    /// told).
    /// </summary>
    bool Delete(IEnumerable<int> ids, Form owner);
}
