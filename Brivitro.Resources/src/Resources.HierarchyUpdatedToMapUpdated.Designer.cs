namespace Brivitro.Resources {
    public partial class Resources {
        
        public static System.Drawing.Bitmap hierarchy_updated_16 {
            get {
                object obj = ResourceManager.GetObject("hierarchy_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap hierarchy_user_16 {
            get {
                object obj = ResourceManager.GetObject("hierarchy_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap hints_16 {
            get {
                object obj = ResourceManager.GetObject("hints_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap hints_32 {
            get {
                object obj = ResourceManager.GetObject("hints_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap hints_off_16 {
            get {
                object obj = ResourceManager.GetObject("hints_off_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap hints_off_32 {
            get {
                object obj = ResourceManager.GetObject("hints_off_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap history_navigation_16 {
            get {
                object obj = ResourceManager.GetObject("history_navigation_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap history_navigation_32 {
            get {
                object obj = ResourceManager.GetObject("history_navigation_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap history_table_16 {
            get {
                object obj = ResourceManager.GetObject("history_table_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap history_table_32 {
            get {
                object obj = ResourceManager.GetObject("history_table_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap history_table_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("history_table_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap history_table_new_16 {
            get {
                object obj = ResourceManager.GetObject("history_table_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap history_table_updated_16 {
            get {
                object obj = ResourceManager.GetObject("history_table_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap history_table_user_16 {
            get {
                object obj = ResourceManager.GetObject("history_table_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap hive_16 {
            get {
                object obj = ResourceManager.GetObject("hive_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap hive_user_16 {
            get {
                object obj = ResourceManager.GetObject("hive_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap home_16 {
            get {
                object obj = ResourceManager.GetObject("home_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap home_32 {
            get {
                object obj = ResourceManager.GetObject("home_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ibm_db2_big_sql {
            get {
                object obj = ResourceManager.GetObject("ibm_db2_big_sql", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ibm_db2_big_user_16 {
            get {
                object obj = ResourceManager.GetObject("ibm_db2_big_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap iceberg_table_16 {
            get {
                object obj = ResourceManager.GetObject("iceberg_table_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap iceberg_table_32 {
            get {
                object obj = ResourceManager.GetObject("iceberg_table_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap iceberg_table_add_32 {
            get {
                object obj = ResourceManager.GetObject("iceberg_table_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap iceberg_table_delete_32 {
            get {
                object obj = ResourceManager.GetObject("iceberg_table_delete_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap iceberg_table_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("iceberg_table_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap iceberg_table_deleted_32 {
            get {
                object obj = ResourceManager.GetObject("iceberg_table_deleted_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap iceberg_table_disabled_16 {
            get {
                object obj = ResourceManager.GetObject("iceberg_table_disabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap iceberg_table_disabled_32 {
            get {
                object obj = ResourceManager.GetObject("iceberg_table_disabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap iceberg_table_new_16 {
            get {
                object obj = ResourceManager.GetObject("iceberg_table_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap iceberg_table_new_32 {
            get {
                object obj = ResourceManager.GetObject("iceberg_table_new_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap iceberg_table_updated_16 {
            get {
                object obj = ResourceManager.GetObject("iceberg_table_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap iceberg_table_user_16 {
            get {
                object obj = ResourceManager.GetObject("iceberg_table_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap iceberg_table_user_32 {
            get {
                object obj = ResourceManager.GetObject("iceberg_table_user_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap icon {
            get {
                object obj = ResourceManager.GetObject("icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap icon_16 {
            get {
                object obj = ResourceManager.GetObject("icon_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap icon_32 {
            get {
                object obj = ResourceManager.GetObject("icon_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap id_16 {
            get {
                object obj = ResourceManager.GetObject("id_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap id_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("id_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap id_new_16 {
            get {
                object obj = ResourceManager.GetObject("id_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap id_updated_16 {
            get {
                object obj = ResourceManager.GetObject("id_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap id_user_16 {
            get {
                object obj = ResourceManager.GetObject("id_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap image_button_hover_background {
            get {
                object obj = ResourceManager.GetObject("image_button_hover_background", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap impala {
            get {
                object obj = ResourceManager.GetObject("impala", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap impala_user_16 {
            get {
                object obj = ResourceManager.GetObject("impala_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap import_changes_16 {
            get {
                object obj = ResourceManager.GetObject("import_changes_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap import_changes_32 {
            get {
                object obj = ResourceManager.GetObject("import_changes_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap import_descriptions_16 {
            get {
                object obj = ResourceManager.GetObject("import_descriptions_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap import_from_file_16 {
            get {
                object obj = ResourceManager.GetObject("import_from_file_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap import_from_file_32 {
            get {
                object obj = ResourceManager.GetObject("import_from_file_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap import_objects_16 {
            get {
                object obj = ResourceManager.GetObject("import_objects_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap import_objects_32 {
            get {
                object obj = ResourceManager.GetObject("import_objects_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap indexed_view_16 {
            get {
                object obj = ResourceManager.GetObject("indexed_view_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap indexed_view_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("indexed_view_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap indexed_view_new_16 {
            get {
                object obj = ResourceManager.GetObject("indexed_view_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap indexed_view_updated_16 {
            get {
                object obj = ResourceManager.GetObject("indexed_view_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap indexed_view_user_16 {
            get {
                object obj = ResourceManager.GetObject("indexed_view_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap interface_tables_16 {
            get {
                object obj = ResourceManager.GetObject("interface_tables_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap job_16 {
            get {
                object obj = ResourceManager.GetObject("job_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap job_32 {
            get {
                object obj = ResourceManager.GetObject("job_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap job_add_16 {
            get {
                object obj = ResourceManager.GetObject("job_add_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap job_add_32 {
            get {
                object obj = ResourceManager.GetObject("job_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap job_delete_32 {
            get {
                object obj = ResourceManager.GetObject("job_delete_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap job_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("job_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap job_disabled_16 {
            get {
                object obj = ResourceManager.GetObject("job_disabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap job_new_16 {
            get {
                object obj = ResourceManager.GetObject("job_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap job_new_32 {
            get {
                object obj = ResourceManager.GetObject("job_new_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap job_step_16 {
            get {
                object obj = ResourceManager.GetObject("job_step_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap job_step_32 {
            get {
                object obj = ResourceManager.GetObject("job_step_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap job_step_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("job_step_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap job_step_new_16 {
            get {
                object obj = ResourceManager.GetObject("job_step_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap job_step_updated_16 {
            get {
                object obj = ResourceManager.GetObject("job_step_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap job_step_user_16 {
            get {
                object obj = ResourceManager.GetObject("job_step_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap job_updated_16 {
            get {
                object obj = ResourceManager.GetObject("job_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap job_user_16 {
            get {
                object obj = ResourceManager.GetObject("job_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap job_user_32 {
            get {
                object obj = ResourceManager.GetObject("job_user_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap json_16 {
            get {
                object obj = ResourceManager.GetObject("json_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap json_add_16 {
            get {
                object obj = ResourceManager.GetObject("json_add_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap json_color_16 {
            get {
                object obj = ResourceManager.GetObject("json_color_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap json_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("json_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap json_new_16 {
            get {
                object obj = ResourceManager.GetObject("json_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap json_updated_16 {
            get {
                object obj = ResourceManager.GetObject("json_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap json_user_16 {
            get {
                object obj = ResourceManager.GetObject("json_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap json_user_32 {
            get {
                object obj = ResourceManager.GetObject("json_user_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap key_add_16 {
            get {
                object obj = ResourceManager.GetObject("key_add_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap key_add_32 {
            get {
                object obj = ResourceManager.GetObject("key_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap key_delete_16 {
            get {
                object obj = ResourceManager.GetObject("key_delete_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap key_delete_32 {
            get {
                object obj = ResourceManager.GetObject("key_delete_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap keyword_refresh_16 {
            get {
                object obj = ResourceManager.GetObject("keyword_refresh_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap keyword_refresh_32 {
            get {
                object obj = ResourceManager.GetObject("keyword_refresh_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap kpi_16 {
            get {
                object obj = ResourceManager.GetObject("kpi_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap kpi_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("kpi_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap kpi_new_16 {
            get {
                object obj = ResourceManager.GetObject("kpi_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap kpi_updated_16 {
            get {
                object obj = ResourceManager.GetObject("kpi_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap kpi_user_16 {
            get {
                object obj = ResourceManager.GetObject("kpi_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Legacy {
            get {
                object obj = ResourceManager.GetObject("Legacy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap light_theme_thumbnail {
            get {
                object obj = ResourceManager.GetObject("light_theme_thumbnail", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap link_orthogonal {
            get {
                object obj = ResourceManager.GetObject("link_orthogonal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap link_straight {
            get {
                object obj = ResourceManager.GetObject("link_straight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap linked_source_16 {
            get {
                object obj = ResourceManager.GetObject("linked_source_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap linked_source_32 {
            get {
                object obj = ResourceManager.GetObject("linked_source_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap linked_source_add_16 {
            get {
                object obj = ResourceManager.GetObject("linked_source_add_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap linked_source_add_32 {
            get {
                object obj = ResourceManager.GetObject("linked_source_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap linked_source_default_db_16 {
            get {
                object obj = ResourceManager.GetObject("linked_source_default_db_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap linked_source_default_db_user_16 {
            get {
                object obj = ResourceManager.GetObject("linked_source_default_db_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap linked_source_delete_32 {
            get {
                object obj = ResourceManager.GetObject("linked_source_delete_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap linked_source_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("linked_source_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap linked_source_disabled_16 {
            get {
                object obj = ResourceManager.GetObject("linked_source_disabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap linked_source_new_16 {
            get {
                object obj = ResourceManager.GetObject("linked_source_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap linked_source_new_32 {
            get {
                object obj = ResourceManager.GetObject("linked_source_new_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap linked_source_updated_16 {
            get {
                object obj = ResourceManager.GetObject("linked_source_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap linked_source_user_16 {
            get {
                object obj = ResourceManager.GetObject("linked_source_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap linked_source_user_32 {
            get {
                object obj = ResourceManager.GetObject("linked_source_user_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap list_16 {
            get {
                object obj = ResourceManager.GetObject("list_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap list_32 {
            get {
                object obj = ResourceManager.GetObject("list_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap list_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("list_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap list_disabled_16 {
            get {
                object obj = ResourceManager.GetObject("list_disabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap list_new_16 {
            get {
                object obj = ResourceManager.GetObject("list_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap list_updated_16 {
            get {
                object obj = ResourceManager.GetObject("list_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap list_user_16 {
            get {
                object obj = ResourceManager.GetObject("list_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap loader_frame_1 {
            get {
                object obj = ResourceManager.GetObject("loader_frame_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap loader_frame_2 {
            get {
                object obj = ResourceManager.GetObject("loader_frame_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap loader_frame_3 {
            get {
                object obj = ResourceManager.GetObject("loader_frame_3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap loader_frame_4 {
            get {
                object obj = ResourceManager.GetObject("loader_frame_4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap loader_frame_5 {
            get {
                object obj = ResourceManager.GetObject("loader_frame_5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap loader_frame_6 {
            get {
                object obj = ResourceManager.GetObject("loader_frame_6", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap loader_frame_7 {
            get {
                object obj = ResourceManager.GetObject("loader_frame_7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap loader_frame_8 {
            get {
                object obj = ResourceManager.GetObject("loader_frame_8", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap local_file_16 {
            get {
                object obj = ResourceManager.GetObject("local_file_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap local_file_user_16 {
            get {
                object obj = ResourceManager.GetObject("local_file_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap login {
            get {
                object obj = ResourceManager.GetObject("login", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap login_wide {
            get {
                object obj = ResourceManager.GetObject("login_wide", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap login_wide_alt {
            get {
                object obj = ResourceManager.GetObject("login_wide_alt", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap loginform_getting_started {
            get {
                object obj = ResourceManager.GetObject("loginform_getting_started", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap loginform_logo {
            get {
                object obj = ResourceManager.GetObject("loginform_logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap loginform_welcome {
            get {
                object obj = ResourceManager.GetObject("loginform_welcome", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap logoLS {
            get {
                object obj = ResourceManager.GetObject("logoLS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap lookup_16 {
            get {
                object obj = ResourceManager.GetObject("lookup_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap lookup_32 {
            get {
                object obj = ResourceManager.GetObject("lookup_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap lookup_add_16 {
            get {
                object obj = ResourceManager.GetObject("lookup_add_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap lookup_add_32 {
            get {
                object obj = ResourceManager.GetObject("lookup_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap lookup_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("lookup_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap lookup_deleted_32 {
            get {
                object obj = ResourceManager.GetObject("lookup_deleted_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap lookup_design_16 {
            get {
                object obj = ResourceManager.GetObject("lookup_design_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap lookup_design_32 {
            get {
                object obj = ResourceManager.GetObject("lookup_design_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap lookup_new_16 {
            get {
                object obj = ResourceManager.GetObject("lookup_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap lookup_new_32 {
            get {
                object obj = ResourceManager.GetObject("lookup_new_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap lookup_preview_16 {
            get {
                object obj = ResourceManager.GetObject("lookup_preview_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap lookup_preview_32 {
            get {
                object obj = ResourceManager.GetObject("lookup_preview_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap lookup_synchronize_16 {
            get {
                object obj = ResourceManager.GetObject("lookup_synchronize_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap lookup_synchronize_32 {
            get {
                object obj = ResourceManager.GetObject("lookup_synchronize_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap lookup_updated_16 {
            get {
                object obj = ResourceManager.GetObject("lookup_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap lookup_user_16 {
            get {
                object obj = ResourceManager.GetObject("lookup_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap lookup_user_32 {
            get {
                object obj = ResourceManager.GetObject("lookup_user_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap lookup_value_16 {
            get {
                object obj = ResourceManager.GetObject("lookup_value_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap lookup_value_32 {
            get {
                object obj = ResourceManager.GetObject("lookup_value_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap lookup_value_rejected_16 {
            get {
                object obj = ResourceManager.GetObject("lookup_value_rejected_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap lookup_value_review_16 {
            get {
                object obj = ResourceManager.GetObject("lookup_value_review_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap manage_fields_16 {
            get {
                object obj = ResourceManager.GetObject("manage_fields_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap manage_fields_32 {
            get {
                object obj = ResourceManager.GetObject("manage_fields_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap manual_16 {
            get {
                object obj = ResourceManager.GetObject("manual_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap manual_doc_16 {
            get {
                object obj = ResourceManager.GetObject("manual_doc_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap manual_doc_32 {
            get {
                object obj = ResourceManager.GetObject("manual_doc_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap manual_doc_add_32 {
            get {
                object obj = ResourceManager.GetObject("manual_doc_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap map_16 {
            get {
                object obj = ResourceManager.GetObject("map_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap map_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("map_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap map_new_16 {
            get {
                object obj = ResourceManager.GetObject("map_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap map_updated_16 {
            get {
                object obj = ResourceManager.GetObject("map_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
