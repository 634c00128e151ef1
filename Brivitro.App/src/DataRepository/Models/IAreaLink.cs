namespace Brivitro.App.DataRepository.Models
{
    /// <summary>
    /// Link data comes from IDataLink and the linked area from Area.
    /// </summary>
    public interface IAreaLink : IDataLink
    {
        /// <summary>
        /// Object associated with link.
        /// </summary>
        public IArea Area { get; }
    }
}
