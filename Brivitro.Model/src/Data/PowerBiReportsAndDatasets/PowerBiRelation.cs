namespace Brivitro.Model.Data.PowerBiReportsAndDatasets
{
    /// <summary>
    /// A relationship of a Power BI semantic model: the "from" end is the referencing (many) side,
    /// the "to" end the referenced (one) side. The cardinalities are the model's end cardinality
    /// codes (TMSCHEMA_RELATIONSHIPS: 0 none, 1 one, 2 many).
    /// </summary>
    public class PowerBiRelation
    {
        public PowerBiRelation(string fromDatabaseName, string fromTableName, string fromColumnName, int fromCardinality,
            string toDatabaseName, string toTableName, string toColumnName, int toCardinality)
        {
            FromDatabaseName = fromDatabaseName;
            FromTableName = fromTableName;
            FromColumnName = fromColumnName;
            FromCardinality = fromCardinality;
            ToDatabaseName = toDatabaseName;
            ToTableName = toTableName;
            ToColumnName = toColumnName;
            ToCardinality = toCardinality;
        }

        public string FromDatabaseName { get; }
        public string FromTableName { get; }
        public string FromColumnName { get; }
        public int FromCardinality { get; }
        public string ToDatabaseName { get; }
        public string ToTableName { get; }
        public string ToColumnName { get; }
        public int ToCardinality { get; }
    }
}
