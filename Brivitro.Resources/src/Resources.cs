namespace Brivitro.Resources {
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap search_index_new_16 {
            // Every accessor in this class follows the same pattern. The getter keeps no field of
            // its own and does a fresh lookup on each read, so reading the same property twice
            // makes two lookups.
            get {
                // The key literal is independent of the property name and must match the resource
                // entry name exactly, including the "_16" suffix. ResourceManager compares names
                // case-sensitively unless IgnoreCase is set. A key with no entry yields null
                // rather than an exception, so renaming the property or the entry without the
                // other fails without any error. If resourceCulture is null, the lookup uses the
                // current UI culture and falls back through parent cultures to the neutral
                // resources.
                object obj = ResourceManager.GetObject("search_index_new_16", resourceCulture);
                // The explicit cast passes null through unchanged, so a missing entry reaches the
                // caller as a null Bitmap. An entry that exists but holds another type throws
                // InvalidCastException here.
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap search_index_new_32 {
            get {
                // This is a separate entry from the "_16" key. Nothing here scales one size from
                // the other, so each size must exist in the resources.
                object obj = ResourceManager.GetObject("search_index_new_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap search_index_subtype_16 {
            get {
                // The key must match the entry name exactly, or the getter returns null.
                object obj = ResourceManager.GetObject("search_index_subtype_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap search_index_subtype_32 {
            get {
                // This "_32" entry is looked up on its own and is not derived from the "_16"
                // entry.
                object obj = ResourceManager.GetObject("search_index_subtype_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap search_index_subtype_add_16 {
            get {
                // The lookup is by exact key, so a mismatch returns null rather than throwing.
                object obj = ResourceManager.GetObject("search_index_subtype_add_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap search_index_subtype_deleted_16 {
            get {
                // The key string must stay in step with the resource entry name.
                object obj = ResourceManager.GetObject("search_index_subtype_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap search_index_subtype_disabled_16 {
            get {
                // A missing entry for this key reaches callers as null.
                object obj = ResourceManager.GetObject("search_index_subtype_disabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap search_index_subtype_new_16 {
            get {
                // The key must match the resource entry, including case.
                object obj = ResourceManager.GetObject("search_index_subtype_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap search_index_subtype_updated_16 {
            get {
                // The lookup is by literal key, and the property name plays no part in it.
                object obj = ResourceManager.GetObject("search_index_subtype_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap search_index_subtype_user_16 {
            get {
                // A mismatched key returns null here, not an exception.
                object obj = ResourceManager.GetObject("search_index_subtype_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap search_index_subtype_user_32 {
            get {
                // The "_32" variant is a separate entry from "search_index_subtype_user_16".
                object obj = ResourceManager.GetObject("search_index_subtype_user_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap search_index_type_16 {
            get {
                // The key must match the resource entry exactly for the cast to receive a Bitmap.
                object obj = ResourceManager.GetObject("search_index_type_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap search_index_type_32 {
            get {
                // This larger variant is its own entry, and no resizing happens in this getter.
                object obj = ResourceManager.GetObject("search_index_type_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap search_index_type_add_16 {
            get {
                // An unknown key yields null, which the cast passes through.
                object obj = ResourceManager.GetObject("search_index_type_add_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap search_index_type_add_32 {
            get {
                // This "_32" entry is independent of "search_index_type_add_16".
                object obj = ResourceManager.GetObject("search_index_type_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap search_index_type_delete_32 {
            get {
                // "delete" and "deleted" are distinct keys in this family. A one-letter slip
                // between them returns null instead of the intended image.
                object obj = ResourceManager.GetObject("search_index_type_delete_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap search_index_type_deleted_16 {
            get {
                // This is the "deleted" entry, separate from the "delete_32" key above. Keep the
                // two spellings apart.
                object obj = ResourceManager.GetObject("search_index_type_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap search_index_type_deleted_32 {
            get {
                // This is a separate entry from "search_index_type_deleted_16". Both must exist to
                // be found.
                object obj = ResourceManager.GetObject("search_index_type_deleted_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap search_index_type_disabled_16 {
            get {
                // The key must match the entry name, or the result is null.
                object obj = ResourceManager.GetObject("search_index_type_disabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap search_index_type_disabled_32 {
            get {
                // This "_32" variant is looked up independently of the "_16" one.
                object obj = ResourceManager.GetObject("search_index_type_disabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap search_index_type_new_16 {
            get {
                // The literal key decides the lookup, so renaming the property alone changes
                // nothing.
                object obj = ResourceManager.GetObject("search_index_type_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap search_index_type_new_32 {
            get {
                // This is a separate "_32" entry. A missing one returns null.
                object obj = ResourceManager.GetObject("search_index_type_new_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap search_index_type_updated_16 {
            get {
                // The key must match the resource entry exactly.
                object obj = ResourceManager.GetObject("search_index_type_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap search_index_type_user_16 {
            get {
                // A mismatched key surfaces as a null Bitmap to callers.
                object obj = ResourceManager.GetObject("search_index_type_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap search_index_type_user_32 {
            get {
                // This "_32" entry stands apart from "search_index_type_user_16".
                object obj = ResourceManager.GetObject("search_index_type_user_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap search_index_updated_16 {
            get {
                // The lookup is by exact key, and failure gives null.
                object obj = ResourceManager.GetObject("search_index_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap search_index_user_16 {
            get {
                // The key must stay in step with the resource entry name.
                object obj = ResourceManager.GetObject("search_index_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap search_index_user_32 {
            get {
                // This is a separate "_32" entry and is not scaled from the "_16" image.
                object obj = ResourceManager.GetObject("search_index_user_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap search_list_16 {
            get {
                // An unknown key returns null rather than throwing.
                object obj = ResourceManager.GetObject("search_list_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap search_tree_16 {
            get {
                // The key must match the entry exactly, including case.
                object obj = ResourceManager.GetObject("search_tree_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap select_all_16 {
            get {
                // A missing entry reaches callers as null.
                object obj = ResourceManager.GetObject("select_all_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap select_not_profiled_16 {
            get {
                // "select_not_profiled_16" and "select_profiled_16" differ only by a prefix.
                // Copying one key into the other getter still compiles but shows the wrong
                // picture.
                object obj = ResourceManager.GetObject("select_not_profiled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap select_profile_all_16 {
            get {
                // "select_profile_all_16" and "select_profiled_16" are easy to confuse. Each
                // getter must name its own entry.
                object obj = ResourceManager.GetObject("select_profile_all_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap select_profile_none_16 {
            get {
                // The key must keep its exact spelling, or the getter returns null.
                object obj = ResourceManager.GetObject("select_profile_none_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap select_profiled_16 {
            get {
                // The literal key, not the property name, selects the entry.
                object obj = ResourceManager.GetObject("select_profiled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap send_to_back_16 {
            get {
                // A mismatched key returns null here.
                object obj = ResourceManager.GetObject("send_to_back_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap send_to_back_32 {
            get {
                // This is a separate "_32" entry from "send_to_back_16".
                object obj = ResourceManager.GetObject("send_to_back_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sequence_16 {
            get {
                // The key must match the resource entry exactly.
                object obj = ResourceManager.GetObject("sequence_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sequence_32 {
            get {
                // This "_32" variant is its own entry, and no resizing is done here.
                object obj = ResourceManager.GetObject("sequence_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sequence_add_16 {
            get {
                // An unknown key yields null through the cast.
                object obj = ResourceManager.GetObject("sequence_add_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sequence_add_32 {
            get {
                // This is a separate "_32" entry from "sequence_add_16".
                object obj = ResourceManager.GetObject("sequence_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sequence_delete_32 {
            get {
                // "sequence_delete_32" and "sequence_deleted_16" are different entries. Mixing up
                // the spelling yields null, not the other image.
                object obj = ResourceManager.GetObject("sequence_delete_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sequence_deleted_16 {
            get {
                // The key must stay in step with the resource entry name.
                object obj = ResourceManager.GetObject("sequence_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sequence_disabled_16 {
            get {
                // A missing entry surfaces as null.
                object obj = ResourceManager.GetObject("sequence_disabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sequence_new_16 {
            get {
                // The lookup is by exact key, including case.
                object obj = ResourceManager.GetObject("sequence_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sequence_new_32 {
            get {
                // This "_32" entry is independent of "sequence_new_16".
                object obj = ResourceManager.GetObject("sequence_new_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sequence_updated_16 {
            get {
                // A mismatched key returns null rather than throwing.
                object obj = ResourceManager.GetObject("sequence_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sequence_user_16 {
            get {
                // The key must match the entry name exactly.
                object obj = ResourceManager.GetObject("sequence_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sequence_user_32 {
            get {
                // This is a separate "_32" entry from "sequence_user_16".
                object obj = ResourceManager.GetObject("sequence_user_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap server_16 {
            get {
                // The key must match the resource entry, or the getter returns null.
                object obj = ResourceManager.GetObject("server_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap server_32 {
            get {
                // The "_32" variant is looked up on its own.
                object obj = ResourceManager.GetObject("server_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap server_64 {
            get {
                // The "_64" entry is a third, separate key, and nothing here derives it from the
                // smaller sizes.
                object obj = ResourceManager.GetObject("server_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap server_add_16 {
            get {
                // An unknown key yields null.
                object obj = ResourceManager.GetObject("server_add_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap server_add_32 {
            get {
                // This "_32" entry is independent of "server_add_16".
                object obj = ResourceManager.GetObject("server_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap server_add_64 {
            get {
                // The "_64" variant is a separate entry and must exist on its own.
                object obj = ResourceManager.GetObject("server_add_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap server_connect_16 {
            get {
                // The key must match exactly, including case.
                object obj = ResourceManager.GetObject("server_connect_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap server_connect_32 {
            get {
                // This "_32" variant is its own entry.
                object obj = ResourceManager.GetObject("server_connect_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap server_connect_64 {
            get {
                // The "_64" entry is looked up independently of the smaller ones.
                object obj = ResourceManager.GetObject("server_connect_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap server_connect_add_16 {
            get {
                // A mismatched key returns null here.
                object obj = ResourceManager.GetObject("server_connect_add_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap server_connect_add_32 {
            get {
                // This is a separate "_32" entry from "server_connect_add_16".
                object obj = ResourceManager.GetObject("server_connect_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap server_ddl_16 {
            get {
                // The key must stay in step with the resource entry name.
                object obj = ResourceManager.GetObject("server_ddl_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap server_ddl_32 {
            get {
                // The "_32" variant is its own entry, with no scaling in this getter.
                object obj = ResourceManager.GetObject("server_ddl_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap server_ddl_user_16 {
            get {
                // A missing entry reaches callers as null.
                object obj = ResourceManager.GetObject("server_ddl_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap server_documentation_16 {
            get {
                // The key must match the entry exactly.
                object obj = ResourceManager.GetObject("server_documentation_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap server_documentation_32 {
            get {
                // This is a separate "_32" entry from "server_documentation_16".
                object obj = ResourceManager.GetObject("server_documentation_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap server_interface_16 {
            get {
                // An unknown key yields null through the cast.
                object obj = ResourceManager.GetObject("server_interface_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap server_interface_32 {
            get {
                // This "_32" variant is looked up independently.
                object obj = ResourceManager.GetObject("server_interface_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap server_interface_user_16 {
            get {
                // The key must keep its exact spelling.
                object obj = ResourceManager.GetObject("server_interface_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap server_manual_add_16 {
            get {
                // A mismatched key returns null rather than throwing.
                object obj = ResourceManager.GetObject("server_manual_add_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap server_manual_add_32 {
            get {
                // This is a separate "_32" entry from "server_manual_add_16".
                object obj = ResourceManager.GetObject("server_manual_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap server_repository_16 {
            get {
                // The key must match the resource entry exactly.
                object obj = ResourceManager.GetObject("server_repository_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap server_repository_32 {
            get {
                // The "_32" variant is its own entry.
                object obj = ResourceManager.GetObject("server_repository_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap server_repository_64 {
            get {
                // The "_64" entry is separate from the smaller sizes.
                object obj = ResourceManager.GetObject("server_repository_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap server_repository_add_16 {
            get {
                // An unknown key yields null.
                object obj = ResourceManager.GetObject("server_repository_add_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap server_repository_add_32 {
            get {
                // This "_32" entry is independent of "server_repository_add_16".
                object obj = ResourceManager.GetObject("server_repository_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap server_repository_add_64 {
            get {
                // The "_64" variant is a separate key and must exist on its own.
                object obj = ResourceManager.GetObject("server_repository_add_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap server_repository_connect_16 {
            get {
                // The key must match exactly, including case.
                object obj = ResourceManager.GetObject("server_repository_connect_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap server_repository_connect_32 {
            get {
                // This "_32" variant is its own entry.
                object obj = ResourceManager.GetObject("server_repository_connect_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap server_repository_connect_64 {
            get {
                // The "_64" entry is looked up independently.
                object obj = ResourceManager.GetObject("server_repository_connect_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap server_repository_updated_16 {
            get {
                // A mismatched key returns null.
                object obj = ResourceManager.GetObject("server_repository_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap server_repository_updated_32 {
            get {
                // This is a separate "_32" entry from "server_repository_updated_16".
                object obj = ResourceManager.GetObject("server_repository_updated_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap server_repository_updated_64 {
            get {
                // The "_64" variant is its own entry.
                object obj = ResourceManager.GetObject("server_repository_updated_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap server_updated_16 {
            get {
                // The key must stay in step with the resource entry name.
                object obj = ResourceManager.GetObject("server_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap server_updated_32 {
            get {
                // This "_32" variant is looked up on its own.
                object obj = ResourceManager.GetObject("server_updated_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap server_updated_64 {
            get {
                // The "_64" entry is separate, and no scaling happens here.
                object obj = ResourceManager.GetObject("server_updated_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap server_user_16 {
            get {
                // A missing entry surfaces as null.
                object obj = ResourceManager.GetObject("server_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap set_16 {
            get {
                // The key must match the entry exactly.
                object obj = ResourceManager.GetObject("set_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap set_deleted_16 {
            get {
                // An unknown key yields null through the cast.
                object obj = ResourceManager.GetObject("set_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap set_new_16 {
            get {
                // The lookup is by literal key, not by property name.
                object obj = ResourceManager.GetObject("set_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap set_updated_16 {
            get {
                // A mismatched key returns null rather than throwing.
                object obj = ResourceManager.GetObject("set_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap set_user_16 {
            get {
                // The key must keep its exact spelling.
                object obj = ResourceManager.GetObject("set_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap settings_16 {
            get {
                // The key must match the resource entry, including case.
                object obj = ResourceManager.GetObject("settings_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap settings_32 {
            get {
                // This "_32" variant is a separate entry from "settings_16".
                object obj = ResourceManager.GetObject("settings_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap settings_64 {
            get {
                // The "_64" entry is looked up independently of the smaller sizes.
                object obj = ResourceManager.GetObject("settings_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap share_link_16 {
            get {
                // An unknown key returns null.
                object obj = ResourceManager.GetObject("share_link_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap share_link_32 {
            get {
                // This is a separate "_32" entry from "share_link_16".
                object obj = ResourceManager.GetObject("share_link_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sharepoint_16 {
            get {
                // The key must stay in step with the resource entry name.
                object obj = ResourceManager.GetObject("sharepoint_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sharepoint_32 {
            get {
                // This "_32" variant is its own entry.
                object obj = ResourceManager.GetObject("sharepoint_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sharepoint_user_16 {
            get {
                // A missing entry reaches callers as null.
                object obj = ResourceManager.GetObject("sharepoint_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sheet_16 {
            get {
                // The key must match the entry exactly.
                object obj = ResourceManager.GetObject("sheet_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sheet_deleted_16 {
            get {
                // A mismatched key returns null here.
                object obj = ResourceManager.GetObject("sheet_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sheet_new_16 {
            get {
                // The lookup is by exact key, including case.
                object obj = ResourceManager.GetObject("sheet_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sheet_updated_16 {
            get {
                // An unknown key yields null through the cast.
                object obj = ResourceManager.GetObject("sheet_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sheet_user_16 {
            get {
                // The key must keep its exact spelling.
                object obj = ResourceManager.GetObject("sheet_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap show_destination_columns_16 {
            get {
                // The key must match the resource entry exactly.
                object obj = ResourceManager.GetObject("show_destination_columns_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap show_destination_columns_32 {
            get {
                // This is a separate "_32" entry from "show_destination_columns_16".
                object obj = ResourceManager.GetObject("show_destination_columns_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap show_input_columns_16 {
            get {
                // A missing entry surfaces as null.
                object obj = ResourceManager.GetObject("show_input_columns_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap show_input_columns_32 {
            get {
                // This "_32" variant is looked up independently.
                object obj = ResourceManager.GetObject("show_input_columns_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap show_join_16 {
            get {
                // The key must stay in step with the entry name.
                object obj = ResourceManager.GetObject("show_join_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap show_label_16 {
            get {
                // An unknown key returns null rather than throwing.
                object obj = ResourceManager.GetObject("show_label_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap show_link_16 {
            get {
                // The lookup is by literal key.
                object obj = ResourceManager.GetObject("show_link_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap show_password_16 {
            get {
                // A mismatched key yields null.
                object obj = ResourceManager.GetObject("show_password_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap show_types_16 {
            get {
                // The key must match exactly, including case.
                object obj = ResourceManager.GetObject("show_types_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap side_arrows_down_16 {
            get {
                // The direction is part of the key, so each arrow is its own entry.
                object obj = ResourceManager.GetObject("side_arrows_down_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap side_arrows_left_16 {
            get {
                // A mismatched key returns null.
                object obj = ResourceManager.GetObject("side_arrows_left_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap side_arrows_left_32 {
            get {
                // This is a separate "_32" entry from "side_arrows_left_16".
                object obj = ResourceManager.GetObject("side_arrows_left_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap side_arrows_right_16 {
            get {
                // The key must match the resource entry exactly.
                object obj = ResourceManager.GetObject("side_arrows_right_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap side_arrows_right_32 {
            get {
                // This "_32" variant is its own entry.
                object obj = ResourceManager.GetObject("side_arrows_right_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap side_arrows_up_16 {
            get {
                // An unknown key yields null through the cast.
                object obj = ResourceManager.GetObject("side_arrows_up_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap snipe_16 {
            get {
                // The key must keep its exact spelling.
                object obj = ResourceManager.GetObject("snipe_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap snowflake {
            get {
                // Unlike its neighbours, this key has no size suffix. Appending one here without
                // renaming the resource entry makes the getter return null.
                object obj = ResourceManager.GetObject("snowflake", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap snowflake_user_16 {
            get {
                // Unlike "snowflake", this key carries a suffix. The two names are separate
                // entries.
                object obj = ResourceManager.GetObject("snowflake_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sort_asc_16 {
            get {
                // The key must match the entry exactly.
                object obj = ResourceManager.GetObject("sort_asc_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sort_asc_32 {
            get {
                // This is a separate "_32" entry from "sort_asc_16".
                object obj = ResourceManager.GetObject("sort_asc_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sort_num_asc_16 {
            get {
                // A mismatched key returns null.
                object obj = ResourceManager.GetObject("sort_num_asc_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sort_num_asc_32 {
            get {
                // This "_32" variant is looked up independently.
                object obj = ResourceManager.GetObject("sort_num_asc_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sort_num_desc_16 {
            get {
                // The key must stay in step with the resource entry name.
                object obj = ResourceManager.GetObject("sort_num_desc_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sort_num_desc_32 {
            get {
                // This is a separate "_32" entry from "sort_num_desc_16".
                object obj = ResourceManager.GetObject("sort_num_desc_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap source_16 {
            get {
                // An unknown key yields null.
                object obj = ResourceManager.GetObject("source_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap source_32 {
            get {
                // This "_32" variant is its own entry, with no scaling here.
                object obj = ResourceManager.GetObject("source_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap source_add_16 {
            get {
                // The key must match exactly, including case.
                object obj = ResourceManager.GetObject("source_add_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap source_add_32 {
            get {
                // This is a separate "_32" entry from "source_add_16".
                object obj = ResourceManager.GetObject("source_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap source_delete_32 {
            get {
                // "source_delete_32" is distinct from "source_deleted_16". The key must keep its
                // exact spelling.
                object obj = ResourceManager.GetObject("source_delete_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap source_deleted_16 {
            get {
                // A missing entry reaches callers as null.
                object obj = ResourceManager.GetObject("source_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap source_disabled_16 {
            get {
                // The key must keep its exact spelling.
                object obj = ResourceManager.GetObject("source_disabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap source_new_16 {
            get {
                // The lookup is by literal key.
                object obj = ResourceManager.GetObject("source_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap source_new_32 {
            get {
                // This "_32" variant is independent of "source_new_16".
                object obj = ResourceManager.GetObject("source_new_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap source_updated_16 {
            get {
                // A mismatched key returns null rather than throwing.
                object obj = ResourceManager.GetObject("source_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap source_user_16 {
            get {
                // The key must match the resource entry exactly.
                object obj = ResourceManager.GetObject("source_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap source_user_32 {
            get {
                // This is a separate "_32" entry from "source_user_16".
                object obj = ResourceManager.GetObject("source_user_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap spark {
            get {
                // This key has no size suffix. It must stay exactly "spark", or the lookup finds
                // nothing and the getter returns null.
                object obj = ResourceManager.GetObject("spark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap spark_user_16 {
            get {
                // Unlike "spark", this key carries a suffix. The two names are separate entries.
                object obj = ResourceManager.GetObject("spark_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap splash {
            get {
                // This key has no size suffix and is read like every other image. A missing entry
                // therefore surfaces as null at the caller, not as an error at startup.
                object obj = ResourceManager.GetObject("splash", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sql_query_16 {
            get {
                // The key must match the entry exactly.
                object obj = ResourceManager.GetObject("sql_query_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sql_query_32 {
            get {
                // This "_32" variant is a separate entry from "sql_query_16".
                object obj = ResourceManager.GetObject("sql_query_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sql_query_add_16 {
            get {
                // An unknown key yields null.
                object obj = ResourceManager.GetObject("sql_query_add_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sql_query_add_32 {
            get {
                // This is a separate "_32" entry from "sql_query_add_16".
                object obj = ResourceManager.GetObject("sql_query_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sql_query_delete_32 {
            get {
                // The "delete" entry differs from the "deleted" entries nearby. A mismatch returns
                // null.
                object obj = ResourceManager.GetObject("sql_query_delete_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sql_query_deleted_16 {
            get {
                // The key must stay in step with the resource entry name.
                object obj = ResourceManager.GetObject("sql_query_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sql_query_deleted_32 {
            get {
                // This "_32" variant is looked up independently of "sql_query_deleted_16".
                object obj = ResourceManager.GetObject("sql_query_deleted_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sql_query_new_16 {
            get {
                // A mismatched key returns null.
                object obj = ResourceManager.GetObject("sql_query_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sql_query_new_32 {
            get {
                // This is a separate "_32" entry from "sql_query_new_16".
                object obj = ResourceManager.GetObject("sql_query_new_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sql_query_updated_16 {
            get {
                // The key must match exactly, including case.
                object obj = ResourceManager.GetObject("sql_query_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sql_query_user_16 {
            get {
                // A missing entry surfaces as null.
                object obj = ResourceManager.GetObject("sql_query_user_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sql_query_user_32 {
            get {
                // This "_32" variant is its own entry.
                object obj = ResourceManager.GetObject("sql_query_user_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sql_script_16 {
            get {
                // The key must match the resource entry exactly.
                object obj = ResourceManager.GetObject("sql_script_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sql_script_32 {
            get {
                // This is a separate "_32" entry from "sql_script_16".
                object obj = ResourceManager.GetObject("sql_script_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sql_script_add_16 {
            get {
                // An unknown key yields null through the cast.
                object obj = ResourceManager.GetObject("sql_script_add_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sql_script_add_32 {
            get {
                // This "_32" variant is independent of "sql_script_add_16".
                object obj = ResourceManager.GetObject("sql_script_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sql_script_delete_32 {
            get {
                // "sql_script_delete_32" and "sql_script_deleted_16" are separate keys. Only an
                // exact match finds an entry.
                object obj = ResourceManager.GetObject("sql_script_delete_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sql_script_deleted_16 {
            get {
                // The key must keep its exact spelling.
                object obj = ResourceManager.GetObject("sql_script_deleted_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sql_script_disabled_16 {
            get {
                // A mismatched key returns null rather than throwing.
                object obj = ResourceManager.GetObject("sql_script_disabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sql_script_new_16 {
            get {
                // The lookup is by literal key, not by property name.
                object obj = ResourceManager.GetObject("sql_script_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sql_script_new_32 {
            get {
                // This is a separate "_32" entry from "sql_script_new_16".
                object obj = ResourceManager.GetObject("sql_script_new_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sql_script_updated_16 {
            get {
                // The key must match the entry exactly, or callers receive null.
                object obj = ResourceManager.GetObject("sql_script_updated_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
