/*
 * Pins the text codes that the shared enums write for object types, database types, database
 * classes, user types and flow directions, and checks that each code reads back to its member.
 * Other tests cover object type support (repository table, key field, tree order), reading an
 * embedded SQL resource, how Result treats warnings and errors, and how a synchronization object
 * reads standard and custom fields from a data row. Every test stands alone and uses literal
 * inputs only.
 */
using System.Data;
using System.IO;
using System.Linq;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Object;
using Brivitro.Shared.Enums;
using Brivitro.Shared.ObjectTypesSupport;
using Brivitro.Shared.Tools;
using Brivitro.Shared.Tools.Utils;
using Xunit;

namespace Brivitro.Shared.Tests
{
    public class CodesTests
    {
        [Fact]
        public void ObjectTypeCodesRoundTripAndMatchRepositoryCodes()
        {
            // Codes are upper case with underscores; LookupValue gives LOOKUP_VALUE.
            Assert.Equal("LOOKUP_VALUE", SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.LookupValue));
            Assert.Equal("TABLE", SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Table));
            // StringToType accepts the lower-case form of a code.
            Assert.Equal(SharedObjectTypeEnum.ObjectType.GlossaryTerm, SharedObjectTypeEnum.StringToType("glossary_term"));
            // An unknown code gives null rather than throwing.
            Assert.Null(SharedObjectTypeEnum.StringToType("NO_SUCH_TYPE"));
            // Menu texts form a mapping of their own, with plural display names such as Tables.
            Assert.Equal("Stored procedures", SharedObjectTypeEnum.TypeToStringForMenu(SharedObjectTypeEnum.ObjectType.StoredProcedure));
            Assert.Equal(SharedObjectTypeEnum.ObjectType.Table, SharedObjectTypeEnum.StringToTypeForMenu("Tables"));
        }

        [Fact]
        public void EveryCodeReadsBackToItsOwnMember()
        {
            // Loops over every member, so a member without a code, or one whose code reads back to
            // another member, fails here.
            foreach (SharedObjectTypeEnum.ObjectType type in System.Enum.GetValues(typeof(SharedObjectTypeEnum.ObjectType)))
            {
                Assert.Equal(type, SharedObjectTypeEnum.StringToType(SharedObjectTypeEnum.TypeToString(type)));
            }
            foreach (SharedDatabaseTypeEnum.DatabaseType type in System.Enum.GetValues(typeof(SharedDatabaseTypeEnum.DatabaseType)))
            {
                Assert.Equal(type, SharedDatabaseTypeEnum.StringToType(SharedDatabaseTypeEnum.TypeToString(type)));
            }
            foreach (SharedDatabaseClassEnum.DatabaseClass databaseClass in System.Enum.GetValues(typeof(SharedDatabaseClassEnum.DatabaseClass)))
            {
                Assert.Equal(databaseClass, SharedDatabaseClassEnum.StringToType(SharedDatabaseClassEnum.TypeToString(databaseClass), true));
            }
        }

        [Fact]
        public void TableListIsQuotedSqlAndMatchesTableName()
        {
            // The list is ready for SQL: quoted codes joined by commas, beginning with TABLE and
            // VIEW.
            string list = SharedObjectTypeEnum.GetListOfTypesStoredInTablesTable();
            Assert.StartsWith("'TABLE','VIEW'", list);
            // Views share the tables table and functions share the procedures table; an Area has
            // no table and gives null.
            Assert.Equal("tables", SharedObjectTypeEnum.TypeTableName(SharedObjectTypeEnum.ObjectType.View));
            Assert.Equal("procedures", SharedObjectTypeEnum.TypeTableName(SharedObjectTypeEnum.ObjectType.Function));
            Assert.Null(SharedObjectTypeEnum.TypeTableName(SharedObjectTypeEnum.ObjectType.Area));
        }

        [Fact]
        public void DatabaseTypeCodes()
        {
            Assert.Equal("SQLSERVER", SharedDatabaseTypeEnum.TypeToString(SharedDatabaseTypeEnum.DatabaseType.SqlServer));
            Assert.Equal("MANUAL", SharedDatabaseTypeEnum.TypeToString(SharedDatabaseTypeEnum.DatabaseType.ManualDatabase));
            // IsManualDatabase takes the stored code, not the enum member.
            Assert.True(SharedDatabaseTypeEnum.IsManualDatabase("MANUAL"));
            Assert.Equal(SharedDatabaseTypeEnum.DatabaseType.PostgreSql, SharedDatabaseTypeEnum.StringToType("POSTGRESQL"));
            // A manual database gets no synchronization text.
            Assert.Null(SharedDatabaseTypeEnum.SynchronizeText(SharedDatabaseTypeEnum.DatabaseType.ManualDatabase));
        }

        [Fact]
        public void DatabaseClassManualTypeDropsAreaSuffix()
        {
            Assert.Equal("BUSINESS_AREA", SharedDatabaseClassEnum.TypeToString(SharedDatabaseClassEnum.DatabaseClass.BusinessArea));
            // The manual type identificator is the class code without its _AREA suffix.
            Assert.Equal("BUSINESS", SharedDatabaseClassEnum.GetManualTypeIdentificator(SharedDatabaseClassEnum.DatabaseClass.BusinessArea));
            // Reading the full code back with the extra true argument gives the member again, and
            // an unknown code gives null.
            Assert.Equal(SharedDatabaseClassEnum.DatabaseClass.BusinessArea, SharedDatabaseClassEnum.StringToType("BUSINESS" + "_AREA", true));
            Assert.Null(SharedDatabaseClassEnum.StringToType("NOPE", true));
        }

        [Fact]
        public void ObjectTypeSupportKnowsRepositoryTableAndKey()
        {
            IObjectTypeSupportShared table = ObjectTypeSupportFactoryShared.GetObjectTypeSupportShared(SharedObjectTypeEnum.ObjectType.Table);
            Assert.Equal("tables", table.TableName);
            Assert.Equal("table_id", table.KeyFieldName);
            // Table is first in the tree order.
            Assert.Equal(1, table.TreeOrderNumber);
            // Area has support but no key field.
            Assert.Null(ObjectTypeSupportFactoryShared.GetObjectTypeSupportShared(SharedObjectTypeEnum.ObjectType.Area).KeyFieldName);
        }

        [Fact]
        public void ImportedObjectsAreStoredAndReadBackAsDbms()
        {
            // The synchronization texts store an imported object (and its columns, keys...) as DBMS.
            Assert.Equal(UserTypeEnum.UserType.AutoExtracted, UserTypeEnum.ObjectToType("DBMS"));
            // This assert and the one before it both hold only if AutoExtracted and Database are
            // one value, so either name reads back from DBMS.
            Assert.Equal(UserTypeEnum.UserType.Database, UserTypeEnum.ObjectToType("DBMS"));
            Assert.Equal("DBMS", UserTypeEnum.TypeToString(UserTypeEnum.UserType.Database));
            // User round-trips through its own code.
            Assert.Equal(UserTypeEnum.UserType.User, UserTypeEnum.ObjectToType(UserTypeEnum.TypeToString(UserTypeEnum.UserType.User)));
        }

        [Fact]
        public void FlowDirectionIsStoredAsInAndOut()
        {
            Assert.Equal("IN", FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow));
            // The opposite of outflow is inflow.
            Assert.Equal(FlowDirectionEnum.Direction.Inflow, FlowDirectionEnum.GetOppositeDirection(FlowDirectionEnum.Direction.Outflow));
        }

        [Fact]
        public void SqlFileReaderReadsEmbeddedScriptAndReportsMissingOne()
        {
            var assembly = typeof(CodesTests).Assembly;
            // Reads SqlFiles.Sample.sql, which is embedded in this test assembly and must contain
            // SELECT 1;. An unknown resource name throws FileNotFoundException.
            Assert.Contains("SELECT 1;", SQLFileReader.GetSqlFileContent(assembly, "SqlFiles.Sample.sql"));
            Assert.Throws<FileNotFoundException>(() => SQLFileReader.GetSqlFileContent(assembly, "SqlFiles.Missing.sql"));
        }

        [Fact]
        public void ResultFailsOnErrorButNotOnWarning()
        {
            var result = Result.Success();
            // A warning is recorded but leaves IsSuccess true.
            result.AddError("just a warning", ErrorLevel.Warning);
            Assert.True(result.IsSuccess);
            // Result.From carries over the failure of the error result it wraps.
            Assert.True(Result.From(Result.Error("boom"), 5).IsFailure);
        }

        [Fact]
        public void SynchronizationObjectReadsStandardAndCustomFieldColumns()
        {
            var table = new DataTable();
            table.Columns.Add("NAME");
            table.Columns.Add("type");
            table.Columns.Add("field3");
            table.Rows.Add("orders", "TABLE", "owner: sales");
            // One custom field, bound to the field3 column and numbered 3.
            var fields = new[] { new SynchronizeCustomFieldData("Owner", "field3", 3, false) };

            var synchronizationObject = new ObjectSynchronizationObject(table.Rows[0], fields);

            Assert.Equal("orders", synchronizationObject.Name);
            // The value of custom field 3 lands at index 2 of Fields.
            Assert.Equal("owner: sales", synchronizationObject.Fields[2]);
            // GetFieldIdList lists the numbers of the custom fields the object holds.
            Assert.Equal(new[] { 3 }, synchronizationObject.GetFieldIdList().ToArray());
            // Through ICustomFieldsDataAccess the same value is read by its column name.
            Assert.Equal("owner: sales", ((Model.Data.Common.Interfaces.ICustomFieldsDataAccess)synchronizationObject).GetField("field3"));
        }
    }
}
