using Brivitro.App.Containers.Interfaces;

namespace Brivitro.App.Areas.Services
{
    /// <summary>
    /// Adds areas; an area can also be added from its repository row.
    /// </summary>
    public interface IAreaAddingService : IContainerAddingService
    {
        int? Add(Brivitro.Repository.EntityFrameworkModel.Models.Areas area);
    }
}
