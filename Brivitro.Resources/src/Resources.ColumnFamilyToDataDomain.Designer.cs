namespace Brivitro.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap column_family_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("column_family_deleted_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap column_family_new_16 {
            get {
                object obj = ResourceManager.GetObject("column_family_new_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap column_family_updated_16 {
            get {
                object obj = ResourceManager.GetObject("column_family_updated_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap column_family_user_16 {
            get {
                object obj = ResourceManager.GetObject("column_family_user_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap column_folder_16 {
            get {
                object obj = ResourceManager.GetObject("column_folder_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap column_folder_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("column_folder_deleted_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap column_folder_new_16 {
            get {
                object obj = ResourceManager.GetObject("column_folder_new_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap column_folder_updated_16 {
            get {
                object obj = ResourceManager.GetObject("column_folder_updated_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap column_folder_user_16 {
            get {
                object obj = ResourceManager.GetObject("column_folder_user_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap column_new_16 {
            get {
                object obj = ResourceManager.GetObject("column_new_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap column_object_16 {
            get {
                object obj = ResourceManager.GetObject("column_object_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap column_object_add_16 {
            get {
                object obj = ResourceManager.GetObject("column_object_add_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap column_object_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("column_object_deleted_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap column_object_new_16 {
            get {
                object obj = ResourceManager.GetObject("column_object_new_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap column_object_updated_16 {
            get {
                object obj = ResourceManager.GetObject("column_object_updated_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap column_object_user_16 {
            get {
                object obj = ResourceManager.GetObject("column_object_user_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap column_updated_16 {
            get {
                object obj = ResourceManager.GetObject("column_updated_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap column_user_16 {
            get {
                object obj = ResourceManager.GetObject("column_user_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap columns_hide_all_16 {
            get {
                object obj = ResourceManager.GetObject("columns_hide_all_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap columns_show_all_16 {
            get {
                object obj = ResourceManager.GetObject("columns_show_all_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap columns_show_key_16 {
            get {
                object obj = ResourceManager.GetObject("columns_show_key_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap community_16 {
            get {
                object obj = ResourceManager.GetObject("community_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap community_32 {
            get {
                object obj = ResourceManager.GetObject("community_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap computed_16 {
            get {
                object obj = ResourceManager.GetObject("computed_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap computed_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("computed_deleted_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap computed_new_16 {
            get {
                object obj = ResourceManager.GetObject("computed_new_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap computed_updated_16 {
            get {
                object obj = ResourceManager.GetObject("computed_updated_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap computed_user_16 {
            get {
                object obj = ResourceManager.GetObject("computed_user_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap connect_16 {
            get {
                object obj = ResourceManager.GetObject("connect_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap connect_edit_16 {
            get {
                object obj = ResourceManager.GetObject("connect_edit_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap connect_new_16 {
            get {
                object obj = ResourceManager.GetObject("connect_new_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap connection_export_16 {
            get {
                object obj = ResourceManager.GetObject("connection_export_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap connection_import_16 {
            get {
                object obj = ResourceManager.GetObject("connection_import_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap copy_16 {
            get {
                object obj = ResourceManager.GetObject("copy_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap copy_16_alt {
            get {
                object obj = ResourceManager.GetObject("copy_16_alt", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap copy_32_alt {
            get {
                object obj = ResourceManager.GetObject("copy_32_alt", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap copy_connection_16 {
            get {
                object obj = ResourceManager.GetObject("copy_connection_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap copy_connection_32 {
            get {
                object obj = ResourceManager.GetObject("copy_connection_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap copy_documentation_16 {
            get {
                object obj = ResourceManager.GetObject("copy_documentation_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap copy_excel_16 {
            get {
                object obj = ResourceManager.GetObject("copy_excel_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap copy_excel_32 {
            get {
                object obj = ResourceManager.GetObject("copy_excel_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap copy_text_16 {
            get {
                object obj = ResourceManager.GetObject("copy_text_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cosmos_db_16 {
            get {
                object obj = ResourceManager.GetObject("cosmos_db_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cosmos_db_32 {
            get {
                object obj = ResourceManager.GetObject("cosmos_db_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cosmos_db_user_16 {
            get {
                object obj = ResourceManager.GetObject("cosmos_db_user_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap create_or_reuse_server_repository_cartoon {
            get {
                object obj = ResourceManager.GetObject("create_or_reuse_server_repository_cartoon", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap csv_16 {
            get {
                object obj = ResourceManager.GetObject("csv_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap csv_add_16 {
            get {
                object obj = ResourceManager.GetObject("csv_add_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap csv_color_16 {
            get {
                object obj = ResourceManager.GetObject("csv_color_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap csv_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("csv_deleted_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap csv_new_16 {
            get {
                object obj = ResourceManager.GetObject("csv_new_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap csv_updated_16 {
            get {
                object obj = ResourceManager.GetObject("csv_updated_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap csv_user_16 {
            get {
                object obj = ResourceManager.GetObject("csv_user_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap csv_user_32 {
            get {
                object obj = ResourceManager.GetObject("csv_user_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cube_16 {
            get {
                object obj = ResourceManager.GetObject("cube_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cube_32 {
            get {
                object obj = ResourceManager.GetObject("cube_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cube_add_16 {
            get {
                object obj = ResourceManager.GetObject("cube_add_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cube_add_32 {
            get {
                object obj = ResourceManager.GetObject("cube_add_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cube_delete_32 {
            get {
                object obj = ResourceManager.GetObject("cube_delete_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cube_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("cube_deleted_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cube_disabled_16 {
            get {
                object obj = ResourceManager.GetObject("cube_disabled_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cube_new_16 {
            get {
                object obj = ResourceManager.GetObject("cube_new_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cube_new_32 {
            get {
                object obj = ResourceManager.GetObject("cube_new_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cube_subtype_16 {
            get {
                object obj = ResourceManager.GetObject("cube_subtype_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cube_subtype_32 {
            get {
                object obj = ResourceManager.GetObject("cube_subtype_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cube_subtype_add_16 {
            get {
                object obj = ResourceManager.GetObject("cube_subtype_add_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cube_subtype_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("cube_subtype_deleted_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cube_subtype_disabled_16 {
            get {
                object obj = ResourceManager.GetObject("cube_subtype_disabled_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cube_subtype_new_16 {
            get {
                object obj = ResourceManager.GetObject("cube_subtype_new_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cube_subtype_updated_16 {
            get {
                object obj = ResourceManager.GetObject("cube_subtype_updated_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cube_subtype_user_16 {
            get {
                object obj = ResourceManager.GetObject("cube_subtype_user_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cube_subtype_user_32 {
            get {
                object obj = ResourceManager.GetObject("cube_subtype_user_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cube_type_16 {
            get {
                object obj = ResourceManager.GetObject("cube_type_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cube_type_32 {
            get {
                object obj = ResourceManager.GetObject("cube_type_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cube_type_add_16 {
            get {
                object obj = ResourceManager.GetObject("cube_type_add_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cube_type_add_32 {
            get {
                object obj = ResourceManager.GetObject("cube_type_add_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cube_type_delete_32 {
            get {
                object obj = ResourceManager.GetObject("cube_type_delete_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cube_type_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("cube_type_deleted_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cube_type_deleted_32 {
            get {
                object obj = ResourceManager.GetObject("cube_type_deleted_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cube_type_disabled_16 {
            get {
                object obj = ResourceManager.GetObject("cube_type_disabled_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cube_type_disabled_32 {
            get {
                object obj = ResourceManager.GetObject("cube_type_disabled_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cube_type_new_16 {
            get {
                object obj = ResourceManager.GetObject("cube_type_new_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cube_type_new_32 {
            get {
                object obj = ResourceManager.GetObject("cube_type_new_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cube_type_updated_16 {
            get {
                object obj = ResourceManager.GetObject("cube_type_updated_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cube_type_user_16 {
            get {
                object obj = ResourceManager.GetObject("cube_type_user_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cube_type_user_32 {
            get {
                object obj = ResourceManager.GetObject("cube_type_user_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cube_updated_16 {
            get {
                object obj = ResourceManager.GetObject("cube_updated_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cube_user_16 {
            get {
                object obj = ResourceManager.GetObject("cube_user_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cube_user_32 {
            get {
                object obj = ResourceManager.GetObject("cube_user_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cubes_16 {
            get {
                object obj = ResourceManager.GetObject("cubes_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cubes_32 {
            get {
                object obj = ResourceManager.GetObject("cubes_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap cubes_user_16 {
            get {
                object obj = ResourceManager.GetObject("cubes_user_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap custom_16 {
            get {
                object obj = ResourceManager.GetObject("custom_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap custom_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("custom_deleted_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap custom_fields_16 {
            get {
                object obj = ResourceManager.GetObject("custom_fields_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap custom_fields_32 {
            get {
                object obj = ResourceManager.GetObject("custom_fields_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap custom_new_16 {
            get {
                object obj = ResourceManager.GetObject("custom_new_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap custom_object_16 {
            get {
                object obj = ResourceManager.GetObject("custom_object_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap custom_object_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("custom_object_deleted_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap custom_object_new_16 {
            get {
                object obj = ResourceManager.GetObject("custom_object_new_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap custom_object_updated_16 {
            get {
                object obj = ResourceManager.GetObject("custom_object_updated_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap custom_object_user_16 {
            get {
                object obj = ResourceManager.GetObject("custom_object_user_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap custom_updated_16 {
            get {
                object obj = ResourceManager.GetObject("custom_updated_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap custom_user_16 {
            get {
                object obj = ResourceManager.GetObject("custom_user_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap dark_theme_thumbnail {
            get {
                object obj = ResourceManager.GetObject("dark_theme_thumbnail", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap dashboard_16 {
            get {
                object obj = ResourceManager.GetObject("dashboard_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap dashboard_32 {
            get {
                object obj = ResourceManager.GetObject("dashboard_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap dashboard_add_16 {
            get {
                object obj = ResourceManager.GetObject("dashboard_add_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap dashboard_add_32 {
            get {
                object obj = ResourceManager.GetObject("dashboard_add_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap dashboard_delete_16 {
            get {
                object obj = ResourceManager.GetObject("dashboard_delete_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap dashboard_delete_32 {
            get {
                object obj = ResourceManager.GetObject("dashboard_delete_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap dashboard_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("dashboard_deleted_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap dashboard_deleted_32 {
            get {
                object obj = ResourceManager.GetObject("dashboard_deleted_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap dashboard_disabled_16 {
            get {
                object obj = ResourceManager.GetObject("dashboard_disabled_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap dashboard_new_16 {
            get {
                object obj = ResourceManager.GetObject("dashboard_new_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap dashboard_new_32 {
            get {
                object obj = ResourceManager.GetObject("dashboard_new_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap dashboard_subtype_16 {
            get {
                object obj = ResourceManager.GetObject("dashboard_subtype_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap dashboard_subtype_32 {
            get {
                object obj = ResourceManager.GetObject("dashboard_subtype_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap dashboard_subtype_add_16 {
            get {
                object obj = ResourceManager.GetObject("dashboard_subtype_add_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap dashboard_subtype_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("dashboard_subtype_deleted_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap dashboard_subtype_disabled_16 {
            get {
                object obj = ResourceManager.GetObject("dashboard_subtype_disabled_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap dashboard_subtype_new_16 {
            get {
                object obj = ResourceManager.GetObject("dashboard_subtype_new_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap dashboard_subtype_updated_16 {
            get {
                object obj = ResourceManager.GetObject("dashboard_subtype_updated_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap dashboard_subtype_user_16 {
            get {
                object obj = ResourceManager.GetObject("dashboard_subtype_user_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap dashboard_subtype_user_32 {
            get {
                object obj = ResourceManager.GetObject("dashboard_subtype_user_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap dashboard_type_16 {
            get {
                object obj = ResourceManager.GetObject("dashboard_type_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap dashboard_type_32 {
            get {
                object obj = ResourceManager.GetObject("dashboard_type_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap dashboard_type_add_16 {
            get {
                object obj = ResourceManager.GetObject("dashboard_type_add_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap dashboard_type_add_32 {
            get {
                object obj = ResourceManager.GetObject("dashboard_type_add_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap dashboard_type_delete_32 {
            get {
                object obj = ResourceManager.GetObject("dashboard_type_delete_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap dashboard_type_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("dashboard_type_deleted_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap dashboard_type_deleted_32 {
            get {
                object obj = ResourceManager.GetObject("dashboard_type_deleted_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap dashboard_type_disabled_16 {
            get {
                object obj = ResourceManager.GetObject("dashboard_type_disabled_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap dashboard_type_disabled_32 {
            get {
                object obj = ResourceManager.GetObject("dashboard_type_disabled_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap dashboard_type_new_16 {
            get {
                object obj = ResourceManager.GetObject("dashboard_type_new_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap dashboard_type_new_32 {
            get {
                object obj = ResourceManager.GetObject("dashboard_type_new_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap dashboard_type_updated_16 {
            get {
                object obj = ResourceManager.GetObject("dashboard_type_updated_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap dashboard_type_user_16 {
            get {
                object obj = ResourceManager.GetObject("dashboard_type_user_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap dashboard_type_user_32 {
            get {
                object obj = ResourceManager.GetObject("dashboard_type_user_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap dashboard_updated_16 {
            get {
                object obj = ResourceManager.GetObject("dashboard_updated_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap dashboard_user_16 {
            get {
                object obj = ResourceManager.GetObject("dashboard_user_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap dashboard_user_32 {
            get {
                object obj = ResourceManager.GetObject("dashboard_user_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap data_change_tracking_16 {
            get {
                object obj = ResourceManager.GetObject("data_change_tracking_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap data_change_tracking_32 {
            get {
                object obj = ResourceManager.GetObject("data_change_tracking_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap data_change_tracking_add_16 {
            get {
                object obj = ResourceManager.GetObject("data_change_tracking_add_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap data_change_tracking_add_32 {
            get {
                object obj = ResourceManager.GetObject("data_change_tracking_add_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap data_change_tracking_delete_32 {
            get {
                object obj = ResourceManager.GetObject("data_change_tracking_delete_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap data_change_tracking_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("data_change_tracking_deleted_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap data_change_tracking_deleted_32 {
            get {
                object obj = ResourceManager.GetObject("data_change_tracking_deleted_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap data_change_tracking_disabled_16 {
            get {
                object obj = ResourceManager.GetObject("data_change_tracking_disabled_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap data_change_tracking_disabled_32 {
            get {
                object obj = ResourceManager.GetObject("data_change_tracking_disabled_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap data_change_tracking_new_16 {
            get {
                object obj = ResourceManager.GetObject("data_change_tracking_new_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap data_change_tracking_new_32 {
            get {
                object obj = ResourceManager.GetObject("data_change_tracking_new_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap data_change_tracking_updated_16 {
            get {
                object obj = ResourceManager.GetObject("data_change_tracking_updated_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap data_change_tracking_user_16 {
            get {
                object obj = ResourceManager.GetObject("data_change_tracking_user_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap data_change_tracking_user_32 {
            get {
                object obj = ResourceManager.GetObject("data_change_tracking_user_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap data_Classification_Upgrade {
            get {
                object obj = ResourceManager.GetObject("data_Classification_Upgrade", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap data_domain_16 {
            get {
                object obj = ResourceManager.GetObject("data_domain_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap data_domain_32 {
            get {
                object obj = ResourceManager.GetObject("data_domain_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap data_domain_add_16 {
            get {
                object obj = ResourceManager.GetObject("data_domain_add_16", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static global::System.Drawing.Bitmap data_domain_add_32 {
            get {
                object obj = ResourceManager.GetObject("data_domain_add_32", resourceCulture);
                return ((global::System.Drawing.Bitmap) (obj));
            }
        }
    }
}
