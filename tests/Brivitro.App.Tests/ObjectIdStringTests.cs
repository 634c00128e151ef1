using Brivitro.App.Classes.Synchronize.Tools;
using Brivitro.Shared.Enums;
using Xunit;

namespace Brivitro.App.Tests
{
    /// <summary>
    /// Documentation export names each object's page from its schema, name and id; the name must stay one safe file name.
    /// </summary>
    public class ObjectIdStringTests
    {
        [Fact]
        public void ObjectId_TakesTheSchemaByDatabaseKind_AndKeepsTheNameOneFileName()
        {
            Assert.Equal("orders_5", IdStrings.GetObjectIdString(SharedDatabaseTypeEnum.DatabaseType.MySql, null, "shop", "orders", 5));
            Assert.Equal("shop_orders_5", IdStrings.GetObjectIdString(SharedDatabaseTypeEnum.DatabaseType.MySql, true, "shop", "orders", 5));
            Assert.Equal("orders_-1", IdStrings.GetObjectIdString(null, null, "", "orders", null));
            Assert.Equal("dbo_a%2Fb_7", IdStrings.GetObjectIdString(null, null, "dbo", "a/b", 7));
        }

        [Fact]
        public void DocumentationId_ReplacesSpacesAndInvalidCharacters()
        {
            Assert.Equal("Sales_DB_EU_7", IdStrings.GetDocumentationIdString("Sales DB/EU", 7));
        }
    }
}
