using System;
using System.IO;
using System.IO.Compression;

namespace Brivitro.Import.Helpers.Oracle
{
    public static class OracleWalletHelper
    {
        /// <summary>
        /// Folder the cloud wallet is unpacked into; the connection reads its tnsnames.ora and
        /// wallet files from here (TnsAdmin and WalletLocation).
        /// </summary>
        public static string UnpackedWalletPath { get; } = Path.Combine(Path.GetTempPath(), "Brivitro", "OracleWallet");

        /// <summary>
        /// Replaces the unpacked folder with the contents of the given wallet zip file.
        /// </summary>
        public static void UnpackWalletFile(string walletFilePath)
        {
            if (string.IsNullOrEmpty(walletFilePath) || !File.Exists(walletFilePath))
            {
                throw new FileNotFoundException("Wallet file could not be found.", walletFilePath);
            }

            if (Directory.Exists(UnpackedWalletPath))
            {
                Directory.Delete(UnpackedWalletPath, true);
            }

            Directory.CreateDirectory(UnpackedWalletPath);
            ZipFile.ExtractToDirectory(walletFilePath, UnpackedWalletPath);
        }
    }
}
