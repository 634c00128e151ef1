/*
 * Synchronizes or deletes dependencies through a commands object and shared synchronization
 * parameters; both methods return an integer, and only synchronizing takes a user.
 */
using Brivitro.Import.Interfaces;

namespace Brivitro.Import.ImportRepositoryOperations;

public interface ITmpImportDependenciesOperations
{
	int SynchronizeDependencies(ITmpImportDependenciesOperationsCommands commands, ISynchronizeParameters synchronizationParameters, string user);
	int DeleteDependencies(ITmpImportDependenciesOperationsCommands commands, ISynchronizeParameters synchronizationParameters);
}
