/*
 * Declares a factory that returns an IContainerAddingService picked by object type.
 */
using Brivitro.App.Containers.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Containers.Factories;

public interface IContainerAddingServiceFactory
{
    IContainerAddingService Create(SharedObjectTypeEnum.ObjectType objectType);
}
