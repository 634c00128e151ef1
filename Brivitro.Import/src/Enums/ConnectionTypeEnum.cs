namespace Brivitro.Import.Enums
{
    /// <summary>
    /// How an Oracle source is reached: directly by host and port, or through a wallet (an Oracle
    /// Cloud wallet, or wallet files on disk).
    /// </summary>
    public static class ConnectionTypeEnum
    {
        public enum ConnectionType { Direct, CloudWallet, WalletFiles };

        /// <summary>
        /// Null, empty or unknown text gives Direct.
        /// </summary>
        public static ConnectionType StringToType(string connectionTypeString)
        {
            switch (connectionTypeString)
            {
                case "CLOUD_WALLET":
                    return ConnectionType.CloudWallet;
                case "WALLET_FILES":
                    return ConnectionType.WalletFiles;
                default:
                    return ConnectionType.Direct;
            }
        }

        /// <summary>
        /// Inverse of StringToType; null gives null.
        /// </summary>
        public static string TypeToString(ConnectionType? connectionType)
        {
            switch (connectionType)
            {
                case ConnectionType.Direct:
                    return "DIRECT";
                case ConnectionType.CloudWallet:
                    return "CLOUD_WALLET";
                case ConnectionType.WalletFiles:
                    return "WALLET_FILES";
                default:
                    return null;
            }
        }
    }
}
