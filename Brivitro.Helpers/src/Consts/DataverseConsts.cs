/*
 * String keys shared by Dataverse access code: the savedquery and userquery table names and their
 * columns, form columns such as formid, formxml and objecttypecode, marketing-form columns, and
 * HTML input attribute names.
 */
namespace Brivitro.Helpers.Consts
{
    public class DataverseConsts
    {
        /// <summary>
        /// System views (savedquery) and personal views (userquery) live in separate Dataverse
        /// tables, so both names are kept.
        /// </summary>
        public const string SAVED_QUERY = "savedquery";
        public const string USER_QUERY = "userquery";
        public const string NAME = "name";
        public const string ID = "id";
        public const string TYPE = "type";
        /// <summary>
        /// From TYPE through REQUIRED the values match standard HTML input attribute names.
        /// </summary>
        public const string PLACE_HOLDER = "placeholder";
        public const string PATTERN = "pattern";
        public const string TITLE = "title";
        public const string MAX_LENGTH = "maxlength";
        public const string REQUIRED = "required";
        public const string SECTION = "section";
        public const string IS_USER_DEFINED = "isuserdefined";
        public const string FETCH_XML = "fetchxml";
        public const string OFFLINE_SQL_QUERY = "offlinesqlquery";
        public const string DESCRIPTION = "description";
        public const string CREATED_ON = "createdon";
        public const string MODIFIED_ON = "modifiedon";
        public const string FORM_ID = "formid";
        public const string FORM_XML = "formxml";
        public const string OBJECT_TYPE_CODE = "objecttypecode";
        public const string ENTITY = "entity";
        public const string PUBLISHED_ON = "publishedon";
        /// <summary>
        /// The msdynmkt_ prefixed names are marketing form table columns.
        /// </summary>
        public const string MARKETING_FORM_NAME = "msdynmkt_name";
        public const string MARKETING_FORM_ID = "msdynmkt_marketingformid";
        public const string MARKETING_FORM_HTML = "msdynmkt_designerhtml";
        public const string DATA_FIELD_NAME = "datafieldname";
    }
}
