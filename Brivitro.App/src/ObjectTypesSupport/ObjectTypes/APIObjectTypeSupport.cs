/*
 * Describes the Api object type to the desktop UI by overriding members of
 * ProcedureLikeObjectTypeSupport. It supplies a fixed enum key, add, design and state icons from
 * Resources, and the parameter and export strings. Everything it does not override comes from the
 * procedure-like base.
 */
using Brivitro.App.ObjectTypesSupport.ObjectTypes.GroupObjectTypesBase;
using Brivitro.Shared.Enums;
using System.Drawing;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes
{
	public class APIObjectTypeSupport : ProcedureLikeObjectTypeSupport
	{
		public override SharedObjectTypeEnum.ObjectType ObjectType { get { return SharedObjectTypeEnum.ObjectType.Api; } }

		public override Image AddNewObjectLargeImage { get { return Resources.Resources.api_add_32; } }
		public override Image AddNewObjectImage { get { return Resources.Resources.api_add_16; } }
		public override Image DesignObjectLargeImage { get { return Resources.Resources.design_api_32; } }
		public override Image DesignObjectImage { get { return Resources.Resources.design_api_16; } }

		public override Image ObjectTypeImage { get { return Resources.Resources.api_16; } }
		public override Image ObjectTypeDeletedImage { get { return Resources.Resources.api_deleted_16; } }
		public override Image ObjectTypeNewImage { get { return Resources.Resources.api_new_16; } }
		public override Image ObjectTypeUpdatedImage { get { return Resources.Resources.api_updated_16; } }
		public override Image ObjectTypeUserImage { get { return Resources.Resources.api_user_16; } }

		/// <summary>
		/// Parameters of an API appear under a tab titled "Properties", and a newly added one is
		/// named "property" by default. Only the wording changes; the handling is inherited.
		/// </summary>
		public override string ParametersTabCaption => "Properties";
		public override string NewParameterDefaultName { get { return "property"; } }
		/// <summary>
		/// "apis" is the key this type passes to the export menu.
		/// </summary>
		public override string ExportMenuType { get { return "apis"; } }
	}
}
