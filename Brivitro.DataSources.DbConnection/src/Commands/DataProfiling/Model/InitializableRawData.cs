/*
 * Copies every column of the current reader row, by position, into a list of objects whose
 * capacity matches the column count.
 */
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using Brivitro.Helpers.Extensions;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model
{
    public class InitializableRawData : IInitializable
    {
        public List<object> Data { get; set; }

        public void Initialize(DbDataReader dbDataReader)
        {
            Data = new List<object>(dbDataReader.FieldCount);

            for (int i = 0; i < dbDataReader.FieldCount; i++)
            {
                try
                {
                    Data.Add(dbDataReader.Field<object>(i));
                }
                catch (IndexOutOfRangeException ex)
                {
                    // A missing index is rethrown with its number. Any other read failure stores
                    // null at that position, so Data keeps one entry per column; for example, a
                    // failing second of three columns gives [first, null, third].
                    throw new IndexOutOfRangeException($"Column with index {i} not exist.", ex);
                }
                catch (Exception)
                {
                    Data.Add(null);
                }
            }
        }
    }
}
