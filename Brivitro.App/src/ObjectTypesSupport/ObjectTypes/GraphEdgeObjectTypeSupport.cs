/*
 * Describes the graph edge object type on the table-like base. It supplies icons for adding, bulk
 * adding and designing the type, and for its plain, deleted, new, updated and user states, plus
 * its model node type and export menu key. Its columns are named properties, both in the tab
 * caption and in the default name of a new column. Unlike the entity, dimension and form types, it
 * does not enable script editing in design view.
 */
using Brivitro.App.ObjectTypesSupport.ObjectTypes.GroupObjectTypesBase;
using System;
using System.Drawing;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes;

public class GraphEdgeObjectTypeSupport : TableLikeObjectTypeSupport
{
    public override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.GraphEdge;
    public override Image AddNewObjectLargeImage => Resources.Resources.graph_edge_add_32;
    public override Image AddNewObjectImage => Resources.Resources.graph_edge_add_16;
    public override Image BulkAddObjectsLargeImage => Resources.Resources.bulk_add_graph_edge_32;
    public override Image BulkAddObjectsImage => Resources.Resources.bulk_add_graph_edge_16;
    public override Image DesignObjectLargeImage => Resources.Resources.design_graph_edge_32;
    public override Image DesignObjectImage => Resources.Resources.design_graph_edge_16;
    public override Image ObjectTypeImage => Resources.Resources.graph_edge_16;
    public override Image ObjectTypeDeletedImage => Resources.Resources.graph_edge_deleted_16;
    public override Image ObjectTypeNewImage => Resources.Resources.graph_edge_new_16;
    public override Image ObjectTypeUpdatedImage => Resources.Resources.graph_edge_updated_16;
    public override Image ObjectTypeUserImage => Resources.Resources.graph_edge_user_16;
    public override String ColumnsTabCaption => "Properties";
    public override string NewColumnDefaultName => "property";
    public override Brivitro.Model.Enums.NodeTypeEnum.NodeType? NodeType => Brivitro.Model.Enums.NodeTypeEnum.NodeType.GraphEdge;
    public override string ExportMenuType => "graph_edges";
}
