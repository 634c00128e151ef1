/*
 * Internal classes that mirror the report layout JSON. PbixParser deserializes the layout string
 * into Layout, then walks Sections and each section's VisualContainers to build pages and visuals.
 * Members such as Config and Filters are kept as raw strings rather than nested objects, so their
 * contents are not parsed at this level.
 */
using System;
using System.Collections.Generic;
using PBIModels = Brivitro.MicrosoftModel.PowerBiModel.PBILayout;

namespace Brivitro.MicrosoftModel.PowerBiModel.PBILayout {
	#region export
	internal class Layout {
		public string Id { get; set; }
		public string Theme { get; set; }
		/// <summary>
		/// GetPages enumerates this list without a null check, so the layout must contain it.
		/// </summary>
		public IList<Section> Sections { get; set; }
		public IList<Pod> Pods { get; set; }
		public string Config { get; set; }
		public string ReportId { get; set; }
		public string Filters { get; set; }
		public IList<ResourcePackage> ResourcePackages { get; set; }
		public int LayoutOptimization { get; set; }
		public IList<Object> PublicCustomVisuals { get; set; }
	}

	internal class Item {
		public string Id { get; set; }
		public string ResourcePackageId { get; set; }
		public string Type { get; set; }
		public string Path { get; set; }
		public string ResourcePackageItemBlobInfoId { get; set; }
		public string Name { get; set; }
	}

	internal class Pod {
		public string Id { get; set; }
		public string Name { get; set; }
		public string ObjectId { get; set; }
		public string BoundSection { get; set; }
		public string Config { get; set; }
		public string Parameters { get; set; }
		public string Type { get; set; }
	}

	internal class ResourcePackage {
		public string Id { get; set; }
		public string Type { get; set; }
		public string Name { get; set; }
		public IList<Item> Items { get; set; }
		public string ReportId { get; set; }
		public bool Disabled { get; set; }
	}

	internal class Section {
		public string Id { get; set; }
		public IList<VisualContainer> VisualContainers { get; set; }
		/// <summary>
		/// PbixParser uses Name as the page's internal id, ObjectId as its id and as the PageId of
		/// errors, and DisplayName as the page name.
		/// </summary>
		public string Name { get; set; }
		public string Filters { get; set; }
		public double Width { get; set; }
		public double Height { get; set; }
		public string Config { get; set; }
		public string DisplayName { get; set; }
		public string ObjectId { get; set; }
		public string DisplayOption { get; set; }
		public string Ordinal { get; set; }
	}
	#endregion
}
