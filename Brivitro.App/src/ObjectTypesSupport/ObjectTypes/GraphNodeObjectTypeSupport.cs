/*
 * Describes the graph node object type on the table-like base. It supplies icons for adding, bulk
 * adding and designing the type, and for its plain, deleted, new, updated and user states, plus
 * its model node type and export menu key. It uses property wording for the columns tab and new
 * column names, and it leaves script editing in design view at the base value. It differs from the
 * graph edge type only in enum values, resource names and export key.
 */
using Brivitro.App.ObjectTypesSupport.ObjectTypes.GroupObjectTypesBase;
using System;
using System.Drawing;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes;

public class GraphNodeObjectTypeSupport : TableLikeObjectTypeSupport
{
    public override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.GraphNode;
    public override Image AddNewObjectLargeImage => Resources.Resources.graph_node_add_32;
    public override Image AddNewObjectImage => Resources.Resources.graph_node_add_16;
    public override Image BulkAddObjectsLargeImage => Resources.Resources.bulk_add_graph_node_32;
    public override Image BulkAddObjectsImage => Resources.Resources.bulk_add_graph_node_16;
    public override Image DesignObjectLargeImage => Resources.Resources.design_graph_node_32;
    public override Image DesignObjectImage => Resources.Resources.design_graph_node_16;
    public override Image ObjectTypeImage => Resources.Resources.graph_node_16;
    public override Image ObjectTypeDeletedImage => Resources.Resources.graph_node_deleted_16;
    public override Image ObjectTypeNewImage => Resources.Resources.graph_node_new_16;
    public override Image ObjectTypeUpdatedImage => Resources.Resources.graph_node_updated_16;
    public override Image ObjectTypeUserImage => Resources.Resources.graph_node_user_16;
    public override String ColumnsTabCaption => "Properties";
    public override string NewColumnDefaultName => "property";
    public override Brivitro.Model.Enums.NodeTypeEnum.NodeType? NodeType => Brivitro.Model.Enums.NodeTypeEnum.NodeType.GraphNode;
    public override string ExportMenuType => "graph_nodes";
}
