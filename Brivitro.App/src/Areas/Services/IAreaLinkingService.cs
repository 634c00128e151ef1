/*
 * Declares link operations between areas and objects: linking a batch with a success flag,
 * unlinking by link id, and applying insert and delete id lists for one object.
 */
using System.Collections.Generic;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Areas.Services
{
    /// <summary>
    /// Manages links between areas and other objects.
    /// </summary>
    public interface IAreaLinkingService
    {
        bool LinkObjects(IEnumerable<AreaLinks> areaLinks);
        void UnlinkObjects(IEnumerable<int> areaLinkIds);
        void UpdateAreaLinksForObject(IObjectIdAndType objectIdAndType, List<int> idsToInsert, List<int> idsToDelete);
    }
}
