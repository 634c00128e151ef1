/*
 * Picks the adding service for an area, container, domain or glossary. Each service gets the unit
 * of work, and only the area service also gets the permissions recalculation service.
 */
using Brivitro.App.Areas.Services;
using Brivitro.App.Containers.Interfaces;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Domains;
using Brivitro.App.Glossaries;
using Brivitro.App.Permissions;
using Brivitro.App.ManualReporting;
using Brivitro.Shared.Enums;
using SharedObjectTypeEnum = Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.App.Containers.Factories
{
	public class ContainerAddingServiceFactory : IContainerAddingServiceFactory
	{
		private readonly IUnitOfWork unitOfWork;
		private readonly IRecalculationPermissionsService permissionsService;

		public ContainerAddingServiceFactory(IUnitOfWork unitOfWork, IRecalculationPermissionsService permissionsService)
		{
			this.unitOfWork = unitOfWork;
			this.permissionsService = permissionsService;
		}

		public IContainerAddingService Create(SharedObjectTypeEnum.ObjectType objectType)
		{
			// Any type other than Area, Container, Domain or Glossary returns null instead of
			// throwing, so callers must handle a null service.
			return objectType switch
			{
				SharedObjectTypeEnum.ObjectType.Area => new AreaAddingService(unitOfWork, permissionsService),
				SharedObjectTypeEnum.ObjectType.Container => new ManualDatabaseAddingService(unitOfWork),
				SharedObjectTypeEnum.ObjectType.Domain => new DomainAddingService(unitOfWork),
				SharedObjectTypeEnum.ObjectType.Glossary => new GlossaryAddingService(unitOfWork),
				_ => null,
			};
		}
	}
}
