/*
 * Identifies one database object's cached sample data by schema, database type, object type,
 * database id and name, with value equality and a matching hash so it can serve as a cache key.
 */
using System;
using static Brivitro.Shared.Enums.SharedDatabaseTypeEnum;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.App.UserControls.SampleData
{
    public class SampleDataCacheKey
    {
        private readonly string objectSchema;
        private readonly DatabaseType? databaseType;
        private readonly int? databaseId;
        private readonly string objectName;
        private readonly ObjectType objectType;

        /// <summary>
        /// The tableName argument is stored as objectName; every field except objectType may be
        /// null.
        /// </summary>
        public SampleDataCacheKey(string objectSchema, DatabaseType? databaseType, ObjectType objectType, int? databaseId, string tableName)
        {
            this.objectSchema = objectSchema;
            this.databaseType = databaseType;
            this.objectType = objectType;
            this.databaseId = databaseId;
            this.objectName = tableName;
        }

        public override string ToString()
        {
            // Leaves out databaseId, so keys differing only in database id print alike yet are
            // unequal.
            return $"{databaseType} {objectType} {objectSchema}.{objectName}";
        }

        public override bool Equals(object obj)
        {
            // Any other type becomes null through the as-cast and compares false.
            return Equals(obj as SampleDataCacheKey);
        }

        public bool Equals(SampleDataCacheKey sampleDataCacheKey)
        {
            if (sampleDataCacheKey == null)
            {
                return false;
            }

            // The static object.Equals treats two null fields as equal, so keys with matching null
            // schema or id still match.
            return sampleDataCacheKey != null &&
                    Equals(objectSchema, sampleDataCacheKey.objectSchema) &&
                    Equals(databaseType, sampleDataCacheKey.databaseType) &&
                    Equals(objectType, sampleDataCacheKey.objectType) &&
                    Equals(databaseId, sampleDataCacheKey.databaseId) &&
                    Equals(objectName, sampleDataCacheKey.objectName);
        }

        public override int GetHashCode()
        {
            HashCode hashCode = new();
            hashCode.Add(objectSchema);
            // Hashing the string form stays consistent with Equals, since equal nullable values
            // give equal strings.
            hashCode.Add(databaseType.ToString());
            hashCode.Add(objectType);
            hashCode.Add(databaseId);
            hashCode.Add(objectName);
            return hashCode.ToHashCode();
        }
    }
}
