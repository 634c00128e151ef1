/*
 * Declares generating a container title string for one database class.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.App.Containers.Interfaces;

public interface ITitleGeneratorService
{
    string GenerateTitle(SharedDatabaseClassEnum.DatabaseClass databaseClass);
}
