namespace Brivitro.Resources {
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_app_list_16 {
            // The property keeps no reference of its own, so every read repeats the lookup. A
            // caller that paints the same picture many times can read it once into a local.
            get {
                // The key string must match the resource name exactly, and ResourceManager
                // compares names case-sensitively unless its IgnoreCase is set. A key absent from
                // every culture's resource set yields null, not an exception, so a mismatch shows
                // up only when a caller uses the result.
                object obj = ResourceManager.GetObject("used_by_user_app_list_16", resourceCulture);
                // This is a reference cast, not a conversion. A null result passes through
                // unchanged, while a resource stored as another type, such as an Icon or a byte
                // array, throws InvalidCastException here on first read.
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_app_list_user_16 {
            // Turning the stored data into a Bitmap relies on System.Drawing.Common, whose types
            // .NET 8 supports only on Windows.
            get {
                // When resourceCulture is null, ResourceManager uses the current UI culture. A
                // culture without its own copy of this image falls back through its parent
                // cultures to the neutral resources.
                object obj = ResourceManager.GetObject("used_by_user_app_list_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_cube_16 {
            get {
                // This getter only ever asks for the _16 key. It never scales a _32 image down or
                // falls back to one, so a caller needing both sizes must read two properties.
                object obj = ResourceManager.GetObject("used_by_user_cube_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_cube_type_16 {
            // No setter is declared, so the picture can change only by replacing the embedded
            // resource under the same key.
            get {
                // The "_type" segment makes this a separate resource from used_by_user_cube_16,
                // although the two keys share everything up to that segment.
                object obj = ResourceManager.GetObject("used_by_user_cube_type_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_cube_type_32 {
            get {
                // Only the trailing number differs from the key on the 16 variant. Changing "_32"
                // to "_16" here would silently return the small picture instead.
                object obj = ResourceManager.GetObject("used_by_user_cube_type_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_cube_type_user_16 {
            get {
                // The "_user" segment sits before the size, so the key reads type_user_16.
                // Reversing those two words gives a different key.
                object obj = ResourceManager.GetObject("used_by_user_cube_type_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_cube_type_user_32 {
            get {
                // This key combines the "_type", "_user" and "_32" segments. Each segment must
                // appear in this order for the lookup to find the resource.
                object obj = ResourceManager.GetObject("used_by_user_cube_type_user_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_cube_user_16 {
            get {
                // The "_user" variant of the plain cube key has no "_type" segment. Adding one
                // would point at used_by_user_cube_type_user_16.
                object obj = ResourceManager.GetObject("used_by_user_cube_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_dashboard_16 {
            get {
                // Keys in the dashboard family follow the same segment order as the cube family,
                // so the same rules for renaming apply.
                object obj = ResourceManager.GetObject("used_by_user_dashboard_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_dashboard_type_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_dashboard_type_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_dashboard_type_32 {
            get {
                // Only the trailing number separates this key from used_by_user_dashboard_type_16.
                object obj = ResourceManager.GetObject("used_by_user_dashboard_type_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_dashboard_type_user_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_dashboard_type_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_dashboard_type_user_32 {
            get {
                // Four segments after "dashboard" must all match. Dropping "_type" would read
                // used_by_user_dashboard_user_16 only if the size were also changed to 16.
                object obj = ResourceManager.GetObject("used_by_user_dashboard_type_user_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_dashboard_user_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_dashboard_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_data_change_tracking_16 {
            get {
                // The data_change_tracking keys have no "_type" segment. Their 16 and 32 variants
                // differ only by the final number.
                object obj = ResourceManager.GetObject("used_by_user_data_change_tracking_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_data_change_tracking_32 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_data_change_tracking_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_data_change_tracking_user_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_data_change_tracking_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_data_change_tracking_user_32 {
            get {
                // Both the "_user" segment and the "_32" size are needed. Omitting "_user" reads
                // used_by_user_data_change_tracking_32 instead.
                object obj = ResourceManager.GetObject("used_by_user_data_change_tracking_user_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_dataset_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_dataset_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_dataset_table_16 {
            get {
                // "dataset_table" is matched as part of one string. Neither word is looked up on
                // its own, so this is unrelated to used_by_user_table_16.
                object obj = ResourceManager.GetObject("used_by_user_dataset_table_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_dataset_table_user_16 {
            get {
                // The "_user" segment follows "table", not "dataset". The key
                // used_by_user_dataset_user_16 is a different resource.
                object obj = ResourceManager.GetObject("used_by_user_dataset_table_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_dataset_user_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_dataset_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_destination_16 {
            get {
                // The destination keys come in a plain and a "_user" form only. This getter reads
                // just the plain 16 key.
                object obj = ResourceManager.GetObject("used_by_user_destination_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_destination_user_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_destination_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_dimension_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_dimension_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_dimension_type_16 {
            get {
                // As in the cube family, "_type" marks a separate resource from
                // used_by_user_dimension_16.
                object obj = ResourceManager.GetObject("used_by_user_dimension_type_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_dimension_type_32 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_dimension_type_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_dimension_type_user_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_dimension_type_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_dimension_type_user_32 {
            get {
                // Segment order is item, "_type", "_user", size. The same order holds for every
                // type_user key in this class.
                object obj = ResourceManager.GetObject("used_by_user_dimension_type_user_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_dimension_user_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_dimension_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_entity_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_entity_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_entity_type_16 {
            get {
                // The entity family mirrors the dimension family's six keys, and each of them is
                // looked up independently.
                object obj = ResourceManager.GetObject("used_by_user_entity_type_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_entity_type_32 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_entity_type_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_entity_type_user_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_entity_type_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_entity_type_user_32 {
            get {
                // Only the size distinguishes this key from used_by_user_entity_type_user_16.
                object obj = ResourceManager.GetObject("used_by_user_entity_type_user_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_entity_user_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_entity_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_etl_package_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_etl_package_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_etl_package_inactive_16 {
            get {
                // Inactive is a separate key from used_by_user_etl_package_16. A caller choosing
                // by state must pick the property itself, because the getter does not switch
                // images.
                object obj = ResourceManager.GetObject("used_by_user_etl_package_inactive_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_etl_package_inactive_user_16 {
            get {
                // "inactive" comes before "_user" in this key. Swapping those two segments names a
                // different key.
                object obj = ResourceManager.GetObject("used_by_user_etl_package_inactive_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_etl_package_user_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_etl_package_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_form_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_form_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_form_legacy_16 {
            get {
                // "legacy" is a separate key from used_by_user_form_16. The getter returns one or
                // the other, never a blend or an overlay of the two.
                object obj = ResourceManager.GetObject("used_by_user_form_legacy_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_form_legacy_user_16 {
            get {
                // The "_user" segment follows "legacy" here, matching the order used for
                // "inactive" in the etl_package keys.
                object obj = ResourceManager.GetObject("used_by_user_form_legacy_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_form_type_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_form_type_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_form_type_32 {
            get {
                // The form family has both legacy and type keys. Only the type keys come in a 32
                // size among these getters.
                object obj = ResourceManager.GetObject("used_by_user_form_type_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_form_type_user_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_form_type_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_form_type_user_32 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_form_type_user_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_form_user_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_form_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_function_16 {
            get {
                // The function key here is unrelated to used_by_user_oracle_package_function_16,
                // which is read by its own getter.
                object obj = ResourceManager.GetObject("used_by_user_function_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_graph_edge_16 {
            get {
                // "graph_edge" and "graph_node" differ in one word. Both are single keys, and each
                // getter reads exactly one of them.
                object obj = ResourceManager.GetObject("used_by_user_graph_edge_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_graph_edge_user_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_graph_edge_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_graph_node_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_graph_node_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_graph_node_user_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_graph_node_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_iceberg_table_16 {
            get {
                // iceberg_table has 16 and 32 variants, both with and without "_user", giving four
                // independent keys.
                object obj = ResourceManager.GetObject("used_by_user_iceberg_table_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_iceberg_table_32 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_iceberg_table_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_iceberg_table_user_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_iceberg_table_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_iceberg_table_user_32 {
            get {
                // All four segments after "iceberg" must match. Changing only the number here
                // reads used_by_user_iceberg_table_user_16.
                object obj = ResourceManager.GetObject("used_by_user_iceberg_table_user_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_job_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_job_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_job_user_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_job_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_linked_source_16 {
            get {
                // "linked_source" is one key segment and is unrelated to used_by_user_source_16.
                object obj = ResourceManager.GetObject("used_by_user_linked_source_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_linked_source_user_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_linked_source_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_list_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_list_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_list_user_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_list_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_object_16 {
            get {
                // "object" here is part of the resource name only. The getter still returns a
                // Bitmap, or null when the key is absent.
                object obj = ResourceManager.GetObject("used_by_user_object_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_object_user_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_object_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_oracle_package_function_16 {
            get {
                // The key embeds both "package" and "function". It is unrelated to
                // used_by_user_function_16 and to used_by_user_package_16, each of which is its
                // own resource.
                object obj = ResourceManager.GetObject("used_by_user_oracle_package_function_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_oracle_package_function_user_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_oracle_package_function_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_oracle_package_procedure_16 {
            get {
                // This is the procedure counterpart to the package_function key. It is distinct
                // from used_by_user_procedure_16.
                object obj = ResourceManager.GetObject("used_by_user_oracle_package_procedure_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_oracle_package_procedure_user_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_oracle_package_procedure_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_package_16 {
            get {
                // The package family includes type keys in both sizes. The plain package key is
                // read only in its 16 form here.
                object obj = ResourceManager.GetObject("used_by_user_package_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_package_type_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_package_type_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_package_type_32 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_package_type_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_package_type_user_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_package_type_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_package_type_user_32 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_package_type_user_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_package_user_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_package_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_pipeline_16 {
            get {
                // This getter reads a single plain key with no "_user" or size pairing in its name
                // beyond "_16".
                object obj = ResourceManager.GetObject("used_by_user_pipeline_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_procedure_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_procedure_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_program_16 {
            get {
                // The program family follows the same six-key layout as package: plain, type in
                // two sizes, type_user in two sizes, and user.
                object obj = ResourceManager.GetObject("used_by_user_program_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_program_type_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_program_type_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_program_type_32 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_program_type_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_program_type_user_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_program_type_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_program_type_user_32 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_program_type_user_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_program_user_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_program_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_search_index_16 {
            get {
                // "search_index" is two words in one segment. Splitting or reordering them gives a
                // key that does not match this resource.
                object obj = ResourceManager.GetObject("used_by_user_search_index_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_search_index_type_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_search_index_type_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_search_index_type_32 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_search_index_type_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_search_index_type_user_16 {
            get {
                // The segments must read search_index, type, user, 16 in that order for the lookup
                // to succeed.
                object obj = ResourceManager.GetObject("used_by_user_search_index_type_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_search_index_type_user_32 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_search_index_type_user_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_search_index_user_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_search_index_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_sequence_16 {
            get {
                // sequence has only a plain and a "_user" key among these getters. Both are 16.
                object obj = ResourceManager.GetObject("used_by_user_sequence_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_sequence_user_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_sequence_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_source_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_source_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_source_user_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_source_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_sql_query_16 {
            get {
                // sql_query and sql_script share the "sql_" start but are separate keys. A
                // one-word slip swaps the picture silently.
                object obj = ResourceManager.GetObject("used_by_user_sql_query_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_sql_query_user_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_sql_query_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_sql_script_16 {
            get {
                // This key differs from used_by_user_sql_query_16 only in its last word before the
                // size.
                object obj = ResourceManager.GetObject("used_by_user_sql_script_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_sql_script_user_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_sql_script_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_stage_16 {
            get {
                // stage, stream and structure keys sit next to each other alphabetically but share
                // nothing beyond the prefix.
                object obj = ResourceManager.GetObject("used_by_user_stage_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_stage_user_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_stage_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_stream_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_stream_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_stream_32 {
            get {
                // Unlike most one-word items here, stream has a 32 key without any "_type"
                // segment.
                object obj = ResourceManager.GetObject("used_by_user_stream_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_stream_user_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_stream_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_stream_user_32 {
            get {
                // This key needs both "_user" and "_32". Dropping either reads another stream
                // resource.
                object obj = ResourceManager.GetObject("used_by_user_stream_user_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_structure_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_structure_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_structure_user_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_structure_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_table_16 {
            get {
                // The plain table key is unrelated to used_by_user_dataset_table_16,
                // used_by_user_iceberg_table_16 and used_by_user_temporal_table_16.
                object obj = ResourceManager.GetObject("used_by_user_table_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_table_user_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_table_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_temporal_table_16 {
            get {
                // temporal_table carries 16 and 32 variants without a "_type" segment, like
                // iceberg_table.
                object obj = ResourceManager.GetObject("used_by_user_temporal_table_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_temporal_table_32 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_temporal_table_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_temporal_table_user_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_temporal_table_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_temporal_table_user_32 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_temporal_table_user_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_topic_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_topic_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_topic_user_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_topic_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_trigger_active_16 {
            get {
                // Active and disabled trigger states are separate keys. The getter does not derive
                // one image from the other.
                object obj = ResourceManager.GetObject("used_by_user_trigger_active_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_trigger_disabled_16 {
            get {
                // "disabled" replaces "active" in the key. No plain used_by_user_trigger_16 key is
                // read by these getters.
                object obj = ResourceManager.GetObject("used_by_user_trigger_disabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_type_16 {
            get {
                // This key differs from used_by_user_user_type_16 and from user_type_16 by one
                // segment each. All three are distinct keys, so a typo among them returns a valid
                // but different picture rather than null.
                object obj = ResourceManager.GetObject("used_by_user_type_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_type_user_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_type_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_unresolved_16 {
            get {
                // Like every getter here, an absent key returns null. Callers that show this
                // picture still need a null check.
                object obj = ResourceManager.GetObject("used_by_user_unresolved_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_user_type_16 {
            get {
                // The doubled "user" is part of the key. Collapsing it to used_by_user_type_16
                // reads the resource behind used_by_user_type_16 instead, with no error and no
                // null to warn of the slip.
                object obj = ResourceManager.GetObject("used_by_user_user_type_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_user_type_user_16 {
            get {
                // The key is used_by_user_user_type_user_16. Both doubled "user" words must stay
                // for the lookup to match.
                object obj = ResourceManager.GetObject("used_by_user_user_type_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_view_16 {
            get {
                // This plain view key is distinct from used_by_view_16, which omits the "user"
                // segment.
                object obj = ResourceManager.GetObject("used_by_user_view_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_visualization_16 {
            get {
                // The visualization keys exist in both used_by_user and used_by forms, and each
                // form is looked up separately.
                object obj = ResourceManager.GetObject("used_by_user_visualization_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_user_visualization_user_16 {
            get {
                object obj = ResourceManager.GetObject("used_by_user_visualization_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_view_16 {
            get {
                // No "user" segment follows "used_by" here, so this reads a different resource
                // from used_by_user_view_16. The two are not aliases of each other.
                object obj = ResourceManager.GetObject("used_by_view_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_visualization_16 {
            get {
                // This key lacks the "user" segment found in used_by_user_visualization_16.
                // Editing either literal toward the other swaps the picture silently.
                object obj = ResourceManager.GetObject("used_by_visualization_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap used_by_visualization_user_16 {
            get {
                // The "_user" suffix here belongs to the shorter used_by_visualization family, not
                // to used_by_user_visualization_user_16.
                object obj = ResourceManager.GetObject("used_by_visualization_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap user_brivitro_only {
            get {
                // This key carries no size suffix, unlike most of its neighbours. Its dimensions
                // cannot be read from the name and come only from the stored image.
                object obj = ResourceManager.GetObject("user_brivitro_only", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap user_management_16 {
            get {
                // The management keys have no "used_by" or "uses" prefix and are independent of
                // the dependency-link pictures.
                object obj = ResourceManager.GetObject("user_management_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap user_management_32 {
            get {
                // Only the size separates this key from user_management_16.
                object obj = ResourceManager.GetObject("user_management_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap user_repository {
            get {
                // No size suffix appears in this key either, so layout code cannot pick a slot for
                // it from the name.
                object obj = ResourceManager.GetObject("user_repository", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap user_sqlserver {
            get {
                // Like user_repository, this key has no size suffix. The returned image keeps
                // whatever dimensions were embedded.
                object obj = ResourceManager.GetObject("user_sqlserver", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap user_type_16 {
            get {
                // The key has no used_by prefix. It is a separate resource from
                // used_by_user_type_16 even though the names overlap after that prefix.
                object obj = ResourceManager.GetObject("user_type_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap user_type_32 {
            get {
                // user_type_32 is the larger counterpart of user_type_16. The two are still read
                // as separate resources.
                object obj = ResourceManager.GetObject("user_type_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap user_type_add_16 {
            get {
                // "add" is its own segment. user_type_add_16 and user_type_new_16 are different
                // keys despite the similar idea.
                object obj = ResourceManager.GetObject("user_type_add_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap user_type_add_32 {
            get {
                // Only the trailing number separates this key from user_type_add_16.
                object obj = ResourceManager.GetObject("user_type_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap user_type_delete_32 {
            get {
                // The stem here is "delete", while user_type_deleted_16 uses "deleted". The two
                // keys do not pair up by size, so swapping only the number in either literal names
                // a different key.
                object obj = ResourceManager.GetObject("user_type_delete_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap user_type_deleted_16 {
            get {
                // "deleted" differs from the "delete" stem in user_type_delete_32. Changing "_16"
                // to "_32" in this literal would not reach that resource.
                object obj = ResourceManager.GetObject("user_type_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap user_type_disabled_16 {
            get {
                // "disabled" here is unrelated to used_by_user_trigger_disabled_16. The two names
                // share only that word.
                object obj = ResourceManager.GetObject("user_type_disabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap user_type_new_16 {
            get {
                // "new" differs from "add". Swapping the word in the literal reads
                // user_type_add_16 instead.
                object obj = ResourceManager.GetObject("user_type_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap user_type_new_32 {
            get {
                object obj = ResourceManager.GetObject("user_type_new_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap user_type_updated_16 {
            get {
                // "updated" is read only in a 16 form among these getters.
                object obj = ResourceManager.GetObject("user_type_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap user_type_user_16 {
            get {
                // This key lacks the "used_by_" prefix of used_by_user_type_user_16, so the two
                // are distinct resources.
                object obj = ResourceManager.GetObject("user_type_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap user_type_user_32 {
            get {
                // Only the size separates this key from user_type_user_16.
                object obj = ResourceManager.GetObject("user_type_user_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap uses_api_16 {
            get {
                // The uses_ family starts here. Its keys have no "_user" after the prefix, so
                // "uses_api" is the whole item part of the key.
                object obj = ResourceManager.GetObject("uses_api_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap uses_api_user_16 {
            get {
                object obj = ResourceManager.GetObject("uses_api_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap uses_app_list_16 {
            get {
                // uses_app_list_16 and used_by_user_app_list_16 share the item segment but are
                // distinct keys. Changing the prefix in the literal swaps the picture without any
                // error.
                object obj = ResourceManager.GetObject("uses_app_list_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap uses_app_list_user_16 {
            get {
                // The "_user" suffix follows the item, as in the used_by_user family, but under
                // the uses_ prefix.
                object obj = ResourceManager.GetObject("uses_app_list_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap uses_cube_16 {
            get {
                // This key is independent of used_by_user_cube_16. Each direction of the link
                // reads its own picture.
                object obj = ResourceManager.GetObject("uses_cube_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap uses_cube_type_16 {
            get {
                // Like used_by_user_cube_type_16, the "_type" segment makes this a separate
                // resource from uses_cube_16.
                object obj = ResourceManager.GetObject("uses_cube_type_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
