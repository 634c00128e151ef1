using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Shared.Enums
{
    /// <summary>
    /// Where a custom connector file is kept.
    /// </summary>
    public static class CustomConnectorStorageTypeEnum
    {
        public enum CustomConnectorStorageType
        {
            BuiltInStorage,
            Repository,
            Server,
            User
        }

        /// <summary>
        /// Words of the storage kind, used in "&lt;name&gt; (&lt;kind&gt; Custom Connector)".
        /// </summary>
        public static string GetCustomConnectorTypeName(CustomConnectorStorageType storageType)
        {
            return string.Join(" ", EnumCodes.SplitWords(storageType.ToString()));
        }
    }
}
