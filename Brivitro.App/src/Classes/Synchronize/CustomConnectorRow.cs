/*
 * Holds one custom connector for display and editing, with a RowState of the ManagingRows kind.
 * The constructor that takes a CustomConnector copies its fields and looks up an icon from the
 * connector code. The parameterless constructor leaves every property at its default.
 */
using System.Drawing;
using Brivitro.App.Helpers.DatabaseTypes;
using Brivitro.DataProcessing.Synchronize;
using Brivitro.Model.Data.CustomConnectors;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using System;
using System.IO;

namespace Brivitro.App.Classes.Synchronize
{
    public class CustomConnectorRow : IStatedObject
    {
        public ManagingRowsEnum.ManagingRows RowState { get; set; }
        /// <summary>
        /// Both flags have private setters, so only the CustomConnector constructor can set them.
        /// </summary>
        public bool ContainsProhibitedWords { get; private set; }
        public bool IsVerified { get; private set; }
        public int? CustomConnectorId { get; set; }
        public Image Icon { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public CustomConnectorStorageTypeEnum.CustomConnectorStorageType StorageType { get; set; }
        /// <summary>
        /// Recomputed on each read from the current StorageType.
        /// </summary>
        public string StorageTypeName => CustomConnectorStorageTypeEnum.GetCustomConnectorTypeName(StorageType);
        public string FilePath { get; set; }
        public string FileName
        {
            get
            {
                // Only an absolute URI parses. For example, "C:\dir\conn.dll" becomes a file URI
                // whose LocalPath gives "conn.dll". A relative path, unparsable text or null
                // yields an empty string.
                if (Uri.TryCreate(FilePath, UriKind.Absolute, out Uri uri))
                {
                    return Path.GetFileName(uri.LocalPath);
                }

                return string.Empty;
            }
        }

        public CustomConnectorRow()
        {
        }

        public CustomConnectorRow(CustomConnector customConnector)
        {
            Name = customConnector.Name;
            Type = customConnector.Code;
            StorageType = customConnector.StorageType;
            FilePath = customConnector.FilePath;
            CustomConnectorId = customConnector.CustomConnectorId;
            // Type holds the connector Code, so it must be assigned before this lookup.
            Icon = DatabaseTypeHelper.GetIcon(Type);
            IsVerified = customConnector.IsVerified;
            ContainsProhibitedWords = customConnector.ContainsProhibitedWords;
        }
    }
}
