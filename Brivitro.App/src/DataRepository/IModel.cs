using System;

namespace Brivitro.App.DataRepository
{
    /// <summary>
    /// Clone comes from ICloneable and returns object, so callers must cast the result.
    /// </summary>
    public interface IModel : ICloneable
    {
        /// <summary>
        /// Object identifier.
        /// </summary>
        public int Id { get; }
    }
}
