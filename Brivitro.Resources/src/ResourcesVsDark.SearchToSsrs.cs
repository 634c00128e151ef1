/*
 * Exposes named images as static, read-only Bitmap properties on ResourcesVsDark. Each getter
 * passes a fixed key string, spelled exactly like the property's own name, together with the
 * current resourceCulture value to ResourceManager.GetObject, and returns the result cast to
 * System.Drawing.Bitmap. ResourceManager and resourceCulture are the only state the getters share.
 * None of them stores a result or calls another getter, so they can be read in any order.
 * Properties that share a stem differ only in a trailing number or an extra word segment, and each
 * such name is a separate key.
 */
namespace Brivitro.Resources {
    public partial class ResourcesVsDark {

        /// <summary>
        /// Two reads of this property make two GetObject calls. Whether both reads return the same
        /// Bitmap object depends only on GetObject, so callers should not rely on reference
        /// equality between reads.
        /// </summary>
        public static System.Drawing.Bitmap search_index_type_deleted_16 {
            // Only a get accessor is declared, so assigning to this property does not compile.
            // What a caller receives can only change through what GetObject returns for this key.
            get {
                // resourceCulture is read each time the getter runs rather than captured once. If
                // its value changes between two reads of this property, the second lookup uses the
                // new value.
                object obj = ResourceManager.GetObject("search_index_type_deleted_16", resourceCulture);
                // The explicit cast passes a null from GetObject through as a null Bitmap. Any
                // non-null object that is not a Bitmap makes this getter throw
                // InvalidCastException, so a bad entry fails here on first read rather than at
                // some later use.
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Same stem as the getter above with 32 in place of 16. The number is part of the key
        /// string, so the two are independent entries and neither is derived from, or falls back
        /// to, the other.
        /// </summary>
        public static System.Drawing.Bitmap search_index_type_deleted_32 {
            get {
                // Worked case: reading search_index_type_deleted_32 hands GetObject exactly
                // "search_index_type_deleted_32" plus the current resourceCulture. The getter
                // applies no trimming, case change or suffix rewriting to the key.
                object obj = ResourceManager.GetObject("search_index_type_deleted_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Because it is static, this getter and each of its neighbours is read as
        /// ResourcesVsDark.search_index_type_disabled_16 with no instance. Its only inputs are the
        /// key literal, ResourceManager and resourceCulture.
        /// </summary>
        public static System.Drawing.Bitmap search_index_type_disabled_16 {
            get {
                // obj is declared as object, so the raw result is held unconverted until the cast
                // below, which is the one place the expected type is enforced.
                object obj = ResourceManager.GetObject("search_index_type_disabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap search_index_type_disabled_32 {
            get {
                object obj = ResourceManager.GetObject("search_index_type_disabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// search_index_type_new_16 and search_index_type_new_32 below differ only in the trailing
        /// number. Keeping each literal identical to its property name is what keeps the pair
        /// pointing at matching entries.
        /// </summary>
        public static System.Drawing.Bitmap search_index_type_new_16 {
            get {
                // The call sits inside the get accessor, so nothing is looked up when the class is
                // first touched. The entry for this key is requested only when the property is
                // actually read.
                object obj = ResourceManager.GetObject("search_index_type_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap search_index_type_new_32 {
            get {
                object obj = ResourceManager.GetObject("search_index_type_new_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// This getter asks for search_index_type_updated_16. Renaming only the property would
        /// leave the old key in the literal, and changing only the literal would fetch a different
        /// entry under an unchanged property name.
        /// </summary>
        public static System.Drawing.Bitmap search_index_type_updated_16 {
            get {
                object obj = ResourceManager.GetObject("search_index_type_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// search_index_type_user_16 and search_index_user_16 further down both end in user_16, but
        /// the type segment makes them separate keys. Callers must pick the property they actually
        /// mean.
        /// </summary>
        public static System.Drawing.Bitmap search_index_type_user_16 {
            get {
                object obj = ResourceManager.GetObject("search_index_type_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap search_index_type_user_32 {
            get {
                object obj = ResourceManager.GetObject("search_index_type_user_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// search_index_updated_16 omits the type segment carried by search_index_type_updated_16.
        /// The getters do no mapping between the two names, and each requests only its own literal.
        /// </summary>
        public static System.Drawing.Bitmap search_index_updated_16 {
            get {
                object obj = ResourceManager.GetObject("search_index_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap search_index_user_16 {
            get {
                object obj = ResourceManager.GetObject("search_index_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Worked case: if the entry stored under search_index_user_32 is a Bitmap, this returns it
        /// typed as Bitmap. If GetObject returns null, the caller receives null and must check it
        /// before use.
        /// </summary>
        public static System.Drawing.Bitmap search_index_user_32 {
            get {
                object obj = ResourceManager.GetObject("search_index_user_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// search_list_16 and search_tree_16 below share nothing but the fetch-and-cast body. Which
        /// object comes back is decided solely by the key string each one passes.
        /// </summary>
        public static System.Drawing.Bitmap search_list_16 {
            get {
                object obj = ResourceManager.GetObject("search_list_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap search_tree_16 {
            get {
                object obj = ResourceManager.GetObject("search_tree_16", resourceCulture);
                // A failing lookup is not caught here. Any exception GetObject raises for
                // search_tree_16 passes straight to whoever read the property.
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// select_all_16 is looked up under a different key from select_profile_all_16 below, even
        /// though both names end in all_16.
        /// </summary>
        public static System.Drawing.Bitmap select_all_16 {
            get {
                object obj = ResourceManager.GetObject("select_all_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// select_not_profiled_16 and select_profiled_16 differ by the not_ segment. Each getter
        /// passes only its own spelling to GetObject, so similar names do not affect which entry is
        /// requested.
        /// </summary>
        public static System.Drawing.Bitmap select_not_profiled_16 {
            get {
                object obj = ResourceManager.GetObject("select_not_profiled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap select_profile_all_16 {
            get {
                object obj = ResourceManager.GetObject("select_profile_all_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// select_profile_none_16 sits beside select_profile_all_16 but is a separate key, and
        /// neither getter reads the other.
        /// </summary>
        public static System.Drawing.Bitmap select_profile_none_16 {
            get {
                object obj = ResourceManager.GetObject("select_profile_none_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap select_profiled_16 {
            get {
                object obj = ResourceManager.GetObject("select_profiled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// send_to_back_16 and send_to_back_32 below form a pair by name only. Nothing in the
        /// getters ties their images together, so each entry must be supplied under its own key.
        /// </summary>
        public static System.Drawing.Bitmap send_to_back_16 {
            get {
                object obj = ResourceManager.GetObject("send_to_back_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap send_to_back_32 {
            get {
                object obj = ResourceManager.GetObject("send_to_back_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Start of the sequence_ getters. The plain, add, delete, deleted, disabled, new, updated
        /// and user variants all use the same fetch-and-cast body and differ only in the literal
        /// handed to GetObject.
        /// </summary>
        public static System.Drawing.Bitmap sequence_16 {
            get {
                object obj = ResourceManager.GetObject("sequence_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sequence_32 {
            get {
                object obj = ResourceManager.GetObject("sequence_32", resourceCulture);
                // Reading a property in a loop repeats this call every time, because the getter
                // keeps nothing. A caller that needs the image repeatedly can hold on to the
                // returned Bitmap itself.
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sequence_add_16 {
            get {
                object obj = ResourceManager.GetObject("sequence_add_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sequence_add_32 {
            get {
                object obj = ResourceManager.GetObject("sequence_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The key is sequence_delete_32, without the d found in sequence_deleted_16 below. Pairing
        /// a 32 getter with the deleted_16 key by swapping the number would name a string this
        /// getter never uses.
        /// </summary>
        public static System.Drawing.Bitmap sequence_delete_32 {
            get {
                object obj = ResourceManager.GetObject("sequence_delete_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// sequence_deleted_16 ends in ed, so it and sequence_delete_32 above are two separate
        /// keys, not one stem with two number suffixes.
        /// </summary>
        public static System.Drawing.Bitmap sequence_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("sequence_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sequence_disabled_16 {
            get {
                object obj = ResourceManager.GetObject("sequence_disabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sequence_new_16 {
            get {
                object obj = ResourceManager.GetObject("sequence_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sequence_new_32 {
            get {
                object obj = ResourceManager.GetObject("sequence_new_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sequence_updated_16 {
            get {
                object obj = ResourceManager.GetObject("sequence_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sequence_user_16 {
            get {
                object obj = ResourceManager.GetObject("sequence_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sequence_user_32 {
            get {
                object obj = ResourceManager.GetObject("sequence_user_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// server_16 opens a stem with 16, 32 and 64 getters. server_add, server_connect,
        /// server_repository, server_repository_add, server_repository_connect,
        /// server_repository_updated, server_updated and settings follow the same pattern, and each
        /// number is its own key.
        /// </summary>
        public static System.Drawing.Bitmap server_16 {
            get {
                object obj = ResourceManager.GetObject("server_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap server_32 {
            get {
                object obj = ResourceManager.GetObject("server_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Worked case: server_64 passes "server_64" to GetObject. The 64 is not computed from the
        /// 16 or 32 variants, so another numbered variant needs its own property and its own entry,
        /// not a parameter.
        /// </summary>
        public static System.Drawing.Bitmap server_64 {
            get {
                object obj = ResourceManager.GetObject("server_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap server_add_16 {
            get {
                object obj = ResourceManager.GetObject("server_add_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap server_add_32 {
            get {
                object obj = ResourceManager.GetObject("server_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap server_add_64 {
            get {
                object obj = ResourceManager.GetObject("server_add_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// server_connect_16 and server_connect_add_16 are separate keys. The add segment gives the
        /// second its own entry, and neither getter falls back to the other.
        /// </summary>
        public static System.Drawing.Bitmap server_connect_16 {
            get {
                object obj = ResourceManager.GetObject("server_connect_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap server_connect_32 {
            get {
                object obj = ResourceManager.GetObject("server_connect_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap server_connect_64 {
            get {
                object obj = ResourceManager.GetObject("server_connect_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap server_connect_add_16 {
            get {
                object obj = ResourceManager.GetObject("server_connect_add_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap server_connect_add_32 {
            get {
                object obj = ResourceManager.GetObject("server_connect_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// server_ddl_16 and server_ddl_32 below form a pair. server_ddl_user_16, which follows
        /// them, adds the user segment and is looked up independently.
        /// </summary>
        public static System.Drawing.Bitmap server_ddl_16 {
            get {
                object obj = ResourceManager.GetObject("server_ddl_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap server_ddl_32 {
            get {
                object obj = ResourceManager.GetObject("server_ddl_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap server_ddl_user_16 {
            get {
                object obj = ResourceManager.GetObject("server_ddl_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// server_documentation_16 pairs with server_documentation_32. Like every property in this
        /// class body, it takes no arguments, so the entry it requests is fixed at compile time by
        /// which property the caller names.
        /// </summary>
        public static System.Drawing.Bitmap server_documentation_16 {
            get {
                object obj = ResourceManager.GetObject("server_documentation_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap server_documentation_32 {
            get {
                object obj = ResourceManager.GetObject("server_documentation_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// server_interface_16, server_interface_32 and server_interface_user_16 repeat the base,
        /// 32 and user arrangement of the server_ddl getters above.
        /// </summary>
        public static System.Drawing.Bitmap server_interface_16 {
            get {
                object obj = ResourceManager.GetObject("server_interface_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap server_interface_32 {
            get {
                object obj = ResourceManager.GetObject("server_interface_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap server_interface_user_16 {
            get {
                object obj = ResourceManager.GetObject("server_interface_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// server_manual_add_16 differs from server_add_16 by the manual_ segment. Both end in
        /// add_16 but request different strings.
        /// </summary>
        public static System.Drawing.Bitmap server_manual_add_16 {
            get {
                object obj = ResourceManager.GetObject("server_manual_add_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap server_manual_add_32 {
            get {
                object obj = ResourceManager.GetObject("server_manual_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// server_repository_16 begins four stems: base, add, connect and updated. Each has 16, 32
        /// and 64 getters, giving twelve lookups in all, and every one uses the same body.
        /// </summary>
        public static System.Drawing.Bitmap server_repository_16 {
            get {
                object obj = ResourceManager.GetObject("server_repository_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap server_repository_32 {
            get {
                object obj = ResourceManager.GetObject("server_repository_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap server_repository_64 {
            get {
                object obj = ResourceManager.GetObject("server_repository_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap server_repository_add_16 {
            get {
                object obj = ResourceManager.GetObject("server_repository_add_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap server_repository_add_32 {
            get {
                object obj = ResourceManager.GetObject("server_repository_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap server_repository_add_64 {
            get {
                object obj = ResourceManager.GetObject("server_repository_add_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// server_repository_connect_16 is distinct from server_connect_16 above. The repository
        /// segment makes it a separate key, so the two can resolve to different entries.
        /// </summary>
        public static System.Drawing.Bitmap server_repository_connect_16 {
            get {
                object obj = ResourceManager.GetObject("server_repository_connect_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap server_repository_connect_32 {
            get {
                object obj = ResourceManager.GetObject("server_repository_connect_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap server_repository_connect_64 {
            get {
                object obj = ResourceManager.GetObject("server_repository_connect_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// server_repository_updated_16 likewise differs from server_updated_16 further down by the
        /// repository segment.
        /// </summary>
        public static System.Drawing.Bitmap server_repository_updated_16 {
            get {
                object obj = ResourceManager.GetObject("server_repository_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap server_repository_updated_32 {
            get {
                object obj = ResourceManager.GetObject("server_repository_updated_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap server_repository_updated_64 {
            get {
                object obj = ResourceManager.GetObject("server_repository_updated_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap server_updated_16 {
            get {
                object obj = ResourceManager.GetObject("server_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap server_updated_32 {
            get {
                object obj = ResourceManager.GetObject("server_updated_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap server_updated_64 {
            get {
                object obj = ResourceManager.GetObject("server_updated_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap server_user_16 {
            get {
                object obj = ResourceManager.GetObject("server_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// set_16 opens a group of base, deleted, new, updated and user getters. Each name ends in
        /// 16 and each requests its own key.
        /// </summary>
        public static System.Drawing.Bitmap set_16 {
            get {
                object obj = ResourceManager.GetObject("set_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap set_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("set_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap set_new_16 {
            get {
                object obj = ResourceManager.GetObject("set_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap set_updated_16 {
            get {
                object obj = ResourceManager.GetObject("set_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap set_user_16 {
            get {
                object obj = ResourceManager.GetObject("set_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// settings_16, settings_32 and settings_64 follow the three-number pattern of the server_
        /// stems. settings_64, for example, is requested as exactly "settings_64".
        /// </summary>
        public static System.Drawing.Bitmap settings_16 {
            get {
                object obj = ResourceManager.GetObject("settings_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap settings_32 {
            get {
                object obj = ResourceManager.GetObject("settings_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap settings_64 {
            get {
                object obj = ResourceManager.GetObject("settings_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// share_link_16 and share_link_32 are a two-getter pair whose only link is the stem their
        /// names share.
        /// </summary>
        public static System.Drawing.Bitmap share_link_16 {
            get {
                object obj = ResourceManager.GetObject("share_link_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap share_link_32 {
            get {
                object obj = ResourceManager.GetObject("share_link_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sharepoint_16 {
            get {
                object obj = ResourceManager.GetObject("sharepoint_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sharepoint_32 {
            get {
                object obj = ResourceManager.GetObject("sharepoint_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sharepoint_user_16 {
            get {
                object obj = ResourceManager.GetObject("sharepoint_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// sheet_16 and its deleted, new, updated and user variants mirror the set_ group above,
        /// each with a separate key ending in 16.
        /// </summary>
        public static System.Drawing.Bitmap sheet_16 {
            get {
                object obj = ResourceManager.GetObject("sheet_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sheet_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("sheet_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sheet_new_16 {
            get {
                object obj = ResourceManager.GetObject("sheet_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sheet_updated_16 {
            get {
                object obj = ResourceManager.GetObject("sheet_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sheet_user_16 {
            get {
                object obj = ResourceManager.GetObject("sheet_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// show_destination_columns_16 and show_input_columns_16 each have a 32 companion. The
        /// show_ getters after them (join, label, link, password, types) each have a 16 getter.
        /// </summary>
        public static System.Drawing.Bitmap show_destination_columns_16 {
            get {
                object obj = ResourceManager.GetObject("show_destination_columns_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap show_destination_columns_32 {
            get {
                object obj = ResourceManager.GetObject("show_destination_columns_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap show_input_columns_16 {
            get {
                object obj = ResourceManager.GetObject("show_input_columns_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap show_input_columns_32 {
            get {
                object obj = ResourceManager.GetObject("show_input_columns_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap show_join_16 {
            get {
                object obj = ResourceManager.GetObject("show_join_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap show_label_16 {
            get {
                object obj = ResourceManager.GetObject("show_label_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap show_link_16 {
            get {
                object obj = ResourceManager.GetObject("show_link_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap show_password_16 {
            get {
                object obj = ResourceManager.GetObject("show_password_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap show_types_16 {
            get {
                object obj = ResourceManager.GetObject("show_types_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// side_arrows_down_16 starts the four side_arrows_ directions. Left and right also have 32
        /// getters, down and up have 16 getters, and each of the six is looked up by its full name.
        /// </summary>
        public static System.Drawing.Bitmap side_arrows_down_16 {
            get {
                object obj = ResourceManager.GetObject("side_arrows_down_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap side_arrows_left_16 {
            get {
                object obj = ResourceManager.GetObject("side_arrows_left_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap side_arrows_left_32 {
            get {
                object obj = ResourceManager.GetObject("side_arrows_left_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap side_arrows_right_16 {
            get {
                object obj = ResourceManager.GetObject("side_arrows_right_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap side_arrows_right_32 {
            get {
                object obj = ResourceManager.GetObject("side_arrows_right_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap side_arrows_up_16 {
            get {
                object obj = ResourceManager.GetObject("side_arrows_up_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// snipe_16 stands alone. A null or wrong-typed entry under its key affects only callers of
        /// this property, since no other getter reads it.
        /// </summary>
        public static System.Drawing.Bitmap snipe_16 {
            get {
                object obj = ResourceManager.GetObject("snipe_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// This key is a bare word with no trailing number, so the literal passed is exactly the
        /// property name. The _user_16 getter below is a separate entry.
        /// </summary>
        public static System.Drawing.Bitmap snowflake {
            get {
                object obj = ResourceManager.GetObject("snowflake", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap snowflake_user_16 {
            get {
                object obj = ResourceManager.GetObject("snowflake_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// sort_asc_16 and sort_num_asc_16 differ by the num_ segment, so the plain and num
        /// variants are looked up under different keys at both 16 and 32.
        /// </summary>
        public static System.Drawing.Bitmap sort_asc_16 {
            get {
                object obj = ResourceManager.GetObject("sort_asc_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sort_asc_32 {
            get {
                object obj = ResourceManager.GetObject("sort_asc_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sort_num_asc_16 {
            get {
                object obj = ResourceManager.GetObject("sort_num_asc_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sort_num_asc_32 {
            get {
                object obj = ResourceManager.GetObject("sort_num_asc_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// sort_num_desc_16 and sort_num_desc_32 complete the num pairs. Each getter requests its
        /// own key and shares no state with the asc getters.
        /// </summary>
        public static System.Drawing.Bitmap sort_num_desc_16 {
            get {
                object obj = ResourceManager.GetObject("sort_num_desc_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sort_num_desc_32 {
            get {
                object obj = ResourceManager.GetObject("sort_num_desc_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The source_ getters use the same twelve keys as the sequence_ group with source_ in
        /// place of sequence_. That is base, add, delete, deleted, disabled, new, updated and user,
        /// each with a fetch-and-cast body.
        /// </summary>
        public static System.Drawing.Bitmap source_16 {
            get {
                object obj = ResourceManager.GetObject("source_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap source_32 {
            get {
                object obj = ResourceManager.GetObject("source_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap source_add_16 {
            get {
                object obj = ResourceManager.GetObject("source_add_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap source_add_32 {
            get {
                object obj = ResourceManager.GetObject("source_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Like sequence_delete_32, source_delete_32 lacks the d of the deleted_16 key below it, so
        /// the two are different strings passed to GetObject.
        /// </summary>
        public static System.Drawing.Bitmap source_delete_32 {
            get {
                object obj = ResourceManager.GetObject("source_delete_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap source_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("source_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap source_disabled_16 {
            get {
                object obj = ResourceManager.GetObject("source_disabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap source_new_16 {
            get {
                object obj = ResourceManager.GetObject("source_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap source_new_32 {
            get {
                object obj = ResourceManager.GetObject("source_new_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap source_updated_16 {
            get {
                object obj = ResourceManager.GetObject("source_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap source_user_16 {
            get {
                object obj = ResourceManager.GetObject("source_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap source_user_32 {
            get {
                object obj = ResourceManager.GetObject("source_user_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Another bare key with no number, followed by a _user_16 getter that has its own entry.
        /// </summary>
        public static System.Drawing.Bitmap spark {
            get {
                object obj = ResourceManager.GetObject("spark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap spark_user_16 {
            get {
                object obj = ResourceManager.GetObject("spark_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// splash is also a bare key, requested as exactly "splash". If its entry is null, the
        /// property returns null rather than raising an error here.
        /// </summary>
        public static System.Drawing.Bitmap splash {
            get {
                object obj = ResourceManager.GetObject("splash", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The sql_query_ getters hold the base, add, delete, deleted, new, updated and user
        /// variants. Here deleted has both 16 and 32 getters next to delete_32, so three keys share
        /// the delete stem.
        /// </summary>
        public static System.Drawing.Bitmap sql_query_16 {
            get {
                object obj = ResourceManager.GetObject("sql_query_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sql_query_32 {
            get {
                object obj = ResourceManager.GetObject("sql_query_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sql_query_add_16 {
            get {
                object obj = ResourceManager.GetObject("sql_query_add_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sql_query_add_32 {
            get {
                object obj = ResourceManager.GetObject("sql_query_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// sql_query_delete_32 and sql_query_deleted_32 below both end in 32 and differ only by the
        /// d. Reading the wrong property quietly returns the other entry rather than failing.
        /// </summary>
        public static System.Drawing.Bitmap sql_query_delete_32 {
            get {
                object obj = ResourceManager.GetObject("sql_query_delete_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sql_query_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("sql_query_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Worked case: reading sql_query_deleted_32 passes "sql_query_deleted_32", not
        /// "sql_query_delete_32". If that entry holds a Bitmap it is returned; if it is null, the
        /// caller gets null.
        /// </summary>
        public static System.Drawing.Bitmap sql_query_deleted_32 {
            get {
                object obj = ResourceManager.GetObject("sql_query_deleted_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sql_query_new_16 {
            get {
                object obj = ResourceManager.GetObject("sql_query_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sql_query_new_32 {
            get {
                object obj = ResourceManager.GetObject("sql_query_new_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sql_query_updated_16 {
            get {
                object obj = ResourceManager.GetObject("sql_query_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sql_query_user_16 {
            get {
                object obj = ResourceManager.GetObject("sql_query_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sql_query_user_32 {
            get {
                object obj = ResourceManager.GetObject("sql_query_user_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The sql_script_ getters follow the sequence_ and source_ arrangement, including a
        /// disabled_16 key and the split in spelling between delete_32 and deleted_16.
        /// </summary>
        public static System.Drawing.Bitmap sql_script_16 {
            get {
                object obj = ResourceManager.GetObject("sql_script_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sql_script_32 {
            get {
                object obj = ResourceManager.GetObject("sql_script_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sql_script_add_16 {
            get {
                object obj = ResourceManager.GetObject("sql_script_add_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sql_script_add_32 {
            get {
                object obj = ResourceManager.GetObject("sql_script_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sql_script_delete_32 {
            get {
                object obj = ResourceManager.GetObject("sql_script_delete_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sql_script_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("sql_script_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sql_script_disabled_16 {
            get {
                object obj = ResourceManager.GetObject("sql_script_disabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sql_script_new_16 {
            get {
                object obj = ResourceManager.GetObject("sql_script_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sql_script_new_32 {
            get {
                object obj = ResourceManager.GetObject("sql_script_new_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sql_script_updated_16 {
            get {
                object obj = ResourceManager.GetObject("sql_script_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sql_script_user_16 {
            get {
                object obj = ResourceManager.GetObject("sql_script_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sql_script_user_32 {
            get {
                object obj = ResourceManager.GetObject("sql_script_user_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sqlserver {
            get {
                object obj = ResourceManager.GetObject("sqlserver", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sqlserver_user_16 {
            get {
                object obj = ResourceManager.GetObject("sqlserver_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ssas {
            get {
                object obj = ResourceManager.GetObject("ssas", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The _tabular_ getters form a trio of 16, 32 and user_16. Each one passes its full
        /// underscore-separated name to GetObject.
        /// </summary>
        public static System.Drawing.Bitmap ssas_tabular_16 {
            get {
                object obj = ResourceManager.GetObject("ssas_tabular_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ssas_tabular_32 {
            get {
                object obj = ResourceManager.GetObject("ssas_tabular_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ssas_tabular_user_16 {
            get {
                object obj = ResourceManager.GetObject("ssas_tabular_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ssis {
            get {
                object obj = ResourceManager.GetObject("ssis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ssis_user_16 {
            get {
                object obj = ResourceManager.GetObject("ssis_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ssrs {
            get {
                object obj = ResourceManager.GetObject("ssrs", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The _report_ getters below cover 16 and 32, plus deleted, new, updated and user keys at
        /// 16, and each is a separate lookup.
        /// </summary>
        public static System.Drawing.Bitmap ssrs_report_16 {
            get {
                object obj = ResourceManager.GetObject("ssrs_report_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ssrs_report_32 {
            get {
                object obj = ResourceManager.GetObject("ssrs_report_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ssrs_report_deleted_16 {
            get {
                object obj = ResourceManager.GetObject("ssrs_report_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ssrs_report_new_16 {
            get {
                object obj = ResourceManager.GetObject("ssrs_report_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ssrs_report_updated_16 {
            get {
                object obj = ResourceManager.GetObject("ssrs_report_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Last getter in the class body. Like the rest, it adds no caching or null handling, so
        /// its result is exactly the cast of what GetObject returns.
        /// </summary>
        public static System.Drawing.Bitmap ssrs_report_user_16 {
            get {
                object obj = ResourceManager.GetObject("ssrs_report_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
