/*
 * Model objects implement this to fill their properties from a reader's current row.
 */
namespace Brivitro.Model.Data.Interfaces.Initialization.DbDataReader
{
    public interface IInitializable
    {
        void Initialize(System.Data.Common.DbDataReader dbDataReader);
    }
}
