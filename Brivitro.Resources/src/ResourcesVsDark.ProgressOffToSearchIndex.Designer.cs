namespace Brivitro.Resources;
public partial class ResourcesVsDark
{
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap progress_off_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("progress_off_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap progress_off_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("progress_off_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap purview_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("purview_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap purview_user_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("purview_user_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap qliksense_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("qliksense_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap qliksense_user_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("qliksense_user_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap question_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("question_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap redash_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("redash_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap redash_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("redash_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap redash_user_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("redash_user_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap redshift
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("redshift", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap redshift_user_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("redshift_user_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap refresh_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("refresh_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap refresh_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("refresh_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap refresh_green_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("refresh_green_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap refresh_green_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("refresh_green_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap related_tables_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("related_tables_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap related_tables_user_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("related_tables_user_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relation_1x_1x_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relation_1x_1x_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relation_1x_1x_24
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relation_1x_1x_24", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relation_1x_1x_deleted_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relation_1x_1x_deleted_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relation_1x_1x_user_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relation_1x_1x_user_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relation_1x_1x_user_24
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relation_1x_1x_user_24", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relation_1x_mx_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relation_1x_mx_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relation_1x_mx_24
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relation_1x_mx_24", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relation_1x_mx_user_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relation_1x_mx_user_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relation_1x_mx_user_24
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relation_1x_mx_user_24", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relation_add_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relation_add_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relation_add_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relation_add_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relation_delete_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relation_delete_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relation_delete_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relation_delete_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relation_deleted_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relation_deleted_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relation_deleted_24
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relation_deleted_24", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relation_fk_64
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relation_fk_64", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relation_fk_user_64
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relation_fk_user_64", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relation_mx_1x_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relation_mx_1x_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relation_mx_1x_24
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relation_mx_1x_24", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relation_mx_1x_user_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relation_mx_1x_user_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relation_mx_1x_user_24
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relation_mx_1x_user_24", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relation_mx_mx_24
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relation_mx_mx_24", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relation_mx_mx_user_24
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relation_mx_mx_user_24", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relation_new_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relation_new_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relation_pk_64
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relation_pk_64", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relation_updated_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relation_updated_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relation_user_64
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relation_user_64", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relationship_1x_1x_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relationship_1x_1x_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relationship_1x_1x_24
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relationship_1x_1x_24", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relationship_1x_1x_deleted_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relationship_1x_1x_deleted_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relationship_1x_1x_user_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relationship_1x_1x_user_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relationship_1x_1x_user_24
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relationship_1x_1x_user_24", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relationship_1x_mx_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relationship_1x_mx_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relationship_1x_mx_24
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relationship_1x_mx_24", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relationship_1x_mx_user_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relationship_1x_mx_user_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relationship_1x_mx_user_24
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relationship_1x_mx_user_24", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relationship_add_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relationship_add_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relationship_add_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relationship_add_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relationship_delete_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relationship_delete_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relationship_delete_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relationship_delete_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relationship_deleted_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relationship_deleted_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relationship_deleted_24
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relationship_deleted_24", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relationship_fk_64
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relationship_fk_64", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relationship_fk_many_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relationship_fk_many_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relationship_fk_user_64
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relationship_fk_user_64", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relationship_many_many_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relationship_many_many_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relationship_many_many_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relationship_many_many_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relationship_mx_1x_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relationship_mx_1x_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relationship_mx_1x_24
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relationship_mx_1x_24", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relationship_mx_1x_user_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relationship_mx_1x_user_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relationship_mx_1x_user_24
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relationship_mx_1x_user_24", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relationship_mx_mx_24
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relationship_mx_mx_24", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relationship_mx_mx_user_24
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relationship_mx_mx_user_24", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relationship_new_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relationship_new_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relationship_pk_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relationship_pk_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relationship_pk_64
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relationship_pk_64", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relationship_pk_one_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relationship_pk_one_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relationship_updated_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relationship_updated_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap relationship_user_64
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relationship_user_64", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap remove_from_erd_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("remove_from_erd_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap remove_from_erd_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("remove_from_erd_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap report_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("report_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap report_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("report_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap report_add_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("report_add_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap report_add_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("report_add_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap report_catalog_upgrade
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("report_catalog_upgrade", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap report_delete_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("report_delete_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap report_delete_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("report_delete_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap report_deleted_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("report_deleted_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap report_deleted_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("report_deleted_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap report_new_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("report_new_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap report_new_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("report_new_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap report_updated_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("report_updated_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap report_user_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("report_user_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap report_user_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("report_user_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap reporting_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("reporting_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap reporting_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("reporting_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap reporting_updated_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("reporting_updated_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap reporting_updated_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("reporting_updated_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap reporting_updated_add_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("reporting_updated_add_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap reporting_updated_add_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("reporting_updated_add_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap reporting_user_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("reporting_user_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap repository_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("repository_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap repository_add_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("repository_add_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap repository_connect_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("repository_connect_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap repository_creator_side_picture
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("repository_creator_side_picture", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap repository_creator_splash
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("repository_creator_splash", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap requeue_execution_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("requeue_execution_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap requeue_execution_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("requeue_execution_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap requeue_execution_new_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("requeue_execution_new_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap requeue_execution_new_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("requeue_execution_new_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap restore_windows_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("restore_windows_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap restore_windows_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("restore_windows_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap rule_active_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("rule_active_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap rule_active_deleted_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("rule_active_deleted_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap rule_active_new_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("rule_active_new_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap rule_active_updated_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("rule_active_updated_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap rule_active_user_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("rule_active_user_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap rule_disabled_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("rule_disabled_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap rule_disabled_deleted_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("rule_disabled_deleted_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap rule_disabled_new_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("rule_disabled_new_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap rule_disabled_updated_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("rule_disabled_updated_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap rule_disabled_user_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("rule_disabled_user_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap salesforce_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("salesforce_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap salesforce_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("salesforce_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap salesforce_user_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("salesforce_user_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap sample_data_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("sample_data_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap sample_data_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("sample_data_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap sap
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("sap", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap sap_user_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("sap_user_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap save_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("save_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap save_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("save_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap scheduler_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("scheduler_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap scheduler_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("scheduler_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap scheduler_server_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("scheduler_server_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap scheduler_server_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("scheduler_server_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap schema_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("schema_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap schema_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("schema_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap schema_change_tracking
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("schema_change_tracking", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap search_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("search_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap search_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("search_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap search_index_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("search_index_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap search_index_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("search_index_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap search_index_add_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("search_index_add_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap search_index_add_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("search_index_add_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap search_index_delete_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("search_index_delete_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap search_index_deleted_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("search_index_deleted_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap search_index_disabled_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("search_index_disabled_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap search_index_new_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("search_index_new_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap search_index_new_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("search_index_new_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap search_index_subtype_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("search_index_subtype_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap search_index_subtype_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("search_index_subtype_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap search_index_subtype_add_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("search_index_subtype_add_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap search_index_subtype_deleted_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("search_index_subtype_deleted_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap search_index_subtype_disabled_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("search_index_subtype_disabled_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap search_index_subtype_new_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("search_index_subtype_new_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap search_index_subtype_updated_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("search_index_subtype_updated_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap search_index_subtype_user_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("search_index_subtype_user_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap search_index_subtype_user_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("search_index_subtype_user_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap search_index_type_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("search_index_type_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap search_index_type_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("search_index_type_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap search_index_type_add_16
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("search_index_type_add_16", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap search_index_type_add_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("search_index_type_add_32", resourceCulture)));
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap search_index_type_delete_32
    {
        get
        {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("search_index_type_delete_32", resourceCulture)));
        }
    }
}
