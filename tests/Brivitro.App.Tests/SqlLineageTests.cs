using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.Import.Models;
using Brivitro.Shared.Enums;
using Parsers.Domain;
using Xunit;

namespace Brivitro.App.Tests
{
    /// <summary>
    /// The lineage that an import builds from the SQL of a documentation's objects, on a repository that holds none of
    /// the tables they name.
    /// </summary>
    [Collection(nameof(StaticData))]
    public class SqlLineageTests
    {
        private static DataFlowGenerationResult Generate(ObjectRow row, CancellationToken token = default)
        {
            var repository = DispatchProxy.Create<Data.MetadataServer.IUnitOfWork, ConnectorImportTests.RepositoryInMemory>();
            var database = new DatabaseRow(SharedDatabaseTypeEnum.DatabaseType.PostgreSql) { Id = 1, Name = "shop" };
            var generator = new DataFlowGenerator("SQL Process", new List<ColumnRow>(), "public", database, new[] { row },
                unitOfWork: repository);
            return generator.Generate(new List<ObjectRow> { row }, SqlLanguage.PostgreSql, token);
        }

        private static ObjectRow Procedure(string definition) => new ObjectRow
        {
            ObjectId = 1, DatabaseId = 1, Name = "copy_orders", Schema = "public", Type = SharedObjectTypeEnum.ObjectType.Procedure,
            Definition = definition
        };

        /// <summary>
        /// An INSERT whose RETURNING clause has no INTO target, in a script that creates a table first, gives the script's
        /// lineage, with no exception.
        /// </summary>
        [Fact]
        public void InsertReturning_WithoutAnIntoTarget_GivesItsProcess()
        {
            var row = Procedure("CREATE TEMP TABLE staged AS SELECT id FROM public.orders;\n"
                + "INSERT INTO public.orders_copy (id) SELECT id FROM staged RETURNING id;");

            var result = Generate(row);

            Assert.Empty(result.Results.SelectMany(x => x.Exceptions));
            Assert.NotEmpty(result.GetAllProcesses());
        }

        /// <summary>
        /// A generation cancelled before it starts leaves the object unparsed: it keeps no parser version, so the next
        /// import parses it.
        /// </summary>
        [Fact]
        public void Cancelled_LeavesTheObjectWithoutAParserVersion()
        {
            var row = Procedure("INSERT INTO public.orders_copy (id) SELECT id FROM public.orders;");
            using var cancelled = new CancellationTokenSource();
            cancelled.Cancel();

            var result = Generate(row, cancelled.Token);

            Assert.Null(row.DefinitionParserVersion);
            Assert.Empty(result.GetAllProcesses());
        }
    }
}
