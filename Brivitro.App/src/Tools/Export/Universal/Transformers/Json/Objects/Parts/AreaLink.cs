/*
 * Wraps an area link model, relying entirely on LinkBase.
 */
using Brivitro.App.DataRepository.Models;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts;

class AreaLink : LinkBase
{

    public AreaLink(IAreaLink model) : base(model)
    {
    }
}
