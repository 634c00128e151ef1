/*
 * Builds a default title for a new glossary from the default container name of the given database
 * class. If that name is taken, FindingNewName picks a new one using the numbers already used with
 * that title.
 */
using Brivitro.App.Containers.Interfaces;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Tools;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Glossaries
{
    public class GlossaryTitleGenerator: IGlossaryTitleGenerator, ITitleGeneratorService
    {
        private readonly IUnitOfWork unitOfWork;

        public GlossaryTitleGenerator(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public string GenerateTitle(SharedDatabaseClassEnum.DatabaseClass databaseClass)
        {
            string title = SharedDatabaseClassEnum.GetDefaultContainerName(databaseClass);
            // A null lookup means no glossary has this title yet.
            bool notDuplicatedName = unitOfWork.Glossary.GetByTitle(title) == null;

            return FindingNewName.GetNewName(notDuplicatedName, title, unitOfWork.Glossary.GetTitleExistingNumbers(title));
        }
    }
}
