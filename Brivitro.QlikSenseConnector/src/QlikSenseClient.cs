/*
 * Gathers metadata from a Qlik Sense location: whether it is reachable, the app list, streams and
 * data connections, and for each app its load script, its sheets with their chart cells, and its
 * table and key model. The location does the fetching, and SetLocation hands it this client's
 * error list, so both sides log failures to the same list. Most steps catch their own errors, log
 * a message and return an empty list or null, so one failure leaves the rest of the import going.
 * SetAppObjectsInfo opens one app handle and runs the per-app readers in order, because the table
 * reader uses the script stored on the app.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.QlikSenseConnector.LocationAdapters;
using Brivitro.QlikSenseConnector.Models;
using Brivitro.QlikSenseConnector.Models.QlikSenseObjects;
using Newtonsoft.Json;
using Qlik.Sense.Client;
using Qlik.Sense.JsonRpc;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.QlikSenseConnector
{
    public class QlikSenseClient : IQlikSenseClient, IDisposable
    {
        /// <summary>
        /// Null until SetLocation runs; the parameterless constructor leaves it unset, so a
        /// subclass must call SetLocation before any other member is used.
        /// </summary>
        protected IQlikLocation qlikLocation;
        public List<String> ErrorMessages
        {
            get { return errorMessages; }
        }
        readonly List<string> errorMessages = new List<string>();
        public QlikSenseClient(LocationAdapter location, int timeout)
        {
            // Timeout is given in seconds and set on the type, so it applies to every RPC
            // connection in the process, not just this client's; for example, 30 becomes 30000
            // milliseconds.
            RpcConnection.Timeout = timeout * 1000;
            SetLocation(location);
        }
        public QlikSenseClient()
        {
        }
        protected void SetLocation(IQlikLocation location)
        {
            qlikLocation = location;
            // The location gets the same list by reference, so its errors show up in ErrorMessages
            // too.
            qlikLocation.ErrorMessages = errorMessages;
        }
        public bool GetStatus()
        {
            return qlikLocation.GetStatus();
        }
        public List<AppObject> GetAppsList()
        {
            return qlikLocation.GetAppsList();
        }
        public void SetAppObjectsInfo(AppObject app)
        {
            try
            {
                using (var appHandle = qlikLocation.App(app.Id))
                {
                    // The script must be read before GetAppTablesInfo, which parses app.Script to
                    // find table sources; if the script fails to load, it is null there.
                    app.Script = GetAppScript(appHandle, app);
                    app.Sheets = GetSheets(appHandle, app);
                    app.AppTablesInfo = GetAppTablesInfo(appHandle, app);
                }
            }
            catch (Exception ex)
            {
                // Only a failure to open the app, or to dispose its handle, lands here; the three
                // readers catch their own errors, so one of them failing leaves the others'
                // results on the app.
                ErrorMessages.Add($"There was a problem with opening application {app.Name} with id {app.Id}:" + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// The base version has no dataset source and returns an empty list; the cloud client
        /// overrides it.
        /// </summary>
        public virtual List<DatasetObject> GetDatasetsList()
        {
            return new List<DatasetObject>();
        }
        public virtual List<Models.QlikSenseObjects.Stream> GetStreamsList()
        {
            try
            {
                var streams = QlikSenseHelper.RetryOnAbort<List<Models.QlikSenseObjects.Stream>>( () => qlikLocation.RestClient.Get<List<Models.QlikSenseObjects.Stream>>("/qrs/stream"), 3, 3000);
                return streams;
            }
            catch(Exception ex)
            {
                // The stream list becomes empty, so the import goes on without streams.
                ErrorMessages.Add($"Streams won't be imported due to an error:" + Environment.NewLine + ex.Message);
                return new List<Models.QlikSenseObjects.Stream>();
            }      
        }
        public virtual List<DataConnection> GetDataConnectionsList()
        {
            try
            {
                var dataConnections = QlikSenseHelper.RetryOnAbort<List<DataConnection>>( () => qlikLocation.RestClient.Get<List<DataConnection>>("/qrs/dataconnection"), 3, 3000);
                return dataConnections;
            }
            catch(Exception ex)
            {
                ErrorMessages.Add($"Data connections won't be imported due to an error:" + Environment.NewLine + ex.Message);
                return new List<DataConnection>();
            }          
        }

        string GetAppScript(Qlik.Engine.IApp appHandle, AppObject app)
        {
            try
            {
                string script = appHandle.GetScript();
                return script;
            }
            catch(Exception ex)
            {
                ErrorMessages.Add($"Script for application {app.Name} with id {app.Id} won't be imported due to an error:" + Environment.NewLine + ex.Message);
                // A failed script read gives null, not an empty string.
                return null;
            }           
        }

        List<SheetItem> GetSheets(Qlik.Engine.IApp appHandle, AppObject app)
        {
            List<SheetItem> sheets = new List<SheetItem>();
            try
            {
                // A null sheet array counts as having no sheets.
                foreach (var item in appHandle.GetSheets() ?? Array.Empty<Qlik.Sense.Client.ISheet>())
                {
                    // A failure here or anywhere in the loop reaches the outer catch, which drops
                    // every sheet gathered so far, not just the current one.
                    Sheet sheetItem = (Sheet)item;
                    if(!string.IsNullOrEmpty(sheetItem?.Id))
                    {
                        // Sheets with no layout or no cells are skipped completely, not added with
                        // an empty cell list.
                        if(sheetItem?.Layout != null && !sheetItem.Layout.Cells.IsNullOrEmpty())
                        {
                            SheetLayout sheetLayout = sheetItem?.Layout;
                            List<SheetCell> sheetCells = (List<SheetCell>)sheetLayout?.Cells;
                            List<Cell> cells = new List<Cell>();
                            foreach (SheetCell sheetCell in sheetCells)
                            {
                                // Each cell's generic object is looked up by the cell's name; its
                                // properties are printed as compact JSON and read back into the
                                // Cell model.
                                var properties = appHandle.GetGenericObject(sheetCell.Name)?.Properties;
                                if(properties != null)
                                {
                                    Cell cell = null;
                                    try
                                    {
                                        cell = JsonConvert.DeserializeObject<Cell>(properties.PrintStructure(Formatting.None));
                                    }
                                    catch (Exception ex)
                                    {
                                        ErrorMessages.Add($"Error during cell deserialization" + Environment.NewLine + ex.Message);
                                        // A bad cell skips only that cell; the sheet is still
                                        // added with the cells that did parse.
                                        continue;
                                    }
                                    // Cells whose properties lack an info id are dropped.
                                    if (!string.IsNullOrEmpty(cell?.Info?.Id))
                                    {
                                        QlikSenseHelper.RemoveNullOrEmptyDimensionsAndMeasuresFromCell(cell);

                                        var layers = cell?.Layers;
                                        if (!layers.IsNullOrEmpty())
                                        {
                                            foreach(Cell layer in layers)
                                            {
                                                // Layers get the same cleanup as the parent cell,
                                                // because they are Cell objects too.
                                                QlikSenseHelper.RemoveNullOrEmptyDimensionsAndMeasuresFromCell(layer);
                                            }
                                        }

                                        cells.Add(cell);
                                    }
                                }
                            }
                            sheets.Add(
                            new SheetItem
                            {
                                Id = sheetItem.Id,
                                Title = sheetLayout?.Meta?.Title,
                                Description = sheetLayout?.Meta?.Description,
                                Cells = cells
                            });                          
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorMessages.Add($"Sheets for application {app.Name} with id {app.Id} won't be imported due to an error:" + Environment.NewLine + ex.Message);
                // An empty list is returned instead of the partial one, so a sheet list is either
                // complete or empty.
                return new List<SheetItem>();
            }
            return sheets;
        }
        AppTablesInfo GetAppTablesInfo(Qlik.Engine.IApp appHandle, AppObject app)
        {
            List<DatasetTableSource> databaseTablesSources;
            List<Qlik.Engine.TableRecord> appTables;
            try
            {
                AppTablesInfo appTablesInfo = new AppTablesInfo();

                var tablesAndKeys = appHandle.GetTablesAndKeys(new Qlik.Engine.Size(), new Qlik.Engine.Size(), 8, true, false, false);

                // A null table list becomes an empty one, so the later Select and key lookups
                // still run.
                appTables = (tablesAndKeys?.Tr?.ToList() ?? new List<Qlik.Engine.TableRecord>());
                databaseTablesSources = QlikSenseHelper.ParseSourcesForAppTables(app.Script, appTables);
                appTablesInfo.Tables = appTables
                .Select(appTable =>
                {
                    var table = new AppTableItem
                    {
                        ApplicationID = app.Id,
                        ApplicationName = app.Name,
                        ExternalId = app.Id + ":" + appTable.Name,
                        Name = appTable.Name,
                        Description = appTable.Comment,
                        SourceName = databaseTablesSources?.Where(x => x.DatasetTableName == appTable.Name)?.FirstOrDefault()?.SourceName ?? string.Empty,
                        Columns = appTable.Fields,
                        AssociationColumn = appTable.Fields?.Where(x => x.KeyType.ToString() == "PERFECT_KEY")?.FirstOrDefault()?.Name ?? string.Empty,
                        Stream = app.Stream
                    };

                    return table;
                })
                .ToList();

                // Keys that give no association (null from GetAppTableAssociationForKey) are
                // filtered out below.
                List<Qlik.Engine.SourceKeyRecord> keys = tablesAndKeys?.K?.ToList() ?? new List<Qlik.Engine.SourceKeyRecord>();
                appTablesInfo.Associations = keys
                .Select(key => GetAppTableAssociationForKey(key, appTables, app))
                .Where(x => x != null)
                .ToList();

                return appTablesInfo;
            }
            catch (Exception ex)
            {
                ErrorMessages.Add($"Tables for application {app.Name} with id {app.Id} won't be imported due to an error:" + Environment.NewLine + ex.Message);
                // On failure AppTablesInfo is null, not an empty object, so readers of
                // app.AppTablesInfo must check for null.
                return null;
            }
        }
        /// <summary>
        /// Builds a primary/foreign key pair from a key record, or returns null when the key names
        /// fewer than two tables or either of the first two tables has no field tagged "$key". By
        /// default tables[0] is the primary side; see the swap rule below.
        /// </summary>
        AppTableAssociationItem GetAppTableAssociationForKey(Qlik.Engine.SourceKeyRecord key, List<Qlik.Engine.TableRecord> appTables, AppObject app)
        {
            int KeyStatus = 0;
            List<string> tables = key?.Tables?.ToList();
            // A key on one table cannot form a pair, so it gives null.
            if (!tables.IsNullOrEmpty() && tables.Count >= 2)
            {
                var table1KeyColumn = appTables?.FirstOrDefault(x => x.Name == tables[0])?.Fields;
                var table2KeyColumn = appTables?.FirstOrDefault(x => x.Name == tables[1])?.Fields;
                // Only the first "$key"-tagged field of each table is used.
                var table1KeyColumnItem = table1KeyColumn?.FirstOrDefault(x => x.Tags.Contains("$key"));
                var table2KeyColumnItem = table2KeyColumn?.FirstOrDefault(x => x.Tags.Contains("$key"));

                // The pair uses the first two tables, the same ones the key columns come from.
                string fromTable = tables[0], toTable = tables[1];
                string keyColumn = table1KeyColumnItem?.Name, relatedKeyColumn = table2KeyColumnItem?.Name;
                if (keyColumn != null && relatedKeyColumn != null)
                {
                    //Table2 is Primary key
                    if (table2KeyColumnItem.KeyType.ToString() == "PRIMARY_KEY")
                    {
                        if (table1KeyColumnItem.KeyType.ToString() != "PRIMARY_KEY")
                            KeyStatus = 1;
                    }
                    //Table2 is Perfect key
                    if (table2KeyColumnItem.KeyType.ToString() == "PERFECT_KEY")
                    {
                        if (table1KeyColumnItem.KeyType.ToString() != "PRIMARY_KEY")
                        {
                            if (table1KeyColumnItem.KeyType.ToString() != "PERFECT_KEY")
                            {
                                KeyStatus = 1;
                            }
                        }
                    }
                    //Need to swap key columns and tables
                    if (KeyStatus == 1)
                    {
                        fromTable = tables[1];
                        toTable = tables[0];
                        //swap
                        keyColumn = table2KeyColumnItem?.Name;
                        relatedKeyColumn = table1KeyColumnItem?.Name;
                    }
                    AppTableAssociationItem item = new AppTableAssociationItem
                    {
                        ApplicationID = app.Id,
                        AssociationName = key?.KeyFields?.FirstOrDefault() ?? string.Empty,
                        PkTable = app.Name + '.' + fromTable,
                        PkTableColumn = keyColumn,
                        FkTable = app.Name + '.' + toTable,
                        FkTableColumn = relatedKeyColumn
                    };
                    return item;
                }
            }
            return null;
        }
        public void Dispose()
        {
            // Disposes the location given to SetLocation; if none was set, qlikLocation is null
            // here.
            qlikLocation.Dispose();
        }
    }
}
