// Stand-in for the AWSSDK.QuickSight package: the kind of a data source.
using Amazon.Runtime;

namespace Amazon.QuickSight
{
    public class DataSourceType : ConstantClass
    {
        public static readonly DataSourceType ADOBE_ANALYTICS = new DataSourceType("ADOBE_ANALYTICS");
        public static readonly DataSourceType AMAZON_ELASTICSEARCH = new DataSourceType("AMAZON_ELASTICSEARCH");
        public static readonly DataSourceType AMAZON_OPENSEARCH = new DataSourceType("AMAZON_OPENSEARCH");
        public static readonly DataSourceType ATHENA = new DataSourceType("ATHENA");
        public static readonly DataSourceType AURORA = new DataSourceType("AURORA");
        public static readonly DataSourceType AURORA_POSTGRESQL = new DataSourceType("AURORA_POSTGRESQL");
        public static readonly DataSourceType AWS_IOT_ANALYTICS = new DataSourceType("AWS_IOT_ANALYTICS");
        public static readonly DataSourceType DATABRICKS = new DataSourceType("DATABRICKS");
        public static readonly DataSourceType EXASOL = new DataSourceType("EXASOL");
        public static readonly DataSourceType GITHUB = new DataSourceType("GITHUB");
        public static readonly DataSourceType JIRA = new DataSourceType("JIRA");
        public static readonly DataSourceType MARIADB = new DataSourceType("MARIADB");
        public static readonly DataSourceType MYSQL = new DataSourceType("MYSQL");
        public static readonly DataSourceType ORACLE = new DataSourceType("ORACLE");
        public static readonly DataSourceType POSTGRESQL = new DataSourceType("POSTGRESQL");
        public static readonly DataSourceType PRESTO = new DataSourceType("PRESTO");
        public static readonly DataSourceType REDSHIFT = new DataSourceType("REDSHIFT");
        public static readonly DataSourceType S3 = new DataSourceType("S3");
        public static readonly DataSourceType SALESFORCE = new DataSourceType("SALESFORCE");
        public static readonly DataSourceType SERVICENOW = new DataSourceType("SERVICENOW");
        public static readonly DataSourceType SNOWFLAKE = new DataSourceType("SNOWFLAKE");
        public static readonly DataSourceType SPARK = new DataSourceType("SPARK");
        public static readonly DataSourceType SQLSERVER = new DataSourceType("SQLSERVER");
        public static readonly DataSourceType TERADATA = new DataSourceType("TERADATA");
        public static readonly DataSourceType TIMESTREAM = new DataSourceType("TIMESTREAM");
        public static readonly DataSourceType TWITTER = new DataSourceType("TWITTER");
        public static readonly DataSourceType BIGQUERY = new DataSourceType("BIGQUERY");
        public static readonly DataSourceType STARBURST = new DataSourceType("STARBURST");
        public static readonly DataSourceType TRINO = new DataSourceType("TRINO");

        public DataSourceType(string value) : base(value)
        {
        }

        public static DataSourceType FindValue(string value) => FindValue<DataSourceType>(value);

        public static implicit operator DataSourceType(string value) => FindValue(value);
    }
}
