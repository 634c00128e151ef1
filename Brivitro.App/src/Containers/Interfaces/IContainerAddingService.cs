/*
 * Declares adding a container from its data, returning a nullable int.
 */
using Brivitro.Data.Base.Interfaces.Manipulation.Containers;

namespace Brivitro.App.Containers.Interfaces;

public interface IContainerAddingService
{
    int? Add(IContainerData containerData);
}
