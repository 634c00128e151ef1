using Brivitro.App.DataRepository.Models.Base;

namespace Brivitro.App.DataRepository.Models
{
    /// <summary>
    /// An exported SQL script, with the parameters and dependencies of a procedure-like object.
    /// </summary>
    public interface ISqlScript : IProcedureLikeObject
    {
    }
}
