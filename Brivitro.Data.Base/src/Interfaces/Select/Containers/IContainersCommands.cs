/*
 * Declares the title checks that container types share, and IAreasCommands inherits them. The
 * optional containerId defaults to null.
 */
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Select.Containers
{
    public interface IContainersCommands
    {
        bool CheckIfTitleExists(string newContainerBaseName, DbTransaction transaction = null);
        List<string> GetTitleExistingNumbers(string newContainerBaseName, int? containerId = null, DbTransaction transaction = null);
    }
}
