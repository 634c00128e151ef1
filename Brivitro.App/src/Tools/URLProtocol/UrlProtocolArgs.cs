using System;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Tools.URLProtocol
{
    /// <summary>
    /// A Brivitro Desktop link read into its parts, as <see cref="UrlProtocolGenerator"/> writes it:
    /// brivitrodesktop://repository/class/containerId[/objectType/objectId]. A plain container is
    /// named by its object type instead of a class. The properties are settable so the args can be
    /// sent through the pipe to the running program.
    /// </summary>
    [Serializable]
    public class UrlProtocolArgs
    {
        public string Repository { get; set; }

        public SharedDatabaseClassEnum.DatabaseClass? ContainerDatabaseClass { get; set; }

        /// <summary>
        /// Set when the container segment names an object type (a plain container) rather than a
        /// class.
        /// </summary>
        public SharedObjectTypeEnum.ObjectType? ContainerObjectType { get; set; }

        public int ContainerId { get; set; }

        public SharedObjectTypeEnum.ObjectType? ObjectType { get; set; }

        public int ObjectId { get; set; }

        public UrlProtocolRawData RawData { get; set; } = new UrlProtocolRawData();

        public UrlProtocolArgs()
        {
        }

        /// <summary>
        /// Reads a link; segments that are missing or do not parse leave their values unset (ids
        /// 0), and the raw text of each segment is kept.
        /// </summary>
        public UrlProtocolArgs(string url)
        {
            var path = url?.Trim() ?? string.Empty;
            if (path.StartsWith(UrlProtocolSettings.PROTOCOL_PREFIX, StringComparison.OrdinalIgnoreCase))
            {
                path = path.Substring(UrlProtocolSettings.PROTOCOL_PREFIX.Length);
            }

            var segments = path.Trim('/').Split('/');
            RawData.RawRepository = GetSegment(segments, 0);
            RawData.RawContainerClass = GetSegment(segments, 1);
            RawData.RawContainerId = GetSegment(segments, 2);
            RawData.RawObjectType = GetSegment(segments, 3);
            RawData.RawObjectId = GetSegment(segments, 4);

            Repository = RawData.RawRepository;
            if (!string.IsNullOrEmpty(RawData.RawContainerClass))
            {
                ContainerDatabaseClass = SharedDatabaseClassEnum.StringToType(RawData.RawContainerClass, true);
                if (!ContainerDatabaseClass.HasValue)
                {
                    ContainerObjectType = SharedObjectTypeEnum.StringToType(RawData.RawContainerClass);
                }
            }
            ContainerId = ParseId(RawData.RawContainerId);
            if (!string.IsNullOrEmpty(RawData.RawObjectType))
            {
                ObjectType = SharedObjectTypeEnum.StringToType(RawData.RawObjectType);
            }
            ObjectId = ParseId(RawData.RawObjectId);
        }

        /// <summary>
        /// The link names a container that can be opened: a known class or type with a positive id.
        /// </summary>
        public bool IsCorrectContainer()
        {
            return (ContainerDatabaseClass.HasValue || ContainerObjectType.HasValue) && ContainerId > 0;
        }

        /// <summary>
        /// The link names the folder of all containers of a class, written with id 0.
        /// </summary>
        public bool IsFolderOfContainers()
        {
            return ContainerDatabaseClass.HasValue && ContainerId == 0 && RawData?.RawContainerId == "0";
        }

        /// <summary>
        /// The link names an object inside its container: a known type with a positive id.
        /// </summary>
        public bool IsCorrectObject()
        {
            return ObjectType.HasValue && ObjectId > 0;
        }

        private static string GetSegment(string[] segments, int index)
        {
            return index < segments.Length && segments[index].Length > 0 ? Uri.UnescapeDataString(segments[index]) : null;
        }

        private static int ParseId(string rawId)
        {
            return int.TryParse(rawId, out var id) && id >= 0 ? id : 0;
        }
    }
}
