/*
 * Builds a title for a new manual database from the default container name for its database class,
 * so that it does not clash with manual databases already stored.
 */
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Containers.Interfaces;
using Brivitro.App.Tools;
using Brivitro.Shared.Enums;

namespace Brivitro.App.ManualDatabase
{
	public class ManualDatabaseTitleGenerator: IManualDatabaseTitleGenerator
	{
		private readonly IUnitOfWork unitOfWork;

		public ManualDatabaseTitleGenerator(IUnitOfWork unitOfWork)
		{
			this.unitOfWork = unitOfWork;
		}

		public string GenerateTitle(SharedDatabaseClassEnum.DatabaseClass databaseClass)
		{
			var defaultTitle = SharedDatabaseClassEnum.GetDefaultContainerName(databaseClass);

			// Passes FindingNewName whether the default title is still unused, the default title
			// and the numbers already used with it; FindingNewName picks the final string.
			return FindingNewName.GetNewName(unitOfWork.ManualDatabase.GetByTitle(defaultTitle) == null, defaultTitle,
				unitOfWork.ManualDatabase.GetTItleExistingNumbers(defaultTitle));
		}
	}
}
