/*
 * Builds a single shared DevExpress image collection on demand and registers a large set of
 * resource bitmaps in it, each under a string name such as "table" or "table_deleted". The public
 * property is the only way in. Its first read finds the backing field null and calls the private
 * initializer, which creates the collection and appends every bitmap in a fixed order; later reads
 * return that same instance. Callers can find an image by its registered name or by its position
 * in the sequence, so both the name strings and the order of the registration calls matter to
 * every user of this class.
 */
namespace Brivitro.App.MenuTree.Controls
{
    /// <summary>
    /// The class is static, so the collection lives in state shared by all callers. Nothing in this
    /// class clears or replaces the field once it has been set, and no instance of the class can be
    /// created.
    /// </summary>
    public static class MenuTreeListImageCollection
    {
        /// <summary>
        /// Backing field for the lazy property. It stays null until the first read of
        /// TreeMenuImageCollection, then holds the collection that later reads return. Only
        /// InitImageCollection writes it.
        /// </summary>
        private static DevExpress.Utils.ImageCollection treeMenuImageCollection;
        /// <summary>
        /// The getter hands out the shared instance itself. Any image a caller adds, removes or
        /// renames on the returned collection is therefore seen by every other user of this
        /// property.
        /// </summary>
        public static DevExpress.Utils.ImageCollection TreeMenuImageCollection 
        {
            get
            {
                // Null means the collection has not been built yet. A non-null field skips
                // initialisation entirely, so edits to the registration list only take effect in a
                // process that has not yet read this property.
                if (treeMenuImageCollection == null)
                {
                    // The method fills the field as a side effect and returns nothing. The return
                    // below relies on InitImageCollection assigning the field before it adds any
                    // image.
                    InitImageCollection();
                }
                // After the first read this is the same object every time, so keeping the returned
                // reference is equivalent to reading the property again.
                return treeMenuImageCollection;
            }
        }

