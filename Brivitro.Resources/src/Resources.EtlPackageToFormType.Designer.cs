namespace Brivitro.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        public static System.Drawing.Bitmap etl_package_inactive_delete_32 {
            get {
                object obj = ResourceManager.GetObject("etl_package_inactive_delete_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap etl_package_inactive_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("etl_package_inactive_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap etl_package_inactive_disabled_16 {
            get {
                object obj = ResourceManager.GetObject("etl_package_inactive_disabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap etl_package_inactive_new_16 {
            get {
                object obj = ResourceManager.GetObject("etl_package_inactive_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap etl_package_inactive_new_32 {
            get {
                object obj = ResourceManager.GetObject("etl_package_inactive_new_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap etl_package_inactive_updated_16 {
            get {
                object obj = ResourceManager.GetObject("etl_package_inactive_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap etl_package_inactive_user_16 {
            get {
                object obj = ResourceManager.GetObject("etl_package_inactive_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap etl_package_inactive_user_32 {
            get {
                object obj = ResourceManager.GetObject("etl_package_inactive_user_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap etl_package_new_16 {
            get {
                object obj = ResourceManager.GetObject("etl_package_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap etl_package_new_32 {
            get {
                object obj = ResourceManager.GetObject("etl_package_new_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap etl_package_subtype_16 {
            get {
                object obj = ResourceManager.GetObject("etl_package_subtype_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap etl_package_subtype_32 {
            get {
                object obj = ResourceManager.GetObject("etl_package_subtype_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap etl_package_subtype_add_16 {
            get {
                object obj = ResourceManager.GetObject("etl_package_subtype_add_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap etl_package_subtype_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("etl_package_subtype_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap etl_package_subtype_disabled_16 {
            get {
                object obj = ResourceManager.GetObject("etl_package_subtype_disabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap etl_package_subtype_new_16 {
            get {
                object obj = ResourceManager.GetObject("etl_package_subtype_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap etl_package_subtype_updated_16 {
            get {
                object obj = ResourceManager.GetObject("etl_package_subtype_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap etl_package_subtype_user_16 {
            get {
                object obj = ResourceManager.GetObject("etl_package_subtype_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap etl_package_subtype_user_32 {
            get {
                object obj = ResourceManager.GetObject("etl_package_subtype_user_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap etl_package_updated_16 {
            get {
                object obj = ResourceManager.GetObject("etl_package_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap etl_package_user_16 {
            get {
                object obj = ResourceManager.GetObject("etl_package_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap etl_package_user_32 {
            get {
                object obj = ResourceManager.GetObject("etl_package_user_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap excel_color_16 {
            get {
                object obj = ResourceManager.GetObject("excel_color_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap excel_table_16 {
            get {
                object obj = ResourceManager.GetObject("excel_table_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap excel_table_32 {
            get {
                object obj = ResourceManager.GetObject("excel_table_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap excel_table_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("excel_table_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap excel_table_new_16 {
            get {
                object obj = ResourceManager.GetObject("excel_table_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap excel_table_updated_16 {
            get {
                object obj = ResourceManager.GetObject("excel_table_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap excel_table_user_16 {
            get {
                object obj = ResourceManager.GetObject("excel_table_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap excel_table_user_32 {
            get {
                object obj = ResourceManager.GetObject("excel_table_user_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap expand_all_16 {
            get {
                object obj = ResourceManager.GetObject("expand_all_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap expand_all_32 {
            get {
                object obj = ResourceManager.GetObject("expand_all_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap explore_classification_16 {
            get {
                object obj = ResourceManager.GetObject("explore_classification_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap explore_classification_32 {
            get {
                object obj = ResourceManager.GetObject("explore_classification_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap export_16 {
            get {
                object obj = ResourceManager.GetObject("export_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap export_32 {
            get {
                object obj = ResourceManager.GetObject("export_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap extended_procedure_16 {
            get {
                object obj = ResourceManager.GetObject("extended_procedure_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap extended_procedure_32 {
            get {
                object obj = ResourceManager.GetObject("extended_procedure_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap extended_procedure_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("extended_procedure_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap extended_procedure_new_16 {
            get {
                object obj = ResourceManager.GetObject("extended_procedure_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap extended_procedure_updated_16 {
            get {
                object obj = ResourceManager.GetObject("extended_procedure_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap extended_procedure_user_16 {
            get {
                object obj = ResourceManager.GetObject("extended_procedure_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap external_object_16 {
            get {
                object obj = ResourceManager.GetObject("external_object_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap external_object_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("external_object_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap external_object_new_16 {
            get {
                object obj = ResourceManager.GetObject("external_object_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap external_object_updated_16 {
            get {
                object obj = ResourceManager.GetObject("external_object_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap external_object_user_16 {
            get {
                object obj = ResourceManager.GetObject("external_object_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap external_table_16 {
            get {
                object obj = ResourceManager.GetObject("external_table_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap external_table_32 {
            get {
                object obj = ResourceManager.GetObject("external_table_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap external_table_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("external_table_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap external_table_new_16 {
            get {
                object obj = ResourceManager.GetObject("external_table_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap external_table_updated_16 {
            get {
                object obj = ResourceManager.GetObject("external_table_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap external_table_user_16 {
            get {
                object obj = ResourceManager.GetObject("external_table_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap field_16 {
            get {
                object obj = ResourceManager.GetObject("field_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap field_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("field_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap field_new_16 {
            get {
                object obj = ResourceManager.GetObject("field_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap field_updated_16 {
            get {
                object obj = ResourceManager.GetObject("field_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap field_user_16 {
            get {
                object obj = ResourceManager.GetObject("field_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap file_16 {
            get {
                object obj = ResourceManager.GetObject("file_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap file_32 {
            get {
                object obj = ResourceManager.GetObject("file_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap file_64 {
            get {
                object obj = ResourceManager.GetObject("file_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap file_add_16 {
            get {
                object obj = ResourceManager.GetObject("file_add_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap file_add_32 {
            get {
                object obj = ResourceManager.GetObject("file_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap file_add_64 {
            get {
                object obj = ResourceManager.GetObject("file_add_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap file_open_16 {
            get {
                object obj = ResourceManager.GetObject("file_open_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap file_open_32 {
            get {
                object obj = ResourceManager.GetObject("file_open_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap file_open_64 {
            get {
                object obj = ResourceManager.GetObject("file_open_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap file_repository_16 {
            get {
                object obj = ResourceManager.GetObject("file_repository_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap file_repository_32 {
            get {
                object obj = ResourceManager.GetObject("file_repository_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap file_repository_64 {
            get {
                object obj = ResourceManager.GetObject("file_repository_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap file_repository_add_16 {
            get {
                object obj = ResourceManager.GetObject("file_repository_add_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap file_repository_add_32 {
            get {
                object obj = ResourceManager.GetObject("file_repository_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap file_repository_add_64 {
            get {
                object obj = ResourceManager.GetObject("file_repository_add_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap file_repository_connect_16 {
            get {
                object obj = ResourceManager.GetObject("file_repository_connect_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap file_repository_connect_32 {
            get {
                object obj = ResourceManager.GetObject("file_repository_connect_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap file_repository_connect_64 {
            get {
                object obj = ResourceManager.GetObject("file_repository_connect_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap file_repository_updated_16 {
            get {
                object obj = ResourceManager.GetObject("file_repository_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap file_repository_updated_32 {
            get {
                object obj = ResourceManager.GetObject("file_repository_updated_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap file_repository_updated_64 {
            get {
                object obj = ResourceManager.GetObject("file_repository_updated_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap file_table_16 {
            get {
                object obj = ResourceManager.GetObject("file_table_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap file_table_32 {
            get {
                object obj = ResourceManager.GetObject("file_table_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap file_table_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("file_table_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap file_table_new_16 {
            get {
                object obj = ResourceManager.GetObject("file_table_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap file_table_updated_16 {
            get {
                object obj = ResourceManager.GetObject("file_table_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap file_table_user_16 {
            get {
                object obj = ResourceManager.GetObject("file_table_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap filter_auto_16 {
            get {
                object obj = ResourceManager.GetObject("filter_auto_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap filter_clear_16 {
            get {
                object obj = ResourceManager.GetObject("filter_clear_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap filter_default_view_16 {
            get {
                object obj = ResourceManager.GetObject("filter_default_view_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap filter_default_view_32 {
            get {
                object obj = ResourceManager.GetObject("filter_default_view_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap finish_16 {
            get {
                object obj = ResourceManager.GetObject("finish_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap fivetran_16 {
            get {
                object obj = ResourceManager.GetObject("fivetran_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap fivetran_16_user {
            get {
                object obj = ResourceManager.GetObject("fivetran_16_user", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap fivetran_32 {
            get {
                object obj = ResourceManager.GetObject("fivetran_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap fivetran_32_user {
            get {
                object obj = ResourceManager.GetObject("fivetran_32_user", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap flat_file_16 {
            get {
                object obj = ResourceManager.GetObject("flat_file_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap flat_file_32 {
            get {
                object obj = ResourceManager.GetObject("flat_file_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap flat_file_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("flat_file_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap flat_file_new_16 {
            get {
                object obj = ResourceManager.GetObject("flat_file_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap flat_file_updated_16 {
            get {
                object obj = ResourceManager.GetObject("flat_file_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap flat_file_user_16 {
            get {
                object obj = ResourceManager.GetObject("flat_file_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap flow_direction_16 {
            get {
                object obj = ResourceManager.GetObject("flow_direction_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap flow_direction_32 {
            get {
                object obj = ResourceManager.GetObject("flow_direction_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap flow_direction_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("flow_direction_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap flow_direction_new_16 {
            get {
                object obj = ResourceManager.GetObject("flow_direction_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap flow_direction_nonempty_16 {
            get {
                object obj = ResourceManager.GetObject("flow_direction_nonempty_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap flow_direction_nonempty_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("flow_direction_nonempty_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap flow_direction_nonempty_user_16 {
            get {
                object obj = ResourceManager.GetObject("flow_direction_nonempty_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap flow_direction_user_16 {
            get {
                object obj = ResourceManager.GetObject("flow_direction_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap folder_16 {
            get {
                object obj = ResourceManager.GetObject("folder_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap folder_disabled_16 {
            get {
                object obj = ResourceManager.GetObject("folder_disabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap folder_open_16 {
            get {
                object obj = ResourceManager.GetObject("folder_open_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap folder_open_32 {
            get {
                object obj = ResourceManager.GetObject("folder_open_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap folder_user_16 {
            get {
                object obj = ResourceManager.GetObject("folder_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap foreign_table_16 {
            get {
                object obj = ResourceManager.GetObject("foreign_table_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap foreign_table_32 {
            get {
                object obj = ResourceManager.GetObject("foreign_table_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap foreign_table_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("foreign_table_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap foreign_table_new_16 {
            get {
                object obj = ResourceManager.GetObject("foreign_table_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap foreign_table_updated_16 {
            get {
                object obj = ResourceManager.GetObject("foreign_table_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap foreign_table_user_16 {
            get {
                object obj = ResourceManager.GetObject("foreign_table_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_16 {
            get {
                object obj = ResourceManager.GetObject("form_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_32 {
            get {
                object obj = ResourceManager.GetObject("form_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_add_16 {
            get {
                object obj = ResourceManager.GetObject("form_add_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_add_32 {
            get {
                object obj = ResourceManager.GetObject("form_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_delete_32 {
            get {
                object obj = ResourceManager.GetObject("form_delete_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("form_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_disabled_16 {
            get {
                object obj = ResourceManager.GetObject("form_disabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_legacy_16 {
            get {
                object obj = ResourceManager.GetObject("form_legacy_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_legacy_32 {
            get {
                object obj = ResourceManager.GetObject("form_legacy_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_legacy_add_16 {
            get {
                object obj = ResourceManager.GetObject("form_legacy_add_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_legacy_add_32 {
            get {
                object obj = ResourceManager.GetObject("form_legacy_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_legacy_delete_32 {
            get {
                object obj = ResourceManager.GetObject("form_legacy_delete_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_legacy_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("form_legacy_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_legacy_disabled_16 {
            get {
                object obj = ResourceManager.GetObject("form_legacy_disabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_legacy_new_16 {
            get {
                object obj = ResourceManager.GetObject("form_legacy_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_legacy_new_32 {
            get {
                object obj = ResourceManager.GetObject("form_legacy_new_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_legacy_updated_16 {
            get {
                object obj = ResourceManager.GetObject("form_legacy_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_legacy_user_16 {
            get {
                object obj = ResourceManager.GetObject("form_legacy_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_legacy_user_32 {
            get {
                object obj = ResourceManager.GetObject("form_legacy_user_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_new_16 {
            get {
                object obj = ResourceManager.GetObject("form_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_new_32 {
            get {
                object obj = ResourceManager.GetObject("form_new_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_subtype_16 {
            get {
                object obj = ResourceManager.GetObject("form_subtype_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_subtype_32 {
            get {
                object obj = ResourceManager.GetObject("form_subtype_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_subtype_add_16 {
            get {
                object obj = ResourceManager.GetObject("form_subtype_add_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_subtype_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("form_subtype_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_subtype_disabled_16 {
            get {
                object obj = ResourceManager.GetObject("form_subtype_disabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_subtype_new_16 {
            get {
                object obj = ResourceManager.GetObject("form_subtype_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_subtype_updated_16 {
            get {
                object obj = ResourceManager.GetObject("form_subtype_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_subtype_user_16 {
            get {
                object obj = ResourceManager.GetObject("form_subtype_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_subtype_user_32 {
            get {
                object obj = ResourceManager.GetObject("form_subtype_user_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_type_16 {
            get {
                object obj = ResourceManager.GetObject("form_type_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_type_32 {
            get {
                object obj = ResourceManager.GetObject("form_type_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_type_add_16 {
            get {
                object obj = ResourceManager.GetObject("form_type_add_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_type_add_32 {
            get {
                object obj = ResourceManager.GetObject("form_type_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_type_delete_32 {
            get {
                object obj = ResourceManager.GetObject("form_type_delete_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_type_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("form_type_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_type_deleted_32 {
            get {
                object obj = ResourceManager.GetObject("form_type_deleted_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_type_disabled_16 {
            get {
                object obj = ResourceManager.GetObject("form_type_disabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_type_disabled_32 {
            get {
                object obj = ResourceManager.GetObject("form_type_disabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_type_new_16 {
            get {
                object obj = ResourceManager.GetObject("form_type_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_type_new_32 {
            get {
                object obj = ResourceManager.GetObject("form_type_new_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_type_updated_16 {
            get {
                object obj = ResourceManager.GetObject("form_type_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap form_type_user_16 {
            get {
                object obj = ResourceManager.GetObject("form_type_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
