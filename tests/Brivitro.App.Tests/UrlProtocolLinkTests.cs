/*
 * These tests round-trip node links through UrlProtocolGenerator and UrlProtocolArgs. A link is
 * made from a NodeData, checked to start with the protocol prefix and the repository name, and
 * then parsed back. The constructor initialises StaticData with a connection string whose Database
 * names the repository. It swallows the failure of the unreachable server check; the assertions
 * then confirm the name is still used in links. The tests check which container and object each
 * parsed link names.
 */
using System;
using Brivitro.App.Tools.URLProtocol;
using Brivitro.Data.Commands.Enums;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Shared.Enums;
using Xunit;

namespace Brivitro.App.Tests
{
    /// <summary>
    /// "Copy link" writes a brivitrodesktop:// link to a node; opening it later must lead back to the same container and
    /// object.
    /// </summary>
    [Collection(nameof(StaticData))]
    public class UrlProtocolLinkTests
    {
        /// <summary>
        /// This must equal the Database in the constructor's connection string, since links carry
        /// that name.
        /// </summary>
        private const string Repository = "BrivitroRepo";

        public UrlProtocolLinkTests()
        {
            // The repository name comes from the connection string; nothing listens on port 1, so the server check fails.
            try
            {
                // Connect Timeout=2 keeps the failing server check short.
                StaticData.Initialize(DatabaseType.SqlServer,
                    $"Server=127.0.0.1,1;Database={Repository};User Id=sa;Password=x;Connect Timeout=2;TrustServerCertificate=true", null);
            }
            catch (Exception)
            {
            }
        }

        private static UrlProtocolArgs RoundTrip(NodeData node)
        {
            var link = UrlProtocolGenerator.CreateLinkToObject(node);
            // A link is the prefix, then the repository name, then "/", then the node's part.
            Assert.StartsWith(UrlProtocolSettings.PROTOCOL_PREFIX + Repository + "/", link);
            var args = new UrlProtocolArgs(link);
            Assert.Equal(Repository, args.Repository);
            return args;
        }

        [Fact]
        public void LinkToAContainerOrAnObject_LeadsBackToThem_PreferringTheObjectsArea()
        {
            var database = RoundTrip(new NodeData { Id = 3, Type = SharedObjectTypeEnum.ObjectType.Database,
                Class = SharedDatabaseClassEnum.DatabaseClass.Database });
            var inDatabase = RoundTrip(new NodeData { Id = 42, Type = SharedObjectTypeEnum.ObjectType.Table,
                ContainerId = 3, ContainerClass = SharedDatabaseClassEnum.DatabaseClass.Database });
            // This is the same table as above, now also given a linkable Area container 9.
            var inArea = RoundTrip(new NodeData { Id = 42, Type = SharedObjectTypeEnum.ObjectType.Table,
                ContainerId = 3, ContainerClass = SharedDatabaseClassEnum.DatabaseClass.Database,
                LinkableContainerId = 9, LinkableContainerClass = SharedDatabaseClassEnum.DatabaseClass.Area });

            // A database node's link names container 3 but no object.
            Assert.True(database.IsCorrectContainer() && !database.IsCorrectObject());
            Assert.Equal(3, database.ContainerId);
            Assert.True(inDatabase.IsCorrectContainer() && inDatabase.IsCorrectObject());
            Assert.Equal((SharedDatabaseClassEnum.DatabaseClass.Database, 3, SharedObjectTypeEnum.ObjectType.Table, 42),
                (inDatabase.ContainerDatabaseClass.Value, inDatabase.ContainerId, inDatabase.ObjectType.Value, inDatabase.ObjectId));
            Assert.True(inArea.IsCorrectContainer() && inArea.IsCorrectObject());
            // When a linkable container is given, the link names Area 9 instead of database 3 and
            // keeps object 42.
            Assert.Equal((SharedDatabaseClassEnum.DatabaseClass.Area, 9, 42),
                (inArea.ContainerDatabaseClass.Value, inArea.ContainerId, inArea.ObjectId));
        }

        [Fact]
        public void LinkToAFolderOfContainers_OrToSearchResults_NamesNoContainer()
        {
            var folder = RoundTrip(new NodeData { Id = 5, Type = SharedObjectTypeEnum.ObjectType.Folder,
                Class = SharedDatabaseClassEnum.DatabaseClass.Database });
            // A search-results node carries no class and no container.
            var search = RoundTrip(new NodeData { Id = 5, Type = SharedObjectTypeEnum.ObjectType.SearchLinkedObjects });

            // A Folder node with the Database class counts as a folder of containers, and its link
            // names neither a container nor an object.
            Assert.True(folder.IsFolderOfContainers());
            Assert.False(folder.IsCorrectContainer() || folder.IsCorrectObject());
            Assert.False(search.IsFolderOfContainers() || search.IsCorrectContainer() || search.IsCorrectObject());
        }
    }
}
