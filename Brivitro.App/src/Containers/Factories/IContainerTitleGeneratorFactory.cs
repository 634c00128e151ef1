/*
 * Declares a factory that returns an ITitleGeneratorService picked by object type.
 */
using Brivitro.App.Containers.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Containers.Factories;

public interface IContainerTitleGeneratorFactory
{
    ITitleGeneratorService Create(SharedObjectTypeEnum.ObjectType objectType);
}
