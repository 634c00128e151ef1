using Brivitro.App.DataRepository.Models.Base;

namespace Brivitro.App.DataRepository.Models
{
    /// <summary>
    /// An exported program, with the parameters and dependencies of a procedure-like object.
    /// </summary>
    public interface IProgram : IProcedureLikeObject
    {
    }
}
