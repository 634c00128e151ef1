/*
 * Both lookups take the same inputs: an id, its database class, a nested-areas flag and an
 * optional owner form that defaults to null.
 */
using Brivitro.App.Classes.Synchronize.Areas;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Brivitro.App.Areas.Services
{
    /// <summary>
    /// Reads the objects linked to an area or a domain.
    /// </summary>
    public interface ILinkedObjectsService
    {
        List<AreaDomainLinkedObjectExtended> GetAreaLinkedObjects(int areaId, SharedDatabaseClassEnum.DatabaseClass areaClass, bool includeNestedAreas, Form owner = null);

        /// <summary>
        /// Same shape as the area lookup, but keyed by a domain id and class.
        /// </summary>
        List<AreaDomainLinkedObjectExtended> GetDomainLinkedObjects(int domainId, SharedDatabaseClassEnum.DatabaseClass domainClass, bool includeNestedAreas, Form owner = null);
    }
}
