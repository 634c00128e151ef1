/*
 * Builds data files on disk, runs them through the program's file import and synchronization code,
 * and checks the objects and columns that come out. The Parquet test calls the importer directly,
 * and the synchronization test checks a structure whose stored modification date equals its
 * file's. The Delta test drives the import form against a proxy repository that records every
 * write. That test changes static state, the unit of work and the handling override, and clears
 * both in its finally block; the StaticData collection keeps these tests from running in parallel
 * with others sharing that state.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Data.MetadataServer.Repositories;
using Brivitro.App.Forms;
using Brivitro.App.Helpers.FileImport;
using Brivitro.App.Helpers.Files;
using Brivitro.App.Import.DataLake;
using Brivitro.App.Tools.GeneralHandling;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.SQLServerExpressInstaller.Tests;
using Brivitro.Shared.Enums;
using Parquet.Serialization;
using Xunit;

namespace Brivitro.App.Tests
{
    /// <summary>
    /// Files made in the test, read into objects and columns as the desktop program reads them.
    /// </summary>
    [Collection(nameof(StaticData))]
    public class DataLakeImportTests : IClassFixture<XvfbDisplay>
    {
        /// <summary>
        /// Serialized into the Parquet file, where its int and string properties become the int32
        /// and string columns the first test expects.
        /// </summary>
        public record Customer(int Id, string Name);

        /// <summary>
        /// Stands where the repository is written: keeps the new objects and columns and gives each object an id.
        /// </summary>
        public class RepositoryWrites : DispatchProxy
        {
            /// <summary>
            /// The setter is private but still reachable from Next, which points each child proxy
            /// at this same list, so table and column writes land in one list in call order.
            /// </summary>
            public List<object> Written { get; private set; } = new();

            /// <summary>
            /// Dispatches on the method name. Property getters hand out new proxies, and
            /// InsertManualTable records its argument and returns the list count as the id, so the
            /// first table gets 1. InsertManualColumn appends every column row. Any other member
            /// throws, so an unexpected repository call fails the test.
            /// </summary>
            protected override object Invoke(MethodInfo method, object[] args)
            {
                switch (method.Name)
                {
                    case "get_Table":
                        return Next<ITableDB>();
                    case "get_Column":
                        return Next<IColumnsRepository>();
                    case nameof(ITableDB.InsertManualTable):
                        Written.Add(args[0]);
                        return (int?)Written.Count;
                    case nameof(IColumnsRepository.InsertManualColumn):
                        Written.AddRange((List<ColumnRow>)args[0]);
                        return true;
                    default:
                        throw new System.NotSupportedException(method.Name);
                }
            }

            private T Next<T>()
            {
                // Create is the inherited DispatchProxy factory; the cast goes through object
                // because T is an open generic type.
                T next = Create<T, RepositoryWrites>();
                ((RepositoryWrites)(object)next).Written = Written;
                return next;
            }
        }

        [Fact]
        public async Task DroppedParquetFile_GivesItsColumnsWithTheirTypes()
        {
            var folder = Directory.CreateTempSubdirectory("parquet-").FullName;
            try
            {
                string path = Path.Combine(folder, "customers.parquet");
                // One row is enough: the columns come from the schema, and the model name from the
                // file name without its extension.
                await ParquetSerializer.SerializeAsync(new[] { new Customer(1, "Ann") }, path);

                var result = FilesImporter.ImportItems(new List<ImportItem> { new LocalFileImportItem(path) }, null, SharedObjectTypeEnum.ObjectType.File, null, null);

                var model = Assert.Single(result.ObjectModels);
                Assert.Equal("customers", model.Name);
                // The expected pairs follow the record's property order.
                Assert.Equal(new[] { ("Id", "int32"), ("Name", "string") }, model.AllFields.Select(x => (x.Name, x.DataType)));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void DocumentedFile_UnchangedSinceItsImport_IsNotSynchronizedAsDeleted()
        {
            // GetTempFileName creates the file, so its write time exists and is copied into
            // LastModificationDate below.
            string path = Path.GetTempFileName();
            try
            {
                var structure = new Brivitro.Model.Data.Tables.Tables.TableObject
                {
                    Name = "customers", Location = path, Status = "A", ObjectType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.FolderLike), LastModificationDate = File.GetLastWriteTime(path)
                };

                // Exactly one row must come back for the one structure passed in.
                var row = Assert.Single(FileImportHelper.SetStructuresSynchronizationStatus(new[] { structure }, 1));

                Assert.Equal(SynchronizeStateEnum.SynchronizeState.Unchanged, row.SynchronizeState);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void DeltaFolder_GivenToTheImportFromFileForm_IsImportedWithItsColumns()
        {
            var table = Directory.CreateTempSubdirectory("delta-").FullName;
            Directory.CreateDirectory(Path.Combine(table, "_delta_log"));
            // The first Delta log commit. Its metaData holds the table name and a schemaString,
            // itself escaped JSON, declaring a single non-nullable long column id.
            File.WriteAllText(Path.Combine(table, "_delta_log", "00000000000000000000.json"),
                "{\"metaData\":{\"name\":\"orders\",\"schemaString\":\"{\\\"type\\\":\\\"struct\\\",\\\"fields\\\":[{\\\"name\\\":\\\"id\\\",\\\"type\\\":\\\"long\\\",\\\"nullable\\\":false}]}\"}}");
            var repository = DispatchProxy.Create<IUnitOfWork, RepositoryWrites>();
            using var startForm = MainWindowTests.StartOn(repository);
            // An error the form handles is thrown to the test instead of shown in a message box.
            GeneralHandlingSupport.OverrideHandlingMethod = HandlingMethodEnumeration.HandlingMethod.ThrowAlways;
            try
            {
                using var form = new ImportFromFileForm(null, 1, "Files", SharedObjectTypeEnum.ObjectType.Structure, null, null, null, null);
                form.Show();
                ((ComboBox)form.Controls["fileTypeComboBox"]).SelectedItem = DataLakeTypeEnum.DataLakeType.DELTA;
                form.Controls["pathTextEdit"].Text = table;
                ((Button)form.Controls["importSimpleButton"]).PerformClick();

                Assert.Equal(DialogResult.OK, form.DialogResult);
                var written = ((RepositoryWrites)(object)repository).Written;
                // The table comes first because the form inserts it before its columns.
                Assert.Equal("orders", Assert.IsType<TableModel>(written[0]).Name);
                // Every entry after the table is a column row.
                Assert.Equal(("id", "long"), written.Skip(1).Cast<ColumnRow>().Select(x => (x.Name, x.DataType)).Single());
            }
            finally
            {
                // Clears the static state set above so later tests in the collection start without
                // it.
                StaticData.UnitOfWork = null;
                GeneralHandlingSupport.OverrideHandlingMethod = null;
                Directory.Delete(table, true);
            }
        }
    }
}
