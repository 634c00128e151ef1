/*
 * Picks the title generator for an area, domain, container or glossary, and builds each one with
 * the unit of work.
 */
using Brivitro.App.Areas.Services;
using Brivitro.App.Containers.Interfaces;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Domains;
using Brivitro.App.Glossaries;
using Brivitro.App.ManualDatabase;
using Brivitro.Shared.Enums;
using SharedObjectTypeEnum = Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.App.Containers.Factories
{
	public class ContainerTitleGeneratorFactory : IContainerTitleGeneratorFactory
	{
		private readonly IUnitOfWork unitOfWork;

		public ContainerTitleGeneratorFactory(IUnitOfWork unitOfWork)
		{
			this.unitOfWork = unitOfWork;
		}

		public ITitleGeneratorService Create(SharedObjectTypeEnum.ObjectType objectType)
		{
			// Other object types return null rather than throwing, so the caller has to check the
			// result before generating a title.
			return objectType switch
			{
				SharedObjectTypeEnum.ObjectType.Area => new AreaTitleGenerator(unitOfWork),
				SharedObjectTypeEnum.ObjectType.Domain => new DomainTitleGenerator(unitOfWork),
				SharedObjectTypeEnum.ObjectType.Container => new ManualDatabaseTitleGenerator(unitOfWork),
				SharedObjectTypeEnum.ObjectType.Glossary => new GlossaryTitleGenerator(unitOfWork),
				_ => null,
			};
		}
	}
}
