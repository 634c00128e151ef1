/*
 * Builds a title for a new domain from the database class's default container name. It tells
 * FindingNewName whether any domain already has exactly that title and passes the numbers that
 * existing titles based on it use.
 */
using Brivitro.App.Containers.Interfaces;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Tools;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.SharedDatabaseClassEnum;
using System.Linq;

namespace Brivitro.App.Domains;

public class DomainTitleGenerator : IDomainTitleGenerator, ITitleGeneratorService
{
    private readonly IUnitOfWork unitOfWork;

    public DomainTitleGenerator(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public string GenerateTitle(DatabaseClass databaseClass)
    {
        string defaultTitle = databaseClass.GetDefaultContainerName();
        // The first argument is true only when no domain title equals the default name exactly.
        return FindingNewName.GetNewName(
            !unitOfWork.Domain.Query().Any(domain => domain.Title == defaultTitle),
            defaultTitle,
            unitOfWork.Domain.GetTitleExistingNumbers(defaultTitle)
        );
    }
}
