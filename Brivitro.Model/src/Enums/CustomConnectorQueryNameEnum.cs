/*
 * Wraps the query name enum in a static class with no other members. Pairs such as Columns and
 * GetColumns are separate values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Model.Enums
{
    /// <summary>
    /// Names of the queries a custom connector file defines.
    /// </summary>
    public static class CustomConnectorQueryNameEnum
    {
        /// <summary>
        /// Values follow position, from Columns at 0 to UniqueConstraints at 13, so the default is
        /// Columns.
        /// </summary>
        public enum CustomConnectorQueryName
        {
            Columns,
            Dependencies,
            GetColumns,
            GetDependencies,
            GetObjects,
            GetParameters,
            GetRelations,
            GetTriggers,
            GetUniqueKeys,
            Objects,
            Parameters,
            Relationships,
            Triggers,
            UniqueConstraints
        }
    }
}
