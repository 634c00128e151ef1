/*
 * Describes the AppList object type to the desktop UI on top of TableLikeObjectTypeSupport. It
 * gives the enum key, the icons for adding, bulk adding, designing and each object state, a tree
 * node type and the export menu key. It also switches on script editing in the designer. All other
 * behaviour is inherited from the table-like base.
 */
using Brivitro.App.ObjectTypesSupport.ObjectTypes.GroupObjectTypesBase;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using System.Drawing;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes
{
	public class AppListObjectTypeSupport : TableLikeObjectTypeSupport
	{
		public override SharedObjectTypeEnum.ObjectType ObjectType { get { return SharedObjectTypeEnum.ObjectType.AppList; } }

		public override Image AddNewObjectLargeImage { get { return Resources.Resources.app_list_add_32; } }
		public override Image AddNewObjectImage { get { return Resources.Resources.app_list_add_16; } }
		/// <summary>
		/// Bulk-add icons are overridden here but not in the API handler, so API bulk-add icons
		/// come from its base.
		/// </summary>
		public override Image BulkAddObjectsLargeImage { get { return Resources.Resources.bulk_add_app_list_32; } }
		public override Image BulkAddObjectsImage { get { return Resources.Resources.bulk_add_app_list_16; } }
		public override Image DesignObjectLargeImage { get { return Resources.Resources.design_app_list_32; } }
		public override Image DesignObjectImage { get { return Resources.Resources.design_app_list_16; } }

		public override Image ObjectTypeImage { get { return Resources.Resources.app_list_16; } }
		public override Image ObjectTypeDeletedImage { get { return Resources.Resources.app_list_deleted_16; } }
		public override Image ObjectTypeNewImage { get { return Resources.Resources.app_list_new_16; } }
		public override Image ObjectTypeUpdatedImage { get { return Resources.Resources.app_list_updated_16; } }
		public override Image ObjectTypeUserImage { get { return Resources.Resources.app_list_user_16; } }

		/// <summary>
		/// The base declares this as nullable; this type always returns the non-null AppList node
		/// type.
		/// </summary>
		public override NodeTypeEnum.NodeType? NodeType { get { return NodeTypeEnum.NodeType.AppList; } }
		public override string ExportMenuType { get { return "app_lists"; } }

		/// <summary>
		/// Set to true, so the design view lets the script of an app list be edited.
		/// </summary>
		public override bool CanEditScriptInDesign => true;
	}
}
