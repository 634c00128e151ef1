using Brivitro.App.DataRepository.Models;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts;

/// <summary>
/// Keeps domain links as their own type while reusing LinkBase unchanged.
/// </summary>
class DomainLink : LinkBase
{
    public DomainLink(IDomainLink model) : base(model)
    {
    }
}
