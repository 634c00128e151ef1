/*
 * Reads the tables held in each data source view's schema DataSet and exposes them in two ways.
 * One is a dictionary that groups tables by table name across all views; the other is a flat list
 * of every data column. Both methods follow the same null-guarded path from a view to its schema
 * tables and skip views where that chain yields null. On an exception they pass it to the shared
 * handler and return what they collected so far.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Exceptions;
using Microsoft.AnalysisServices;

namespace Brivitro.App.Data.SsasMultidimensional.Processors
{
    public static class DataSourceViewsColumnsProcessor
    {
        /// <summary>
        /// Keys are table names, compared with the default case-sensitive comparer. When several
        /// views hold a table with the same name, every such DataTable goes into one list in view
        /// order, so the first entry comes from the earliest view.
        /// </summary>
        public static Dictionary<string, List<DataTable>> GetDataSourceViewsDictionary(IEnumerable<DataSourceView> dataSourceViews)
        {
            var sourceViewsByNameDict = new Dictionary<string, List<DataTable>>();

            if (dataSourceViews == null) return sourceViewsByNameDict;

            try
            {
                foreach (var dataSourceView in dataSourceViews)
                {
                    var dataTables = dataSourceView?.Schema?.DefaultViewManager?.DataSet?.Tables?.OfType<DataTable>();
                    if (dataTables != null)
                    {
                        foreach (var dataTable in dataTables)
                        {
                            if (dataTable?.TableName != null)
                            {
                                // The list is created and stored the first time a name appears;
                                // later tables with that name are appended to the same list.
                                if (!sourceViewsByNameDict.TryGetValue(dataTable.TableName, out var sourcesViewsList))
                                {
                                    sourcesViewsList = new List<DataTable>();
                                    sourceViewsByNameDict[dataTable.TableName] = sourcesViewsList;
                                }
                                sourcesViewsList.Add(dataTable);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                GeneralExceptionHandling.Handle(ex);
            }
            return sourceViewsByNameDict;
        }
        
        /// <summary>
        /// Returns the columns of every table in every view, in view, table and column order.
        /// Nothing is deduplicated, so same-named columns from different tables each appear.
        /// </summary>
        public static List<object> GetDataSourceViewsColumns(IEnumerable<DataSourceView> dataSourceViews)
        {
            List<object> columns = new List<object>();

            if (dataSourceViews == null) return columns;

            try
            {
                foreach (DataSourceView dataSourceView in dataSourceViews)
                {
                    IEnumerable<DataTable> dataTables =
                        dataSourceView?.Schema?.DefaultViewManager?.DataSet?.Tables?.OfType<DataTable>();
                    if (dataTables != null)
                    {
                        foreach (DataTable dataTable in dataTables)
                        {
                            foreach (DataColumn dc in dataTable.Columns)
                            {
                                columns.Add(dc);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                GeneralExceptionHandling.Handle(ex);
            }
            return columns;
        }
    }
}
