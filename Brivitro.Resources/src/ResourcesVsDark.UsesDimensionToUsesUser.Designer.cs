#pragma warning disable 1591

namespace Brivitro.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class ResourcesVsDark {

        public static System.Drawing.Bitmap uses_dimension_type_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_dimension_type_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_dimension_type_user_32 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_dimension_type_user_32", resourceCulture);

        public static System.Drawing.Bitmap uses_dimension_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_dimension_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_entity_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_entity_16", resourceCulture);

        public static System.Drawing.Bitmap uses_entity_type_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_entity_type_16", resourceCulture);

        public static System.Drawing.Bitmap uses_entity_type_32 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_entity_type_32", resourceCulture);

        public static System.Drawing.Bitmap uses_entity_type_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_entity_type_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_entity_type_user_32 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_entity_type_user_32", resourceCulture);

        public static System.Drawing.Bitmap uses_entity_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_entity_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_etl_package_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_etl_package_16", resourceCulture);

        public static System.Drawing.Bitmap uses_etl_package_inactive_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_etl_package_inactive_16", resourceCulture);

        public static System.Drawing.Bitmap uses_etl_package_inactive_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_etl_package_inactive_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_etl_package_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_etl_package_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_form_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_form_16", resourceCulture);

        public static System.Drawing.Bitmap uses_form_legacy_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_form_legacy_16", resourceCulture);

        public static System.Drawing.Bitmap uses_form_legacy_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_form_legacy_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_form_type_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_form_type_16", resourceCulture);

        public static System.Drawing.Bitmap uses_form_type_32 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_form_type_32", resourceCulture);

        public static System.Drawing.Bitmap uses_form_type_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_form_type_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_form_type_user_32 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_form_type_user_32", resourceCulture);

        public static System.Drawing.Bitmap uses_form_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_form_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_function_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_function_16", resourceCulture);

        public static System.Drawing.Bitmap uses_graph_edge_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_graph_edge_16", resourceCulture);

        public static System.Drawing.Bitmap uses_graph_edge_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_graph_edge_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_graph_node_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_graph_node_16", resourceCulture);

        public static System.Drawing.Bitmap uses_graph_node_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_graph_node_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_iceberg_table_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_iceberg_table_16", resourceCulture);

        public static System.Drawing.Bitmap uses_iceberg_table_32 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_iceberg_table_32", resourceCulture);

        public static System.Drawing.Bitmap uses_iceberg_table_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_iceberg_table_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_iceberg_table_user_32 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_iceberg_table_user_32", resourceCulture);

        public static System.Drawing.Bitmap uses_job_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_job_16", resourceCulture);

        public static System.Drawing.Bitmap uses_job_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_job_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_linked_source_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_linked_source_16", resourceCulture);

        public static System.Drawing.Bitmap uses_linked_source_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_linked_source_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_list_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_list_16", resourceCulture);

        public static System.Drawing.Bitmap uses_list_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_list_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_object_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_object_16", resourceCulture);

        public static System.Drawing.Bitmap uses_oracle_package_function_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_oracle_package_function_16", resourceCulture);

        public static System.Drawing.Bitmap uses_oracle_package_function_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_oracle_package_function_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_oracle_package_procedure_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_oracle_package_procedure_16", resourceCulture);

        public static System.Drawing.Bitmap uses_oracle_package_procedure_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_oracle_package_procedure_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_package_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_package_16", resourceCulture);

        public static System.Drawing.Bitmap uses_package_type_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_package_type_16", resourceCulture);

        public static System.Drawing.Bitmap uses_package_type_32 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_package_type_32", resourceCulture);

        public static System.Drawing.Bitmap uses_package_type_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_package_type_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_package_type_user_32 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_package_type_user_32", resourceCulture);

        public static System.Drawing.Bitmap uses_package_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_package_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_pipeline_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_pipeline_16", resourceCulture);

        public static System.Drawing.Bitmap uses_procedure_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_procedure_16", resourceCulture);

        public static System.Drawing.Bitmap uses_program_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_program_16", resourceCulture);

        public static System.Drawing.Bitmap uses_program_type_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_program_type_16", resourceCulture);

        public static System.Drawing.Bitmap uses_program_type_32 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_program_type_32", resourceCulture);

        public static System.Drawing.Bitmap uses_program_type_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_program_type_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_program_type_user_32 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_program_type_user_32", resourceCulture);

        public static System.Drawing.Bitmap uses_program_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_program_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_search_index_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_search_index_16", resourceCulture);

        public static System.Drawing.Bitmap uses_search_index_type_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_search_index_type_16", resourceCulture);

        public static System.Drawing.Bitmap uses_search_index_type_32 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_search_index_type_32", resourceCulture);

        public static System.Drawing.Bitmap uses_search_index_type_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_search_index_type_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_search_index_type_user_32 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_search_index_type_user_32", resourceCulture);

        public static System.Drawing.Bitmap uses_search_index_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_search_index_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_sequence_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_sequence_16", resourceCulture);

        public static System.Drawing.Bitmap uses_sequence_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_sequence_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_source_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_source_16", resourceCulture);

        public static System.Drawing.Bitmap uses_source_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_source_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_sql_query_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_sql_query_16", resourceCulture);

