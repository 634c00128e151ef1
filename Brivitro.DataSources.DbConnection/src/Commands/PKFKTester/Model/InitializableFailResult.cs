/*
 * Turns a result set from a key check into a FailResult that holds one FailItem. Each class copies
 * every column and every remaining row of the reader into a DataTable and labels it with a fixed
 * fail type. Initialize expects the reader to be on a row already, as after a successful Read, and
 * leaves the reader exhausted.
 */
using Brivitro.DataSources.Base.PKFKTester.Model;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Commands.PKFKTester.Model
{
    public class InitializableFailResultFK : FailResult, IInitializable
    {
        /// <summary>
        /// The do/while copies the current row before it calls Read, so the row the caller already
        /// moved to is not skipped. With three rows left after that one, the table ends with four
        /// rows.
        /// </summary>
        public void Initialize(DbDataReader dbDataReader)
        {
            DataTable dataTable = new DataTable();
            List<string> columns = new List<string>();
            // Column names go both into the DataTable and into a list, so each row can be copied
            // by name. Duplicate names in the result make Columns.Add throw.
            for (int i = 0; i < dbDataReader.FieldCount; i++)
            {
                dataTable.Columns.Add(dbDataReader.GetName(i));
                columns.Add(dbDataReader.GetName(i));
            }
            do
            {
                var dataRow = dataTable.NewRow();
                foreach (var column in columns)
                {
                    dataRow[column] = dbDataReader[column];
                }
                dataTable.Rows.Add(dataRow);
            } while (dbDataReader.Read());
            FailItem failItem = new FailItem()
            {
                FailType = "Orphaned rows",
                Table = dataTable
            };
            Add(failItem);
        }
    }

    public class InitializableFailResultPK : FailResult, IInitializable
    {
        /// <summary>
        /// This is the same copy as in the FK variant; only the FailType label differs.
        /// </summary>
        public void Initialize(DbDataReader dbDataReader)
        {
            DataTable dataTable = new DataTable();
            List<string> columns = new List<string>();
            for (int i = 0; i < dbDataReader.FieldCount; i++)
            {
                dataTable.Columns.Add(dbDataReader.GetName(i));
                columns.Add(dbDataReader.GetName(i));
            }
            do
            {
                var dataRow = dataTable.NewRow();
                foreach (var column in columns)
                {
                    dataRow[column] = dbDataReader[column];
                }
                dataTable.Rows.Add(dataRow);
            } while (dbDataReader.Read());
            FailItem failItem = new FailItem()
            {
                FailType = "Non-unique PK",
                Table = dataTable
            };
            Add(failItem);
        }
    }
}
