using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Model.Enums
{
    /// <summary>
    /// What a custom connector query is used for (import, metadata, profiling, PK/FK tests).
    /// </summary>
    public static class CustomConnectorQueryTypeEnum
    {
        public enum CustomConnectorQueryType
        {
            Import,
            Metadata,
            PkFkProcessor,
            Profiling
        }
    }
}
