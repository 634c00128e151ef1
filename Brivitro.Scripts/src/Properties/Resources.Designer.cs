namespace Brivitro.Scripts.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // The repository create scripts (1_create_repository.sql, 2_create_repository_sample_docs.sql,
    // 3_create_repository_post_operations.sql) are linked as string resources of
    // Brivitro.Scripts.Properties.Resources.resx.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Brivitro.Scripts.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   The script that creates the repository schema.
        /// </summary>
        internal static string _1_create_repository {
            get {
                return ResourceManager.GetString("1_create_repository", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The script that adds the sample documentations.
        /// </summary>
        internal static string _2_create_repository_sample_docs {
            get {
                return ResourceManager.GetString("2_create_repository_sample_docs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The script that runs after the repository and sample docs are created.
        /// </summary>
        internal static string _3_create_repository_post_operations {
            get {
                return ResourceManager.GetString("3_create_repository_post_operations", resourceCulture);
            }
        }
    }
}
