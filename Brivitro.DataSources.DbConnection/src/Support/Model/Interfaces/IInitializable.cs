/*
 * Declares two interfaces, each with an Initialize method: one takes a DbDataReader, the other a
 * DataRow.
 */
using System.Data;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Support.Model.Interfaces
{
    public interface IInitializable
    {
        void Initialize(DbDataReader dbDataReader);
    }


    public interface IInitializableDataRow 
    {
        void Initialize(DataRow dataRow);
    }
}
