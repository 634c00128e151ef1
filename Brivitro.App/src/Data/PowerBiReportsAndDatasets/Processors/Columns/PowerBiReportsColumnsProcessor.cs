/*
 * Gathers page, visual and field-query entries from the Power BI reports of one workspace, and
 * report items from RDL reports, for import. ImportColumnsAsync picks the report rows to
 * synchronize, then for each report either lists its pages through the API or exports the report
 * file and parses it. Pbix layouts fill pbixColumns, while RDL XML is deserialized into
 * rdlReportsDictionary and fills xmlColumns. These lists, together with the timeout and
 * parsing-error lists, are instance state that is never cleared, so callers read them after the
 * import finishes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;
using Brivitro.App.Data.PowerBiReportsAndDatasets.Helpers;
using Brivitro.Import.Interfaces;
using Brivitro.Log.Error;
using Brivitro.MicrosoftModel.PowerBiModel;
using Brivitro.MicrosoftModel.PowerBiModel.Models;
using Brivitro.MicrosoftModel.SSRSModel.Models.Reports;
using Brivitro.Shared.Enums;
using Microsoft.PowerBI.Api;
using Microsoft.Rest;

namespace Brivitro.App.Data.PowerBiReportsAndDatasets.Processors.Columns;

public class PowerBiReportsColumnsProcessor
{
	private readonly ISynchronizeParameters synchronizeParameters;

	private readonly Guid workspaceId;

	private readonly List<PowerBiColumn> pbixColumns = new();
	private readonly List<SSRSReportColumn> xmlColumns = new();
	/// <summary>
	/// Keyed by report GUID, so a later entry for the same report overwrites an earlier one; a
	/// deserialization result that is not a ReportContents is stored as null.
	/// </summary>
	readonly Dictionary<Guid, ReportContents> rdlReportsDictionary = new();
	/// <summary>
	/// GUID strings of pbix reports whose layout raised PbixParser errors; the columns of these
	/// reports are still added.
	/// </summary>
	public readonly List<string> reportsWithParsingErrors = new();
	/// <summary>
	/// GUID strings of reports whose export timed out; these reports add no columns.
	/// </summary>
	public readonly List<string> reportsWithTimeouts = new();

	public PowerBiReportsColumnsProcessor(ISynchronizeParameters synchronizeParameters, Guid workspaceId)
	{
		this.synchronizeParameters = synchronizeParameters;
		this.workspaceId = workspaceId;
	}

	public Dictionary<Guid, ReportContents> GetRdlParsedReports() => rdlReportsDictionary;

	public (List<PowerBiColumn> pbixColumns, List<SSRSReportColumn> xmlColumns) GetReportsColumns()
	{
		// Blocks the caller until the async import ends, then returns the list instances the
		// import filled; a second call appends to the same lists again.
		Microsoft.VisualStudio.Threading.JoinableTaskFactory asyncHelper = new(new Microsoft.VisualStudio.Threading.JoinableTaskContext());
		asyncHelper.Run(async () => await GetReportsColumnsAsync());
		return (pbixColumns, xmlColumns);
	}

	public async Task GetReportsColumnsAsync()
	{
		await ImportColumnsAsync();
	}

	public async Task ImportColumnsAsync()
	{
		var reports = GetReportsToSynchronizeColumns(synchronizeParameters);
		// Param2 selects page-only mode: when true, the file export is skipped and only API page
		// entries are taken; a null value converts to false.
		bool documentOnlyReportPages = Convert.ToBoolean(synchronizeParameters.ImportDatabaseRow.Param2);
		if (reports == null)
		{
			return;
		}
		foreach (var report in reports)
		{
			// ExternalId must hold a GUID; otherwise the constructor throws, and no later report
			// in the loop is processed.
			Guid reportGuid = new(report.ExternalId);
			PowerBIClient client = PowerBiHelper.GetPowerBIClient(synchronizeParameters);
			
			if (documentOnlyReportPages)
			{
				pbixColumns.AddRange(GetReportsColumnsWithApiPages(client, workspaceId, reportGuid));
				continue;
			}
			try
			{
				pbixColumns.AddRange(await GetReportsColumnsWithPbixFileAsync(client, workspaceId, reportGuid));
			}
			catch (TaskCanceledException e)
			{
				// An export that hits the client timeout surfaces as TaskCanceledException
				// wrapping TimeoutException; the report is recorded and skipped.
				if (e.InnerException is TimeoutException)
				{
					reportsWithTimeouts.Add(reportGuid.ToString());
					ErrorLog.WriteExecutionLog($"{Environment.NewLine}Timeout for report: {reportGuid}");
					continue;
				}
			}
			catch (HttpOperationException)
			{
				// When the service rejects the export, the code falls back to the page list, so
				// the report still gets page entries, though without visuals.
				pbixColumns.AddRange(GetReportsColumnsWithApiPages(client, workspaceId, reportGuid));
			}
		}

	}

	private IEnumerable<Brivitro.Import.Models.ObjectRow> GetReportsToSynchronizeColumns(ISynchronizeParameters synchronizeParameters)
	{
		// Keeps live Power BI report rows that are marked to synchronize, pass the report filter
		// and lack "[DASHBOARD]" in the display name; the query is lazy, so the filter runs during
		// the caller's foreach.
		return synchronizeParameters.ImportDatabaseRow.TableRows.Where(x => x.ObjectTypeValue == SharedObjectTypeEnum.ObjectType.PowerBIReport
					&& x.SynchronizeState != SynchronizeStateEnum.SynchronizeState.Deleted
					&& x.SynchronizeState != SynchronizeStateEnum.SynchronizeState.Skipped
					&& x.ToSynchronize
				    && !this.synchronizeParameters.IsObjectFilteredOut(x.Name, FilterObjectTypeEnum.FilterObjectType.Report)
					&& !x.DisplayName.Contains("[DASHBOARD]")
		);
	}

	private static List<PowerBiColumn> GetReportsColumnsWithApiPages(PowerBIClient client, Guid workspaceId, Guid reportGuid)
	{
		List<PowerBiColumn> pages = new();
		try
		{
			if (client == null)
			{
				return pages;
			}
			// Positions start at 1 and count only named pages: for pages A, unnamed and B, A gets
			// 1 and B gets 2.
			int position = 1;
			foreach (var page in client.Reports.GetPagesInGroup(workspaceId, reportGuid).Value)
			{
				PowerBiColumn column = new(page, reportGuid.ToString(), position);
				if (column.Name != null)
				{
					pages.Add(column);					
					position++;
				}
			}
			return pages;
		}
		catch (HttpOperationException)
		{
			// Returns whatever pages were collected before the HTTP failure, possibly none.
			return pages;
		}
	}

	private async Task<List<PowerBiColumn>> GetReportsColumnsWithPbixFileAsync(PowerBIClient client, Guid workspaceId, Guid reportGuid)
	{
		List<PowerBiColumn> columns = new();
		if (client == null)
		{
			return columns;
		}
		bool wasParsingError = false;

		// The export stream is disposed at the end of this block, after its content has been read.
		using (Stream reportStream = client.Reports.ExportReportInGroup(workspaceId, reportGuid))
		{
			var (fileExtension, content) = await PowerBiHelper.ReadContentFromStreamAsync(reportStream, reportGuid);
			if (fileExtension == null)
			{
				// A null extension means the content was not recognized, so the report yields
				// nothing.
				return columns;
			}
			if (fileExtension.Equals("pbix"))
			{
				PbixParser parser = new(content);
				string reportId = reportGuid.ToString();
				Report reportParsed = parser.GetBaseReport(reportId);
				// Each parser error is logged with the full layout text and flags the report, but
				// the parsed pages are still used.
				foreach (PbixParsingError reportError in parser.PbixParsingErrors)
				{
					wasParsingError = true;
					ErrorLog.WriteExecutionLog($"{Environment.NewLine}{reportError.Error}{Environment.NewLine}Error in object:{Environment.NewLine}{reportError.GetErrorObjectLocation()}Layout:{Environment.NewLine}{content.LayoutString}");
				}

				AddColumnsFromPbix(reportParsed, columns, reportId);
			}
			else if (fileExtension.Equals("xml"))
			{
				var document = new XmlDocument();
				document.LoadXml(content.LayoutString);
				ReportContents report = null;
				// Only the 2010 and 2016 RDL namespaces are handled; any other namespace leaves
				// report null, and no columns are returned.
				if (document.DocumentElement.NamespaceURI.Equals("http://schemas.microsoft.com/sqlserver/reporting/2010/01/reportdefinition", StringComparison.InvariantCultureIgnoreCase))
				{
					using (StringReader textReader = new(document.OuterXml))
					{
						XmlSerializer serializer = new(typeof(ReportContents2010));
						report = serializer.Deserialize(textReader) as ReportContents;
						rdlReportsDictionary[reportGuid] = report;
					}
				}
				else if (document.DocumentElement.NamespaceURI.Equals("http://schemas.microsoft.com/sqlserver/reporting/2016/01/reportdefinition", StringComparison.InvariantCultureIgnoreCase))
				{
					using (StringReader textReader = new(document.OuterXml))
					{
						XmlSerializer serializer = new(typeof(ReportContents2016));
						report = serializer.Deserialize(textReader) as ReportContents;
						rdlReportsDictionary[reportGuid] = report;
					}
				}
				if (report == null)
				{
					return columns;
				}
				report.ReportId = reportGuid.ToString();
				SSRSReportModel reportModel = new(report.ReportId);
				// RDL items go to xmlColumns rather than to the returned list, so the caller gets
				// an empty list for XML reports.
				AddColumnsFromXml(report, reportModel, reportGuid);
			}

			// The flag is set only in the pbix branch, so only pbix reports are recorded here.
			if (wasParsingError)
			{
				reportsWithParsingErrors.Add(reportGuid.ToString());
			}
			return columns;
		}
	}

	/// <summary>
	/// Wraps each section-body item that has a column name as an SSRSReportColumn in reportModel,
	/// then flattens every entry's nodes into xmlColumns, skipping nulls at each level.
	/// </summary>
	private void AddColumnsFromXml(ReportContents report, SSRSReportModel reportModel, Guid reportGuid)
	{
		if (report?.ReportSections == null)
		{
			return;
		}

		foreach (var reportSection in report.ReportSections)
		{
			if (reportSection?.Body?.ReportItems == null)
			{
				continue;
			}

			foreach (var reportItem in reportSection.Body.ReportItems)
			{
				if (reportItem != null && !string.IsNullOrEmpty(reportItem.ColumnName))
				{
					reportModel.Columns.Add(new SSRSReportColumn(reportGuid.ToString(), reportModel.NextPosition, reportItem));
				}
			}
		}
		if (reportModel.Columns == null)
		{
			return;
		}

		foreach (var columns in reportModel.Columns)
		{
			if (columns == null)
			{
				continue;
			}
			foreach (var column in columns.GetAllNodes())
			{
				if (column != null)
				{
					xmlColumns.Add(column);
				}
			}
		}
	}

	/// <summary>
	/// Appends entries depth-first in three levels: each named page, then its named visuals, then
	/// their named field queries. Positions restart at 1 for each page's visuals and for each
	/// visual's queries, and unnamed items take no position. A page without a name is dropped along
	/// with all its visuals.
	/// </summary>
	private void AddColumnsFromPbix(Report reportParsed, List<PowerBiColumn> columns, string reportId)
	{
		int position = 1;
		foreach (var page in reportParsed.Pages)
		{
			PowerBiColumn powerBiPage = new(page, reportId, position);
			if (powerBiPage.Name != null)
			{
				columns.Add(powerBiPage);
				position++;
				int itemPosition = 1;
				foreach (var visual in page.Visuals)
				{
					PowerBiColumn powerBiVisual = new(visual, page, reportId, itemPosition);
					if (powerBiVisual.Name != null)
					{
						columns.Add(powerBiVisual);
						itemPosition++;
						int queryPosition = 1;
						foreach (var visualQuery in visual.VisualFieldQueries)
						{
							PowerBiColumn powerBiVisualQuery = new(visualQuery, visual, page, reportId, queryPosition);
							if (powerBiVisualQuery.Name != null)
							{
								columns.Add(powerBiVisualQuery);
								queryPosition++;
							}
						}
					}
				}
			}
		}
	}
}