        public static System.Drawing.Bitmap uses_sql_script_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_sql_script_16", resourceCulture);

        public static System.Drawing.Bitmap uses_sql_script_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_sql_script_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_stage_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_stage_16", resourceCulture);

        public static System.Drawing.Bitmap uses_stage_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_stage_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_stream_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_stream_16", resourceCulture);

        public static System.Drawing.Bitmap uses_stream_32 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_stream_32", resourceCulture);

        public static System.Drawing.Bitmap uses_stream_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_stream_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_stream_user_32 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_stream_user_32", resourceCulture);

        public static System.Drawing.Bitmap uses_structure_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_structure_16", resourceCulture);

        public static System.Drawing.Bitmap uses_table_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_table_16", resourceCulture);

        public static System.Drawing.Bitmap uses_temporal_table_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_temporal_table_16", resourceCulture);

        public static System.Drawing.Bitmap uses_temporal_table_32 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_temporal_table_32", resourceCulture);

        public static System.Drawing.Bitmap uses_temporal_table_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_temporal_table_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_temporal_table_user_32 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_temporal_table_user_32", resourceCulture);

        public static System.Drawing.Bitmap uses_topic_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_topic_16", resourceCulture);

        public static System.Drawing.Bitmap uses_topic_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_topic_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_trigger_active_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_trigger_active_16", resourceCulture);

        public static System.Drawing.Bitmap uses_trigger_disabled_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_trigger_disabled_16", resourceCulture);

        public static System.Drawing.Bitmap uses_unresolved_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_unresolved_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_api_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_api_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_api_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_api_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_app_list_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_app_list_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_app_list_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_app_list_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_cube_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_cube_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_cube_type_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_cube_type_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_cube_type_32 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_cube_type_32", resourceCulture);

        public static System.Drawing.Bitmap uses_user_cube_type_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_cube_type_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_cube_type_user_32 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_cube_type_user_32", resourceCulture);

        public static System.Drawing.Bitmap uses_user_cube_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_cube_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_dashboard_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_dashboard_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_dashboard_type_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_dashboard_type_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_dashboard_type_32 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_dashboard_type_32", resourceCulture);

        public static System.Drawing.Bitmap uses_user_dashboard_type_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_dashboard_type_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_dashboard_type_user_32 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_dashboard_type_user_32", resourceCulture);

        public static System.Drawing.Bitmap uses_user_dashboard_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_dashboard_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_data_change_tracking_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_data_change_tracking_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_data_change_tracking_32 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_data_change_tracking_32", resourceCulture);

        public static System.Drawing.Bitmap uses_user_data_change_tracking_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_data_change_tracking_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_data_change_tracking_user_32 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_data_change_tracking_user_32", resourceCulture);

        public static System.Drawing.Bitmap uses_user_dataset_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_dataset_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_dataset_table_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_dataset_table_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_dataset_table_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_dataset_table_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_dataset_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_dataset_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_destination_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_destination_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_destination_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_destination_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_dimension_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_dimension_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_dimension_type_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_dimension_type_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_dimension_type_32 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_dimension_type_32", resourceCulture);

        public static System.Drawing.Bitmap uses_user_dimension_type_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_dimension_type_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_dimension_type_user_32 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_dimension_type_user_32", resourceCulture);

        public static System.Drawing.Bitmap uses_user_dimension_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_dimension_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_entity_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_entity_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_entity_type_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_entity_type_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_entity_type_32 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_entity_type_32", resourceCulture);

        public static System.Drawing.Bitmap uses_user_entity_type_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_entity_type_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_entity_type_user_32 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_entity_type_user_32", resourceCulture);

        public static System.Drawing.Bitmap uses_user_entity_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_entity_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_etl_package_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_etl_package_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_etl_package_inactive_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_etl_package_inactive_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_etl_package_inactive_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_etl_package_inactive_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_etl_package_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_etl_package_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_form_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_form_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_form_legacy_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_form_legacy_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_form_legacy_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_form_legacy_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_form_type_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_form_type_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_form_type_32 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_form_type_32", resourceCulture);

        public static System.Drawing.Bitmap uses_user_form_type_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_form_type_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_form_type_user_32 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_form_type_user_32", resourceCulture);

        public static System.Drawing.Bitmap uses_user_form_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_form_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_function_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_function_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_graph_edge_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_graph_edge_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_graph_edge_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_graph_edge_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_graph_node_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_graph_node_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_graph_node_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_graph_node_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_iceberg_table_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_iceberg_table_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_iceberg_table_32 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_iceberg_table_32", resourceCulture);

        public static System.Drawing.Bitmap uses_user_iceberg_table_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_iceberg_table_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_iceberg_table_user_32 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_iceberg_table_user_32", resourceCulture);

        public static System.Drawing.Bitmap uses_user_job_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_job_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_job_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_job_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_linked_source_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_linked_source_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_linked_source_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_linked_source_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_list_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_list_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_list_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_list_user_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_object_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_object_16", resourceCulture);

        public static System.Drawing.Bitmap uses_user_object_user_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("uses_user_object_user_16", resourceCulture);
    }
}

#pragma warning restore 1591
