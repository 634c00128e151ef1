/*
 * Produces a default title for a new area from the database class, using the area store to find
 * which titles and numbered variants are already taken.
 */
using Brivitro.App.Containers.Interfaces;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Tools;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Areas.Services {
    public class AreaTitleGenerator : IAreaTitleGenerator, ITitleGeneratorService {
        private readonly IUnitOfWork unitOfWork;

        public AreaTitleGenerator(IUnitOfWork unitOfWork) {
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Passes three things to FindingNewName.GetNewName: whether the plain default title is
        /// free, the title itself, and the numbers already used with that title.
        /// </summary>
        public string GenerateTitle(SharedDatabaseClassEnum.DatabaseClass databaseClass) {
            string title = SharedDatabaseClassEnum.GetDefaultContainerName(databaseClass);

            return FindingNewName.GetNewName(unitOfWork.Area.GetAreaByTitle(title) == null,
                title,
                unitOfWork.Area.GetTitleExistingNumbers(title, null));
        }
    }
}
