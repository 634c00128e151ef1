/*
 * Checks that staging a column whose ObjectObjectType is empty takes the object type from its
 * TableType instead.
 */
using System.Collections.Generic;
using Brivitro.Import.Models;
using Brivitro.Import.Tools;
using Brivitro.Model.Data.Tables.Columns;
using Xunit;

namespace Brivitro.Import.Tests
{
    public class SynchronizationItemConvertersTests
    {
        [Fact]
        public void ColumnWithEmptyObjectTypeIsStagedWithItsTableType()
        {
            // ObjectObjectType is an empty string, not null; with an empty ObjectRow list, the
            // expected TABLE can only come from TableType.
            var column = new ColumnSynchronizationObject { TableName = "orders", TableSchema = "sales", Name = "amount", ObjectObjectType = "", TableType = "TABLE" };

            var staged = SynchronizationItemConverters.ConvertColumnObjectToTmpImport(column, 1, 1, null, new List<ObjectRow>());

            Assert.Equal("TABLE", staged.ObjectType);
        }
    }
}
