/*
 * Turns on a set of UI capabilities for the Area object type by overriding BaseObjectTypeSupport
 * flags with true: opening in the web, a save button, history, a summary control, renaming,
 * deleting and dragging on the tree, and search. It also supplies the search label and export
 * strings.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes
{
	public class AreaObjectTypeSupport : BaseObjectTypeSupport
	{
		public override SharedObjectTypeEnum.ObjectType ObjectType { get { return SharedObjectTypeEnum.ObjectType.Area; } }

		public override bool IsOpenInWebSupported { get { return true; } }
		public override bool IsSaveButtonVisible { get { return true; } }

		public override bool HasHistory { get { return true; } }
		public override bool HasSummaryControl { get { return true; } }

		/// <summary>
		/// Enables renaming, deleting and dragging of areas directly on the tree.
		/// </summary>
		public override bool CanBeRenamedOnTree { get { return true; } }
		public override bool CanBeDeletedFromTree { get { return true; } }
		public override bool IsTypeAllowedForDragging { get { return true; } }

		public override bool SupportsSearch { get { return true; } }
		/// <summary>
		/// Label used for area descriptions when search is enabled above.
		/// </summary>
		public override string SearchDescriptionLabel { get { return "Areas descriptions"; } }

		public override string ExportTypeLabel { get { return base.ExportTypeLabel; } }
		public override string ExportMenuType { get { return base.ExportTypeLabel; } }
	}
}