        /// <summary>
        /// Creates the collection and registers each image under its name. AddImage appends, so an
        /// image's index is its position in this method: folder is index 0, folder_open is 1,
        /// function is 2, and the last entry, job_step, is index 400 of the 401 registrations.
        /// Inserting, moving or deleting a call shifts the index of every later entry, which
        /// changes what any caller selecting images by number receives.
        /// </summary>
        private static void InitImageCollection()
        {
            // A fresh, empty collection is assigned to the field before any image is added. This
            // means the getter's null check is already false while registration is still running.
            treeMenuImageCollection = new DevExpress.Utils.ImageCollection();
            // Each call pairs a strongly typed resource bitmap with the lookup name callers use.
            // The name is a separate literal, not read from the resource. A typo in the string
            // silently changes the key, while a misspelt resource property fails to compile.
            treeMenuImageCollection.AddImage(Resources.Resources.folder_16, "folder");
            treeMenuImageCollection.AddImage(Resources.Resources.folder_open_16, "folder_open");
            // From here on most object kinds are registered as a family: a base name plus variants
            // formed by appending _deleted, _new, _updated and _user. A caller that builds a key
            // by joining a base name and a suffix only finds an entry when that exact combination
            // appears somewhere in this method.
            treeMenuImageCollection.AddImage(Resources.Resources.function_16, "function");
            // function_deleted appears three times in this method, all with the same resource:
            // here, later as function_deleted_16, and again under this exact name in the second
            // re-registration block.
            treeMenuImageCollection.AddImage(Resources.Resources.function_deleted_16, "function_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.function_new_16, "function_new");
            treeMenuImageCollection.AddImage(Resources.Resources.function_updated_16, "function_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.function_user_16, "function_user");
            // module has no variant keys anywhere in this method. folder_module, registered later,
            // uses a different resource.
            treeMenuImageCollection.AddImage(Resources.Resources.module_16, "module");
            // procedure follows the same layout as function above: base, _deleted, _new, _updated,
            // _user, in that order. The five names sit at consecutive indexes; for function that
            // is indexes 2 to 6.
            treeMenuImageCollection.AddImage(Resources.Resources.procedure_16, "procedure");
            treeMenuImageCollection.AddImage(Resources.Resources.procedure_deleted_16, "procedure_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.procedure_new_16, "procedure_new");
            treeMenuImageCollection.AddImage(Resources.Resources.procedure_updated_16, "procedure_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.procedure_user_16, "procedure_user");
            // table and view are standard five-name families. Unlike many other _deleted names,
            // table_deleted and view_deleted are not registered again in the later re-registration
            // blocks.
            treeMenuImageCollection.AddImage(Resources.Resources.table_16, "table");
            treeMenuImageCollection.AddImage(Resources.Resources.table_deleted_16, "table_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.table_new_16, "table_new");
            treeMenuImageCollection.AddImage(Resources.Resources.table_updated_16, "table_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.table_user_16, "table_user");
            treeMenuImageCollection.AddImage(Resources.Resources.view_16, "view");
            treeMenuImageCollection.AddImage(Resources.Resources.view_deleted_16, "view_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.view_new_16, "view_new");
            treeMenuImageCollection.AddImage(Resources.Resources.view_updated_16, "view_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.view_user_16, "view_user");
            // documentation has one extra variant, documentation_disabled. It is registered
            // further down rather than next to this entry, so the two are not at adjacent indexes.
            treeMenuImageCollection.AddImage(Resources.Resources.documentation_16, "documentation");
            // column has only its _deleted variant at this point. column_user is added only in the
            // later blocks, once as column_user_16 and once as column_user. No column_new or
            // column_updated key is registered.
            treeMenuImageCollection.AddImage(Resources.Resources.column_16, "column");
            treeMenuImageCollection.AddImage(Resources.Resources.column_deleted_16, "column_deleted");
            // Parameter keys form a grid rather than a list. The base name and the in, inout and
            // out forms each have a _deleted twin, giving eight names and no _new, _updated or
            // _user forms.
            treeMenuImageCollection.AddImage(Resources.Resources.parameter_16, "parameter");
            treeMenuImageCollection.AddImage(Resources.Resources.parameter_deleted_16, "parameter_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.parameter_in_16, "parameter_in");
            treeMenuImageCollection.AddImage(Resources.Resources.parameter_in_deleted_16, "parameter_in_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.parameter_inout_16, "parameter_inout");
            treeMenuImageCollection.AddImage(Resources.Resources.parameter_inout_deleted_16, "parameter_inout_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.parameter_out_16, "parameter_out");
            treeMenuImageCollection.AddImage(Resources.Resources.parameter_out_deleted_16, "parameter_out_deleted");
            // Families are not uniform. primary_key and unique_key each have _deleted, _disabled
            // and _user variants but no _new or _updated. Code choosing a suffix has to know which
            // ones exist for each base.
            treeMenuImageCollection.AddImage(Resources.Resources.primary_key_16, "primary_key");
            treeMenuImageCollection.AddImage(Resources.Resources.primary_key_deleted_16, "primary_key_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.primary_key_disabled_16, "primary_key_disabled");
            treeMenuImageCollection.AddImage(Resources.Resources.primary_key_user_16, "primary_key_user");
            // Relation keys keep the _16 ending inside the name itself, unlike the families above.
            // The mx_1x and 1x_1x forms are backed by different resources.
            treeMenuImageCollection.AddImage(Resources.Resources.relation_mx_1x_16, "relation_mx_1x_16");
            treeMenuImageCollection.AddImage(Resources.Resources.relation_1x_1x_16, "relation_1x_1x_16");
            // The relationship_ names reuse the same two resources as the relation_ names just
            // above, so either prefix yields the same picture. This pairing of relation_ and
            // relationship_ with the same resource is repeated in each later block that registers
            // relation keys.
            treeMenuImageCollection.AddImage(Resources.Resources.relation_mx_1x_16, "relationship_mx_1x_16");
            treeMenuImageCollection.AddImage(Resources.Resources.relation_1x_1x_16, "relationship_1x_1x_16");
            // trigger has no plain base key. Only trigger_active, trigger_deleted and
            // trigger_disabled are registered, and the bare name trigger is not.
            treeMenuImageCollection.AddImage(Resources.Resources.trigger_active_16, "trigger_active");
            treeMenuImageCollection.AddImage(Resources.Resources.trigger_deleted_16, "trigger_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.trigger_disabled_16, "trigger_disabled");
            treeMenuImageCollection.AddImage(Resources.Resources.unique_key_16, "unique_key");
            treeMenuImageCollection.AddImage(Resources.Resources.unique_key_deleted_16, "unique_key_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.unique_key_disabled_16, "unique_key_disabled");
            treeMenuImageCollection.AddImage(Resources.Resources.unique_key_user_16, "unique_key_user");
            // Here the key and the resource name differ: folder_module is backed by the
            // folder_user_16 bitmap, and no folder_user key exists. The key cannot be derived from
            // the resource name.
            treeMenuImageCollection.AddImage(Resources.Resources.folder_user_16, "folder_module");
            treeMenuImageCollection.AddImage(Resources.Resources.documentation_disabled_16, "documentation_disabled");
            // From collection onward most families carry all five names in the standard order, so
            // each family of five occupies consecutive indexes. collection, for example, spans
            // indexes 51 to 55.
            treeMenuImageCollection.AddImage(Resources.Resources.collection_16, "collection");
            treeMenuImageCollection.AddImage(Resources.Resources.collection_deleted_16, "collection_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.collection_new_16, "collection_new");
            treeMenuImageCollection.AddImage(Resources.Resources.collection_updated_16, "collection_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.collection_user_16, "collection_user");
            treeMenuImageCollection.AddImage(Resources.Resources.cube_16, "cube");
            treeMenuImageCollection.AddImage(Resources.Resources.cube_deleted_16, "cube_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.cube_new_16, "cube_new");
            treeMenuImageCollection.AddImage(Resources.Resources.cube_updated_16, "cube_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.cube_user_16, "cube_user");
            treeMenuImageCollection.AddImage(Resources.Resources.custom_object_16, "custom_object");
            treeMenuImageCollection.AddImage(Resources.Resources.custom_object_deleted_16, "custom_object_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.custom_object_new_16, "custom_object_new");
            treeMenuImageCollection.AddImage(Resources.Resources.custom_object_updated_16, "custom_object_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.custom_object_user_16, "custom_object_user");
            treeMenuImageCollection.AddImage(Resources.Resources.dimension_16, "dimension");
            treeMenuImageCollection.AddImage(Resources.Resources.dimension_deleted_16, "dimension_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.dimension_new_16, "dimension_new");
            treeMenuImageCollection.AddImage(Resources.Resources.dimension_updated_16, "dimension_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.dimension_user_16, "dimension_user");
            treeMenuImageCollection.AddImage(Resources.Resources.editioning_view_16, "editioning_view");
            treeMenuImageCollection.AddImage(Resources.Resources.editioning_view_deleted_16, "editioning_view_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.editioning_view_new_16, "editioning_view_new");
            treeMenuImageCollection.AddImage(Resources.Resources.editioning_view_updated_16, "editioning_view_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.editioning_view_user_16, "editioning_view_user");
            treeMenuImageCollection.AddImage(Resources.Resources.entity_16, "entity");
            treeMenuImageCollection.AddImage(Resources.Resources.entity_deleted_16, "entity_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.entity_new_16, "entity_new");
            treeMenuImageCollection.AddImage(Resources.Resources.entity_updated_16, "entity_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.entity_user_16, "entity_user");
            treeMenuImageCollection.AddImage(Resources.Resources.external_object_16, "external_object");
            treeMenuImageCollection.AddImage(Resources.Resources.external_object_deleted_16, "external_object_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.external_object_new_16, "external_object_new");
            treeMenuImageCollection.AddImage(Resources.Resources.external_object_updated_16, "external_object_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.external_object_user_16, "external_object_user");
            treeMenuImageCollection.AddImage(Resources.Resources.external_table_16, "external_table");
            treeMenuImageCollection.AddImage(Resources.Resources.external_table_deleted_16, "external_table_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.external_table_new_16, "external_table_new");
            treeMenuImageCollection.AddImage(Resources.Resources.external_table_updated_16, "external_table_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.external_table_user_16, "external_table_user");
            treeMenuImageCollection.AddImage(Resources.Resources.file_table_16, "file_table");
            treeMenuImageCollection.AddImage(Resources.Resources.file_table_deleted_16, "file_table_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.file_table_new_16, "file_table_new");
            treeMenuImageCollection.AddImage(Resources.Resources.file_table_updated_16, "file_table_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.file_table_user_16, "file_table_user");
            treeMenuImageCollection.AddImage(Resources.Resources.flat_file_16, "flat_file");
            treeMenuImageCollection.AddImage(Resources.Resources.flat_file_deleted_16, "flat_file_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.flat_file_new_16, "flat_file_new");
            treeMenuImageCollection.AddImage(Resources.Resources.flat_file_updated_16, "flat_file_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.flat_file_user_16, "flat_file_user");
            treeMenuImageCollection.AddImage(Resources.Resources.foreign_table_16, "foreign_table");
            treeMenuImageCollection.AddImage(Resources.Resources.foreign_table_deleted_16, "foreign_table_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.foreign_table_new_16, "foreign_table_new");
            treeMenuImageCollection.AddImage(Resources.Resources.foreign_table_updated_16, "foreign_table_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.foreign_table_user_16, "foreign_table_user");
            // graph_edge_table, graph_node_table and graph_table are three separate families with
            // their own resources. Only graph_edge_table and graph_table reappear in the later
            // _deleted blocks; graph_node_table does not.
            treeMenuImageCollection.AddImage(Resources.Resources.graph_edge_table_16, "graph_edge_table");
            treeMenuImageCollection.AddImage(Resources.Resources.graph_edge_table_deleted_16, "graph_edge_table_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.graph_edge_table_new_16, "graph_edge_table_new");
            treeMenuImageCollection.AddImage(Resources.Resources.graph_edge_table_updated_16, "graph_edge_table_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.graph_edge_table_user_16, "graph_edge_table_user");
            treeMenuImageCollection.AddImage(Resources.Resources.graph_node_table_16, "graph_node_table");
            treeMenuImageCollection.AddImage(Resources.Resources.graph_node_table_deleted_16, "graph_node_table_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.graph_node_table_new_16, "graph_node_table_new");
            treeMenuImageCollection.AddImage(Resources.Resources.graph_node_table_updated_16, "graph_node_table_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.graph_node_table_user_16, "graph_node_table_user");
            treeMenuImageCollection.AddImage(Resources.Resources.graph_table_16, "graph_table");
            treeMenuImageCollection.AddImage(Resources.Resources.graph_table_deleted_16, "graph_table_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.graph_table_new_16, "graph_table_new");
            treeMenuImageCollection.AddImage(Resources.Resources.graph_table_updated_16, "graph_table_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.graph_table_user_16, "graph_table_user");
            treeMenuImageCollection.AddImage(Resources.Resources.history_table_16, "history_table");
            treeMenuImageCollection.AddImage(Resources.Resources.history_table_deleted_16, "history_table_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.history_table_new_16, "history_table_new");
            treeMenuImageCollection.AddImage(Resources.Resources.history_table_updated_16, "history_table_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.history_table_user_16, "history_table_user");
            treeMenuImageCollection.AddImage(Resources.Resources.indexed_view_16, "indexed_view");
            treeMenuImageCollection.AddImage(Resources.Resources.indexed_view_deleted_16, "indexed_view_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.indexed_view_new_16, "indexed_view_new");
            treeMenuImageCollection.AddImage(Resources.Resources.indexed_view_updated_16, "indexed_view_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.indexed_view_user_16, "indexed_view_user");
            treeMenuImageCollection.AddImage(Resources.Resources.materialized_view_16, "materialized_view");
            treeMenuImageCollection.AddImage(Resources.Resources.materialized_view_deleted_16, "materialized_view_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.materialized_view_new_16, "materialized_view_new");
            treeMenuImageCollection.AddImage(Resources.Resources.materialized_view_updated_16, "materialized_view_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.materialized_view_user_16, "materialized_view_user");
            treeMenuImageCollection.AddImage(Resources.Resources.named_query_16, "named_query");
            treeMenuImageCollection.AddImage(Resources.Resources.named_query_deleted_16, "named_query_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.named_query_new_16, "named_query_new");
            treeMenuImageCollection.AddImage(Resources.Resources.named_query_updated_16, "named_query_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.named_query_user_16, "named_query_user");
            treeMenuImageCollection.AddImage(Resources.Resources.object_16, "object");
            treeMenuImageCollection.AddImage(Resources.Resources.object_deleted_16, "object_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.object_new_16, "object_new");
            treeMenuImageCollection.AddImage(Resources.Resources.object_updated_16, "object_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.object_user_16, "object_user");
            treeMenuImageCollection.AddImage(Resources.Resources.package_16, "package");
            treeMenuImageCollection.AddImage(Resources.Resources.package_deleted_16, "package_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.package_new_16, "package_new");
            treeMenuImageCollection.AddImage(Resources.Resources.package_updated_16, "package_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.package_user_16, "package_user");
            // rule keys nest two levels of suffix. The _active or _disabled state is part of the
            // base, and the usual variant suffix is appended after it. So rule_disabled_user is
            // registered, while rule_user and bare rule are not.
            treeMenuImageCollection.AddImage(Resources.Resources.rule_active_16, "rule_active");
            treeMenuImageCollection.AddImage(Resources.Resources.rule_active_deleted_16, "rule_active_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.rule_active_new_16, "rule_active_new");
            treeMenuImageCollection.AddImage(Resources.Resources.rule_active_updated_16, "rule_active_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.rule_active_user_16, "rule_active_user");
            treeMenuImageCollection.AddImage(Resources.Resources.rule_disabled_16, "rule_disabled");
            treeMenuImageCollection.AddImage(Resources.Resources.rule_disabled_deleted_16, "rule_disabled_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.rule_disabled_new_16, "rule_disabled_new");
            treeMenuImageCollection.AddImage(Resources.Resources.rule_disabled_updated_16, "rule_disabled_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.rule_disabled_user_16, "rule_disabled_user");
            treeMenuImageCollection.AddImage(Resources.Resources.search_index_16, "search_index");
            treeMenuImageCollection.AddImage(Resources.Resources.search_index_deleted_16, "search_index_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.search_index_new_16, "search_index_new");
            treeMenuImageCollection.AddImage(Resources.Resources.search_index_updated_16, "search_index_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.search_index_user_16, "search_index_user");
            treeMenuImageCollection.AddImage(Resources.Resources.standard_object_16, "standard_object");
            treeMenuImageCollection.AddImage(Resources.Resources.standard_object_deleted_16, "standard_object_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.standard_object_new_16, "standard_object_new");
            treeMenuImageCollection.AddImage(Resources.Resources.standard_object_updated_16, "standard_object_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.standard_object_user_16, "standard_object_user");
            treeMenuImageCollection.AddImage(Resources.Resources.system_versioned_table_16, "system_versioned_table");
            treeMenuImageCollection.AddImage(Resources.Resources.system_versioned_table_deleted_16, "system_versioned_table_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.system_versioned_table_new_16, "system_versioned_table_new");
            treeMenuImageCollection.AddImage(Resources.Resources.system_versioned_table_updated_16, "system_versioned_table_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.system_versioned_table_user_16, "system_versioned_table_user");
            // Starting here, deleted images for a subset of the families above are registered
            // again under names ending in _16, such as collection_deleted_16. Each of these is a
            // separate key from its unsuffixed spelling but uses the same resource.
            treeMenuImageCollection.AddImage(Resources.Resources.collection_deleted_16, "collection_deleted_16");
            treeMenuImageCollection.AddImage(Resources.Resources.column_deleted_16, "column_deleted_16");
            treeMenuImageCollection.AddImage(Resources.Resources.cube_deleted_16, "cube_deleted_16");
            treeMenuImageCollection.AddImage(Resources.Resources.dimension_deleted_16, "dimension_deleted_16");
            treeMenuImageCollection.AddImage(Resources.Resources.editioning_view_deleted_16, "editioning_view_deleted_16");
            treeMenuImageCollection.AddImage(Resources.Resources.entity_deleted_16, "entity_deleted_16");
            treeMenuImageCollection.AddImage(Resources.Resources.external_object_deleted_16, "external_object_deleted_16");
            treeMenuImageCollection.AddImage(Resources.Resources.external_table_deleted_16, "external_table_deleted_16");
            treeMenuImageCollection.AddImage(Resources.Resources.file_table_deleted_16, "file_table_deleted_16");
            treeMenuImageCollection.AddImage(Resources.Resources.flat_file_deleted_16, "flat_file_deleted_16");
            treeMenuImageCollection.AddImage(Resources.Resources.foreign_table_deleted_16, "foreign_table_deleted_16");
            treeMenuImageCollection.AddImage(Resources.Resources.function_deleted_16, "function_deleted_16");
            treeMenuImageCollection.AddImage(Resources.Resources.graph_edge_table_deleted_16, "graph_edge_table_deleted_16");
            treeMenuImageCollection.AddImage(Resources.Resources.graph_table_deleted_16, "graph_table_deleted_16");
            treeMenuImageCollection.AddImage(Resources.Resources.history_table_deleted_16, "history_table_deleted_16");
            treeMenuImageCollection.AddImage(Resources.Resources.indexed_view_deleted_16, "indexed_view_deleted_16");
            treeMenuImageCollection.AddImage(Resources.Resources.materialized_view_deleted_16, "materialized_view_deleted_16");
            treeMenuImageCollection.AddImage(Resources.Resources.object_deleted_16, "object_deleted_16");
            treeMenuImageCollection.AddImage(Resources.Resources.package_deleted_16, "package_deleted_16");
            treeMenuImageCollection.AddImage(Resources.Resources.primary_key_deleted_16, "primary_key_deleted_16");
            treeMenuImageCollection.AddImage(Resources.Resources.procedure_deleted_16, "procedure_deleted_16");
            // Both relation_delete_16 and relationship_delete_16 use the relation_delete_16
            // resource, spelt delete rather than deleted. relation_deleted_16 is not a registered
            // key.
            treeMenuImageCollection.AddImage(Resources.Resources.relation_delete_16, "relation_delete_16");
            treeMenuImageCollection.AddImage(Resources.Resources.relation_delete_16, "relationship_delete_16");
            treeMenuImageCollection.AddImage(Resources.Resources.unique_key_deleted_16, "unique_key_deleted_16");
            // column_user_16 is the first _user key for column. Its plain spelling, column_user,
            // is added in the next block.
            treeMenuImageCollection.AddImage(Resources.Resources.column_user_16, "column_user_16");
            // relation_1x_1x_16 was already registered near the start with the same resource, and
            // so was relationship_1x_1x_16 further down. Every name registered twice in this
            // method uses the same resource both times, so whichever of the two entries a name
            // lookup reaches, the picture is the same. Changing the resource for such a name must
            // be done at both places to keep that true.
            treeMenuImageCollection.AddImage(Resources.Resources.relation_1x_1x_16, "relation_1x_1x_16");
            treeMenuImageCollection.AddImage(Resources.Resources.relation_1x_1x_deleted_16, "relation_1x_1x_deleted_16");
            treeMenuImageCollection.AddImage(Resources.Resources.relation_1x_1x_user_16, "relation_1x_1x_user_16");
            // The mx_1x deleted keys are backed by the relation_deleted_16 resource, not by a
            // resource named after mx_1x. The 1x_1x deleted keys have their own
            // relation_1x_1x_deleted_16 resource.
            treeMenuImageCollection.AddImage(Resources.Resources.relation_deleted_16, "relation_mx_1x_deleted_16");
            treeMenuImageCollection.AddImage(Resources.Resources.relation_mx_1x_user_16, "relation_mx_1x_user_16");
            treeMenuImageCollection.AddImage(Resources.Resources.relation_1x_1x_16, "relationship_1x_1x_16");
            treeMenuImageCollection.AddImage(Resources.Resources.relation_1x_1x_deleted_16, "relationship_1x_1x_deleted_16");
            treeMenuImageCollection.AddImage(Resources.Resources.relation_1x_1x_user_16, "relationship_1x_1x_user_16");
            treeMenuImageCollection.AddImage(Resources.Resources.relation_deleted_16, "relationship_mx_1x_deleted_16");
            treeMenuImageCollection.AddImage(Resources.Resources.relation_mx_1x_user_16, "relationship_mx_1x_user_16");
            // glossary sits between the two re-registration blocks. The related glossary_category
            // through glossary_process keys come much later, each with its own resource.
            treeMenuImageCollection.AddImage(Resources.Resources.glossary_16, "glossary");
            // This block repeats the previous one without the _16 ending, so each of these images
            // can be found by either spelling, for example entity_deleted_16 or entity_deleted.
            // Most of these plain names were already registered earlier, so they become second
            // entries for the same name with the same bitmap. Each call still appends an image, so
            // the 401 entries outnumber the distinct names.
            treeMenuImageCollection.AddImage(Resources.Resources.collection_deleted_16, "collection_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.column_deleted_16, "column_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.cube_deleted_16, "cube_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.dimension_deleted_16, "dimension_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.editioning_view_deleted_16, "editioning_view_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.entity_deleted_16, "entity_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.external_object_deleted_16, "external_object_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.external_table_deleted_16, "external_table_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.file_table_deleted_16, "file_table_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.flat_file_deleted_16, "flat_file_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.foreign_table_deleted_16, "foreign_table_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.function_deleted_16, "function_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.graph_edge_table_deleted_16, "graph_edge_table_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.graph_table_deleted_16, "graph_table_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.history_table_deleted_16, "history_table_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.indexed_view_deleted_16, "indexed_view_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.materialized_view_deleted_16, "materialized_view_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.object_deleted_16, "object_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.package_deleted_16, "package_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.primary_key_deleted_16, "primary_key_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.procedure_deleted_16, "procedure_deleted");
            // relation_delete and relationship_delete appear here for the first time, mirroring
            // the _16 forms above with the same resource.
            treeMenuImageCollection.AddImage(Resources.Resources.relation_delete_16, "relation_delete");
            treeMenuImageCollection.AddImage(Resources.Resources.relation_delete_16, "relationship_delete");
            treeMenuImageCollection.AddImage(Resources.Resources.unique_key_deleted_16, "unique_key_deleted");
            // Every name from column_user down to relationship_mx_1x_user appears here for the
            // first time. These are the only entries for the plain spellings of those keys.
            treeMenuImageCollection.AddImage(Resources.Resources.column_user_16, "column_user");
            treeMenuImageCollection.AddImage(Resources.Resources.relation_1x_1x_16, "relation_1x_1x");
            treeMenuImageCollection.AddImage(Resources.Resources.relation_1x_1x_deleted_16, "relation_1x_1x_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.relation_1x_1x_user_16, "relation_1x_1x_user");
            treeMenuImageCollection.AddImage(Resources.Resources.relation_deleted_16, "relation_mx_1x_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.relation_mx_1x_user_16, "relation_mx_1x_user");
            treeMenuImageCollection.AddImage(Resources.Resources.relation_1x_1x_16, "relationship_1x_1x");
            treeMenuImageCollection.AddImage(Resources.Resources.relation_1x_1x_deleted_16, "relationship_1x_1x_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.relation_1x_1x_user_16, "relationship_1x_1x_user");
            treeMenuImageCollection.AddImage(Resources.Resources.relation_deleted_16, "relationship_mx_1x_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.relation_mx_1x_user_16, "relationship_mx_1x_user");
            // clr_function, clr_procedure and extended_procedure register their three base keys
            // together first and their variants afterwards. Unlike most families, their five names
            // are not at consecutive indexes.
            treeMenuImageCollection.AddImage(Resources.Resources.clr_function_16, "clr_function");
            treeMenuImageCollection.AddImage(Resources.Resources.clr_procedure_16, "clr_procedure");
            treeMenuImageCollection.AddImage(Resources.Resources.extended_procedure_16, "extended_procedure");
            treeMenuImageCollection.AddImage(Resources.Resources.clr_function_deleted_16, "clr_function_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.clr_function_new_16, "clr_function_new");
            treeMenuImageCollection.AddImage(Resources.Resources.clr_function_updated_16, "clr_function_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.clr_function_user_16, "clr_function_user");
            treeMenuImageCollection.AddImage(Resources.Resources.clr_procedure_deleted_16, "clr_procedure_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.clr_procedure_new_16, "clr_procedure_new");
            treeMenuImageCollection.AddImage(Resources.Resources.clr_procedure_updated_16, "clr_procedure_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.clr_procedure_user_16, "clr_procedure_user");
            treeMenuImageCollection.AddImage(Resources.Resources.extended_procedure_deleted_16, "extended_procedure_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.extended_procedure_new_16, "extended_procedure_new");
            treeMenuImageCollection.AddImage(Resources.Resources.extended_procedure_updated_16, "extended_procedure_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.extended_procedure_user_16, "extended_procedure_user");
            treeMenuImageCollection.AddImage(Resources.Resources.structure_16, "structure");
            treeMenuImageCollection.AddImage(Resources.Resources.structure_deleted_16, "structure_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.structure_new_16, "structure_new");
            treeMenuImageCollection.AddImage(Resources.Resources.structure_updated_16, "structure_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.structure_user_16, "structure_user");
            // From avro_record to xml come nine families, each with the standard five names in
            // standard order.
            treeMenuImageCollection.AddImage(Resources.Resources.avro_record_16, "avro_record");
            treeMenuImageCollection.AddImage(Resources.Resources.avro_record_deleted_16, "avro_record_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.avro_record_new_16, "avro_record_new");
            treeMenuImageCollection.AddImage(Resources.Resources.avro_record_updated_16, "avro_record_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.avro_record_user_16, "avro_record_user");
            treeMenuImageCollection.AddImage(Resources.Resources.cdm_16, "cdm");
            treeMenuImageCollection.AddImage(Resources.Resources.cdm_deleted_16, "cdm_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.cdm_new_16, "cdm_new");
            treeMenuImageCollection.AddImage(Resources.Resources.cdm_updated_16, "cdm_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.cdm_user_16, "cdm_user");
            treeMenuImageCollection.AddImage(Resources.Resources.csv_16, "csv");
            treeMenuImageCollection.AddImage(Resources.Resources.csv_deleted_16, "csv_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.csv_new_16, "csv_new");
            treeMenuImageCollection.AddImage(Resources.Resources.csv_updated_16, "csv_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.csv_user_16, "csv_user");
            treeMenuImageCollection.AddImage(Resources.Resources.delimited_text_16, "delimited_text");
            treeMenuImageCollection.AddImage(Resources.Resources.delimited_text_deleted_16, "delimited_text_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.delimited_text_new_16, "delimited_text_new");
            treeMenuImageCollection.AddImage(Resources.Resources.delimited_text_updated_16, "delimited_text_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.delimited_text_user_16, "delimited_text_user");
            treeMenuImageCollection.AddImage(Resources.Resources.directory_16, "directory");
            treeMenuImageCollection.AddImage(Resources.Resources.directory_deleted_16, "directory_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.directory_new_16, "directory_new");
            treeMenuImageCollection.AddImage(Resources.Resources.directory_updated_16, "directory_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.directory_user_16, "directory_user");
            treeMenuImageCollection.AddImage(Resources.Resources.json_16, "json");
            treeMenuImageCollection.AddImage(Resources.Resources.json_deleted_16, "json_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.json_new_16, "json_new");
            treeMenuImageCollection.AddImage(Resources.Resources.json_updated_16, "json_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.json_user_16, "json_user");
            treeMenuImageCollection.AddImage(Resources.Resources.orc_16, "orc");
            treeMenuImageCollection.AddImage(Resources.Resources.orc_deleted_16, "orc_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.orc_new_16, "orc_new");
            treeMenuImageCollection.AddImage(Resources.Resources.orc_updated_16, "orc_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.orc_user_16, "orc_user");
            treeMenuImageCollection.AddImage(Resources.Resources.parquet_16, "parquet");
            treeMenuImageCollection.AddImage(Resources.Resources.parquet_deleted_16, "parquet_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.parquet_new_16, "parquet_new");
            treeMenuImageCollection.AddImage(Resources.Resources.parquet_updated_16, "parquet_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.parquet_user_16, "parquet_user");
            treeMenuImageCollection.AddImage(Resources.Resources.xml_16, "xml");
            treeMenuImageCollection.AddImage(Resources.Resources.xml_deleted_16, "xml_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.xml_new_16, "xml_new");
            treeMenuImageCollection.AddImage(Resources.Resources.xml_updated_16, "xml_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.xml_user_16, "xml_user");
            // repository is backed by the server_repository_16 resource, while file_repository
            // matches its resource name. Neither key has variants.
            treeMenuImageCollection.AddImage(Resources.Resources.server_repository_16, "repository");
            treeMenuImageCollection.AddImage(Resources.Resources.file_repository_16, "file_repository");
            // delta_lake registers _user, _new and _updated but no _deleted key, in that order
            // rather than the usual one. Its indexes therefore do not follow the standard layout.
            treeMenuImageCollection.AddImage(Resources.Resources.delta_lake_16, "delta_lake");
            treeMenuImageCollection.AddImage(Resources.Resources.delta_lake_user_16, "delta_lake_user");
            treeMenuImageCollection.AddImage(Resources.Resources.delta_lake_new_16, "delta_lake_new");
            treeMenuImageCollection.AddImage(Resources.Resources.delta_lake_updated_16, "delta_lake_updated");
            // program and form each have only a base key and a _user key.
            treeMenuImageCollection.AddImage(Resources.Resources.program_16, "program");
            treeMenuImageCollection.AddImage(Resources.Resources.program_user_16, "program_user");
            treeMenuImageCollection.AddImage(Resources.Resources.form_16, "form");
            treeMenuImageCollection.AddImage(Resources.Resources.form_user_16, "form_user");
            // sort_asc stands alone; no other sort_ key is registered in this method.
            treeMenuImageCollection.AddImage(Resources.Resources.sort_asc_16, "sort_asc");
            treeMenuImageCollection.AddImage(Resources.Resources.sql_query_16, "sql_query");
            treeMenuImageCollection.AddImage(Resources.Resources.sql_query_deleted_16, "sql_query_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.sql_query_new_16, "sql_query_new");
            treeMenuImageCollection.AddImage(Resources.Resources.sql_query_updated_16, "sql_query_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.sql_query_user_16, "sql_query_user");
            treeMenuImageCollection.AddImage(Resources.Resources.report_16, "report");
            treeMenuImageCollection.AddImage(Resources.Resources.report_deleted_16, "report_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.report_new_16, "report_new");
            treeMenuImageCollection.AddImage(Resources.Resources.report_updated_16, "report_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.report_user_16, "report_user");
            treeMenuImageCollection.AddImage(Resources.Resources.dataset_16, "dataset");
            treeMenuImageCollection.AddImage(Resources.Resources.dataset_deleted_16, "dataset_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.dataset_new_16, "dataset_new");
            treeMenuImageCollection.AddImage(Resources.Resources.dataset_updated_16, "dataset_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.dataset_user_16, "dataset_user");
            // lookup lists its variants as _updated, _new, _deleted, reversing the usual order,
            // and has no _user key. Name lookups are unaffected, but index positions within this
            // family differ from the others.
            treeMenuImageCollection.AddImage(Resources.Resources.lookup_16, "lookup");
            treeMenuImageCollection.AddImage(Resources.Resources.lookup_updated_16, "lookup_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.lookup_new_16, "lookup_new");
            treeMenuImageCollection.AddImage(Resources.Resources.lookup_deleted_16, "lookup_deleted");
            // folder_disabled joins folder, folder_open and folder_module as a folder_ key, but it
            // is registered far from the first two.
            treeMenuImageCollection.AddImage(Resources.Resources.folder_disabled_16, "folder_disabled");
            treeMenuImageCollection.AddImage(Resources.Resources.reporting_16, "reporting");
            // lookup_value is a separate key from the lookup family and has no variants.
            treeMenuImageCollection.AddImage(Resources.Resources.lookup_value_16, "lookup_value");
            treeMenuImageCollection.AddImage(Resources.Resources.pipeline_16, "pipeline");
            treeMenuImageCollection.AddImage(Resources.Resources.pipeline_deleted_16, "pipeline_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.pipeline_new_16, "pipeline_new");
            treeMenuImageCollection.AddImage(Resources.Resources.pipeline_updated_16, "pipeline_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.pipeline_user_16, "pipeline_user");
            // business_domain and data_domain are single keys with no variants.
            treeMenuImageCollection.AddImage(Resources.Resources.business_domain_16, "business_domain");
            treeMenuImageCollection.AddImage(Resources.Resources.data_domain_16, "data_domain");
            treeMenuImageCollection.AddImage(Resources.Resources.stage_16, "stage");
            treeMenuImageCollection.AddImage(Resources.Resources.stage_deleted_16, "stage_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.stage_new_16, "stage_new");
            treeMenuImageCollection.AddImage(Resources.Resources.stage_updated_16, "stage_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.stage_user_16, "stage_user");
            // linked_source has only a base key and a _user key.
            treeMenuImageCollection.AddImage(Resources.Resources.linked_source_16, "linked_source");
            treeMenuImageCollection.AddImage(Resources.Resources.linked_source_user_16, "linked_source_user");
            // term and the glossary_ keys below are single names, each with its own resource and
            // no variant suffixes.
            treeMenuImageCollection.AddImage(Resources.Resources.term_16, "term");
            treeMenuImageCollection.AddImage(Resources.Resources.glossary_category_16, "glossary_category");
            treeMenuImageCollection.AddImage(Resources.Resources.glossary_rule_16, "glossary_rule");
            treeMenuImageCollection.AddImage(Resources.Resources.glossary_policy_16, "glossary_policy");
            treeMenuImageCollection.AddImage(Resources.Resources.glossary_kpi_16, "glossary_kpi");
            treeMenuImageCollection.AddImage(Resources.Resources.glossary_graph_16, "glossary_graph");
            treeMenuImageCollection.AddImage(Resources.Resources.glossary_id_16, "glossary_id");
            treeMenuImageCollection.AddImage(Resources.Resources.glossary_search_16, "glossary_search");
            treeMenuImageCollection.AddImage(Resources.Resources.glossary_important_16, "glossary_important");
            treeMenuImageCollection.AddImage(Resources.Resources.glossary_key_16, "glossary_key");
            treeMenuImageCollection.AddImage(Resources.Resources.glossary_process_16, "glossary_process");
            // The oracle_package_function and oracle_package_procedure families follow the
            // standard five-name layout. They are separate keys from function and procedure and
            // use their own resources.
            treeMenuImageCollection.AddImage(Resources.Resources.oracle_package_function_16, "oracle_package_function");
            treeMenuImageCollection.AddImage(Resources.Resources.oracle_package_function_deleted_16, "oracle_package_function_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.oracle_package_function_new_16, "oracle_package_function_new");
            treeMenuImageCollection.AddImage(Resources.Resources.oracle_package_function_updated_16, "oracle_package_function_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.oracle_package_function_user_16, "oracle_package_function_user");
            treeMenuImageCollection.AddImage(Resources.Resources.oracle_package_procedure_16, "oracle_package_procedure");
            treeMenuImageCollection.AddImage(Resources.Resources.oracle_package_procedure_deleted_16, "oracle_package_procedure_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.oracle_package_procedure_new_16, "oracle_package_procedure_new");
            treeMenuImageCollection.AddImage(Resources.Resources.oracle_package_procedure_updated_16, "oracle_package_procedure_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.oracle_package_procedure_user_16, "oracle_package_procedure_user");
            // Four report families follow, each with the standard five names in standard order.
            treeMenuImageCollection.AddImage(Resources.Resources.paginated_report_16, "paginated_report");
            treeMenuImageCollection.AddImage(Resources.Resources.paginated_report_deleted_16, "paginated_report_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.paginated_report_new_16, "paginated_report_new");
            treeMenuImageCollection.AddImage(Resources.Resources.paginated_report_updated_16, "paginated_report_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.paginated_report_user_16, "paginated_report_user");
            treeMenuImageCollection.AddImage(Resources.Resources.power_bi_report_16, "power_bi_report");
            treeMenuImageCollection.AddImage(Resources.Resources.power_bi_report_deleted_16, "power_bi_report_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.power_bi_report_new_16, "power_bi_report_new");
            treeMenuImageCollection.AddImage(Resources.Resources.power_bi_report_updated_16, "power_bi_report_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.power_bi_report_user_16, "power_bi_report_user");
            treeMenuImageCollection.AddImage(Resources.Resources.tableau_report_16, "tableau_report");
            treeMenuImageCollection.AddImage(Resources.Resources.tableau_report_deleted_16, "tableau_report_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.tableau_report_new_16, "tableau_report_new");
            treeMenuImageCollection.AddImage(Resources.Resources.tableau_report_updated_16, "tableau_report_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.tableau_report_user_16, "tableau_report_user");
            treeMenuImageCollection.AddImage(Resources.Resources.ssrs_report_16, "ssrs_report");
            treeMenuImageCollection.AddImage(Resources.Resources.ssrs_report_deleted_16, "ssrs_report_deleted");
            treeMenuImageCollection.AddImage(Resources.Resources.ssrs_report_new_16, "ssrs_report_new");
            treeMenuImageCollection.AddImage(Resources.Resources.ssrs_report_updated_16, "ssrs_report_updated");
            treeMenuImageCollection.AddImage(Resources.Resources.ssrs_report_user_16, "ssrs_report_user");
            // job_step is the final entry, at index 400, and has no variants. Appending new images
            // after it is the only kind of change that leaves every existing index as it is.
            treeMenuImageCollection.AddImage(Resources.Resources.job_step_16, "job_step");
        }
    }
}
