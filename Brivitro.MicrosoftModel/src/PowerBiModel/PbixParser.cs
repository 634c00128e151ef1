/*
 * Converts the layout text held in PbixReportData into a Report model: the JSON becomes a Layout,
 * each section becomes a ReportPage, and each visual container becomes a ReportVisual with its
 * field queries and title. Field queries come from a visual's first query command or, failing
 * that, its prototype query, and each select is resolved to a table through the from aliases.
 * Problems are not thrown but appended to PbixParsingErrors, which GetBaseReport stamps with the
 * report id after parsing; the list persists across calls, so a second call appends to it and
 * restamps earlier errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using PBILayout = Brivitro.MicrosoftModel.PowerBiModel.PBILayout;
using PbiV1 = Brivitro.MicrosoftModel.PowerBiModel.PBIDataflowFromApi;
using Brivitro.MicrosoftModel.PowerBiModel.Models;
using System.Reflection;

namespace Brivitro.MicrosoftModel.PowerBiModel {
	/// <summary>
	/// Main property of parser class - reportData. Created to avoid passing JSON format after parsing in methods.
	/// </summary>
	public class PbixParser {
		public readonly PbixReportData reportData;
		/// <summary>
		/// Shared by all parsing methods; each entry records the page id, the visual id and the
		/// name of the method that rejected a select.
		/// </summary>
		public List<PbixParsingError> PbixParsingErrors { get; set; } = new List<PbixParsingError>();

		public PbixParser(PbixReportData reportData) {
			this.reportData = reportData;
		}

		/// <summary>
		/// reportId only labels the errors gathered during parsing; it is not passed into the
		/// Report.
		/// </summary>
		public Brivitro.MicrosoftModel.PowerBiModel.Models.Report GetBaseReport(string reportId) {
			var layout = JsonConvert.DeserializeObject< PBILayout.Layout>(reportData.LayoutString);

			Models.Report report = new Models.Report(GetPages(layout));

			foreach(var error in PbixParsingErrors) {
				error.ReportId = reportId;
			}

			return report;
		}

		private List<ReportPage> GetPages(PBILayout.Layout layout) {
			List<ReportPage> pages = new List<ReportPage>();
			foreach (var section in layout.Sections) {
				var visuals = GetVisuals(section);
				string name = section.DisplayName;
				string id = section.ObjectId;
				string internalId = section.Name;
				string displayOption = section.DisplayOption;

				ReportPage page = new ReportPage(name, id, displayOption, internalId, visuals);
				pages.Add(page);
			}

			return pages;
		}

		private List<ReportVisual> GetVisuals(PBILayout.Section section) {
			List<ReportVisual> visuals = new List<ReportVisual>();
			foreach (var visualContainer in section.VisualContainers) {
				var visualType = new ReportVisualType(GetReportVisualType(visualContainer));
				string id = GetReportVisualId(visualContainer);

				// Field queries are built before the title because a default title is assembled
				// from their names.
				List<ReportVisualFieldQuery> reportVisualFieldQueries = GetReportVisualFieldQueries(visualContainer, section);

				string title = GetReportVisualTitle(visualContainer, reportVisualFieldQueries, visualType.HasDefaultTitle());

				var visual = new ReportVisual(id, title, reportVisualFieldQueries) { VisualType = visualType };
				visuals.Add(visual);
			}

			return visuals;
		}

		private string GetReportVisualTitle(PBILayout.VisualContainer visualContainer, List<ReportVisualFieldQuery> reportVisualFieldQueries, bool hasDefaultTitle) {
			// Each title entry may carry a literal text, and all non-empty ones are joined with
			// "/", so "Revenue" and "Europe" give "Revenue/Europe".
			var titles = visualContainer.ConfigObject?.SingleVisual?.VcObjects?.Title;

			List<string> titleParts = new List<string>();
			
			if (titles != null) {
				foreach (var title in titles) {
					var text = title.Properties?.Text?.Expr?.Literal?.Value;
					if (!string.IsNullOrEmpty(text)) {
						titleParts.Add(text);
					}
				}
			}

			if(titleParts.Count > 0)
				return string.Join("/", titleParts);

			// Only visual types that report a default title fall back to a name built from
			// projections; all other types get null.
			if (hasDefaultTitle)
				return GetReportDefaultVisualTitle(visualContainer, reportVisualFieldQueries);

			return null;
		}
		/// <summary>
		/// Returns null when there are no field queries or no projections; otherwise it joins two
		/// parts with " by ", dropping whichever part is empty.
		/// </summary>
		private string GetReportDefaultVisualTitle(PBILayout.VisualContainer visualContainer, List<ReportVisualFieldQuery> reportVisualFieldQueries) {
			if (reportVisualFieldQueries == null || visualContainer?.ConfigObject?.SingleVisual?.Projections == null)
				return null;
			
			var projections = visualContainer.ConfigObject.SingleVisual.Projections;

			string valuesTitlePart = GetProjectionTitleParts(reportVisualFieldQueries,
				projections.Group, projections.Category, projections.Series, projections.Rows, projections.Details);

			// This part comes from X, Y, Y2, Size, Values and Tooltips and is placed first, so a
			// field named Sales in Values and Region in Category give "Sales by Region"; if only
			// one part is non-empty, it is returned alone.
			string groupingTitlePart = GetProjectionTitleParts(
				reportVisualFieldQueries,
				projections.X, projections.Y, projections.Y2, projections.Size, projections.Values, projections.Tooltips);

			return string.Join(" by ", new string[] { groupingTitlePart, valuesTitlePart }.Where(x => !String.IsNullOrEmpty(x)));
		}

		/// <summary>
		/// Flattens the given projection wells and skips null ones; within a well, if any entry
		/// sets Active, only entries with Active true are kept, otherwise every entry is kept.
		/// </summary>
		private string GetProjectionTitleParts(List<ReportVisualFieldQuery> reportVisualFieldQueries, params List<PBILayout.VisualModels.Config.ProjectionQuery>[] visualProjectionQueries) {
			List<PBILayout.VisualModels.Config.ProjectionQuery> shownProjections = new List<PBILayout.VisualModels.Config.ProjectionQuery>();
			foreach (List<PBILayout.VisualModels.Config.ProjectionQuery> projectionQueries in visualProjectionQueries) {
				if (projectionQueries == null) continue;

				var tempProjectionQueries = projectionQueries;
				if (projectionQueries.Any(x => x.Active.HasValue)) tempProjectionQueries = projectionQueries.Where(x => x.Active.HasValue && x.Active.GetValueOrDefault()).ToList();

				shownProjections.AddRange(tempProjectionQueries);
			}

			return GetProjectionTitleParts(shownProjections, reportVisualFieldQueries);
		}

		/// <summary>
		/// Lists field names in English form: a single projection returns its name alone, and for
		/// names A, B, C the loop builds "A, " then "A, B ", and at the last one removes the comma
		/// at Length-2 and appends "and C", giving "A, B and C".
		/// </summary>
		private string GetProjectionTitleParts(List<PBILayout.VisualModels.Config.ProjectionQuery> projectionQueries, List<ReportVisualFieldQuery> reportVisualFieldQueries) {
			if (projectionQueries == null)
				return null;

			StringBuilder stringBuilder = new StringBuilder();

			for (int i = 0; i < projectionQueries.Count; i++) {
				string title;

				if (projectionQueries[i].Active != null && projectionQueries[i].Active == false)
					continue;	// if this projection is there, but isn't actually used in a visual

				// Maps the projection's QueryRef to the first field query with that QueryName and
				// takes its Name; with no match the title is null and the projection adds nothing.
				title = reportVisualFieldQueries.Where(x => x.QueryName.Equals(projectionQueries[i].QueryRef)).Select(x => x.Name).FirstOrDefault();

				if (!string.IsNullOrEmpty(title)) {

					if (projectionQueries.Count == 1) {
						return title;
					} else if (i + 1 == projectionQueries.Count && (stringBuilder.Length - 2) >= 0) {
						stringBuilder.Remove(stringBuilder.Length - 2, 1);
						stringBuilder.Append("and ");
						stringBuilder.Append(title);
					} else if (i + 1 == projectionQueries.Count && (stringBuilder.Length - 2) < 0) {
						stringBuilder.Append(title);
					}
					else {
						stringBuilder.Append(title);
						stringBuilder.Append(", ");
					}
				}
			}

			return stringBuilder.ToString();

		}

		private string GetReportVisualType(PBILayout.VisualContainer visualContainer) {
			return visualContainer.ConfigObject?.SingleVisual?.VisualType ?? string.Empty;
		}

		private string GetReportVisualId(PBILayout.VisualContainer visualContainer) {
			// Requires ConfigObject to be non-null; when its Name is null, the string form of the
			// container Id is used.
			return visualContainer.ConfigObject.Name ?? visualContainer.Id.ToString();
		}

		private List<ReportVisualFieldQuery> GetReportVisualFieldQueries(PBILayout.VisualContainer visualContainer, PBILayout.Section section)
		{
			List<ReportVisualFieldQuery> reportVisualFieldQueries = new List<ReportVisualFieldQuery>();

			var query = visualContainer.QueryObject;
			var dataTransforms = visualContainer.DataTransformsObject;
			var config = visualContainer.ConfigObject;

			List<PBILayout.VisualModels.QueryCommands.From> froms = null;
			List<PBILayout.VisualModels.QueryCommands.Select> selects = null;
			// Only the first command is read, and the prototype query in the config is used only
			// when there are no commands.
			bool hasQueryCommands = query?.Commands != null && query.Commands.Count > 0;
			bool hasConfigPrototypeQuery = config?.SingleVisual?.PrototypeQuery != null;

			if (hasQueryCommands) {
				froms = query.Commands[0].SemanticQueryDataShapeCommand?.Query?.Froms;
				selects = query.Commands[0].SemanticQueryDataShapeCommand?.Query?.Selects;
			} else if (hasConfigPrototypeQuery) {
				froms = config.SingleVisual.PrototypeQuery.From;
				selects = config.SingleVisual.PrototypeQuery.Select;
			}

			// Without both froms and selects there is nothing to resolve, so the empty list is
			// returned and no error is recorded.
			if (froms == null || selects == null)
				return reportVisualFieldQueries;

			foreach (var select in selects) {
				var reportVisualFieldQuery = GetReportVisualFieldQuery(select, froms, visualContainer, section, config?.Name);
				// A null result means the select had no recognized kind; GetReportVisualFieldQuery
				// has already logged "Unknown column type", so such a select produces two errors.
				if (reportVisualFieldQuery == null) {
					PbixParsingErrors.Add(new PbixParsingError {
					   PageId = section.ObjectId,
					   VisualId = config?.Name ?? visualContainer.Id.ToString(),
					   Error = MethodInfo.GetCurrentMethod().Name + " method: Could not parse select"
				   });
					continue;
				}

				// The display name is set before the emptiness check, but a select with no name,
				// table or property is still dropped whatever its display name.
				reportVisualFieldQuery.DisplayName = GetVisualFieldDisplayName(select, dataTransforms);
				if (String.IsNullOrEmpty(reportVisualFieldQuery.Name) && String.IsNullOrEmpty(reportVisualFieldQuery.Table) && String.IsNullOrEmpty(reportVisualFieldQuery.TableProperty)) {
					PbixParsingErrors.Add(new PbixParsingError {
						PageId = section.ObjectId,
						VisualId = config?.Name ?? visualContainer.Id.ToString(),
						Error = MethodInfo.GetCurrentMethod().Name + " method: Could not get table, property or displayName of a select"
					});
					continue;
				}

				reportVisualFieldQueries.Add(reportVisualFieldQuery);
			}

			return reportVisualFieldQueries;
		}
		

		/// <summary>
		/// Checks the select kinds in a fixed order (Column, Aggregation, Measure, HierarchyLevel,
		/// Arithmetic, GroupRef), and the first non-null one decides the column type, the source
		/// alias and the property. aggregationType stays -1 unless the select is an aggregation,
		/// and the hierarchy name is set only for a hierarchy level.
		/// </summary>
		private ReportVisualFieldQuery GetReportVisualFieldQuery(PBILayout.VisualModels.QueryCommands.Select select, List<PBILayout.VisualModels.QueryCommands.From> froms, PBILayout.VisualContainer visualContainer, PBILayout.Section section, string visualGuid = null) {
			string sourceRef = null;
			long aggregationType = -1;
			ReportVisualFieldQuery.ColumnTypeEnum columnType;
			string property = null;
			string hierarcyName = null;
			if(select.Column != null) {
				sourceRef = select.Column.Expression?.SourceRef?.Source;
				columnType = ReportVisualFieldQuery.ColumnTypeEnum.COLUMN;
				property = select.Column.Property;
			} else if(select.Aggregation != null) {
				sourceRef = select.Aggregation.Expression?.Column?.Expression?.SourceRef?.Source;
				columnType = ReportVisualFieldQuery.ColumnTypeEnum.AGGREAGATION;
				property = select.Aggregation.Expression?.Column?.Property;
				aggregationType = select.Aggregation.Function;
			} else if(select.Measure != null) {
				sourceRef = select.Measure.Expression?.SourceRef?.Source;
				columnType = ReportVisualFieldQuery.ColumnTypeEnum.MEASURE;
				property = select.Measure.Property;
			} else if (select.HierarchyLevel != null) {
				sourceRef = select.HierarchyLevel.Expression?.Hierarchy?.Expression?.PropertyVariationSource?.Expression?.SourceRef?.Source;
				columnType = ReportVisualFieldQuery.ColumnTypeEnum.HIERARCHY;
				property = select.HierarchyLevel.Expression?.Hierarchy?.Expression?.PropertyVariationSource?.Property;
				hierarcyName = select.HierarchyLevel?.Expression?.Hierarchy?.HierarchyName;
			} else if (select.Arithmetic != null) {
				// For an arithmetic select, only the left operand's aggregated column supplies the
				// source and the property.
				sourceRef = select.Arithmetic.Left?.Aggregation?.Expression?.Column?.Expression?.SourceRef?.Source;
				columnType = ReportVisualFieldQuery.ColumnTypeEnum.ARITHMETIC;
				property = select.Arithmetic.Left?.Aggregation?.Expression?.Column?.Property;
			} else if (select.GroupRef != null) {
				sourceRef = select.GroupRef.Expression?.SourceRef?.Source;
				columnType = ReportVisualFieldQuery.ColumnTypeEnum.GROUPREF;
				property = select.GroupRef.Property;
			} else {
				PbixParsingErrors.Add(new PbixParsingError {
					PageId = section.ObjectId,
					VisualId = visualGuid ?? visualContainer.Id.ToString(),
					Error = MethodInfo.GetCurrentMethod().Name + " method: Unknown column type"
				});
				return null;
			}

			var table = GetReportVisualSourceTableName(sourceRef, froms);

			return new ReportVisualFieldQuery(columnType, select.Name, aggregationType, table, property, hierarcyName);
		}

		/// <summary>
		/// Resolves a source alias through the from list: with froms [{Name "s", Entity "Sales"}],
		/// sourceRef "s" gives "Sales"; an unmatched alias, or a null alias or list, gives null.
		/// </summary>
		private string GetReportVisualSourceTableName(string sourceRef, List<PBILayout.VisualModels.QueryCommands.From> froms) {
			if(sourceRef == null || froms == null) return null;

			return froms.Where(x => x.Name.Equals(sourceRef)).Select(x => x.Entity).FirstOrDefault();
		}
		/// <summary>
		/// Looks up by the select's Name. It first takes the DisplayName of a dataTransforms select
		/// with a matching QueryName, then falls back to the Restatement of a query metadata select
		/// with a matching Name, and returns null when neither matches.
		/// </summary>
		private string GetVisualFieldDisplayName(PBILayout.VisualModels.QueryCommands.Select select, PBILayout.VisualModels.DataTransforms.DataTransforms dataTransforms) {
			// Both flags are true when the corresponding array is missing or empty.
			bool isQueryMetadataSelectEmpty = dataTransforms?.QueryMetadata?.Select==null || dataTransforms.QueryMetadata.Select.Length==0;
			bool isSelectsEmpty = dataTransforms?.Selects == null || dataTransforms?.Selects.Length==0;

			string displayName = null;
			string queryName = select.Name;
						
			if(!isSelectsEmpty)
				displayName = dataTransforms.Selects.Where(x => x.QueryName.Equals(queryName)).Select(x => x.DisplayName).FirstOrDefault();
			
			if (displayName == null && !isQueryMetadataSelectEmpty)
				displayName = dataTransforms.QueryMetadata.Select.Where(x => x.Name.Equals(queryName)).Select(x => x.Restatement).FirstOrDefault();
				
			return displayName;
		}

	}
}
