/*
 * Reads a deployment archive in two passes. Every .conmgr entry is first deserialized into
 * ConnectionManagers. Then every .dtsx entry is loaded as a Package sharing that list, so its
 * tasks can see project-level connection managers. Each package's FileName is its full path inside
 * the archive.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Brivitro.SSISConnector.DtsxParser;
using Brivitro.SSISConnector.DtsxParser.XmlModels;

namespace Brivitro.SSISConnector
{
    public class Project
    {
        public List<ConnectionManager> ConnectionManagers { get; set; } = new List<ConnectionManager>();
        public List<Package> Packages { get; set; }

        public void LoadFromDeploymentFile(string ispacPath)
        {
            // Both overloads reset Packages but not ConnectionManagers, so loading a second
            // archive adds to the managers already held.
            Packages = new List<Package>();
            using (FileStream zipToOpen = File.OpenRead(ispacPath))
            {
                ZipArchive archive = new ZipArchive(zipToOpen);
                ExtractPackages(archive);
            }
        }

        public void LoadFromDeploymentFile(ZipArchive zip)
        {
            Packages = new List<Package>();
            ExtractPackages(zip);
        }

        /// <summary>
        /// Packages must be assigned before a direct call, as both overloads do. Extensions are
        /// compared case-sensitively, so an entry ending in ".DTSX" is skipped.
        /// </summary>
        public void ExtractPackages(ZipArchive zip)
        {
            foreach (var entry in zip.Entries.Where(entry => Path.GetExtension(entry.Name).Equals(".conmgr")))
            {
                using (var xmlReader = XmlReader.Create(entry.Open()))
                {
                    var serializer = new XmlSerializer(typeof(DtsxParser.XmlModels.ConnectionManager));
                    DtsxParser.XmlModels.ConnectionManager connectionManager = (DtsxParser.XmlModels.ConnectionManager)serializer.Deserialize(xmlReader);
                    ConnectionManagers.Add(connectionManager);
                }
            }

            foreach (var entry in zip.Entries.Where(entry => Path.GetExtension(entry.Name).Equals(".dtsx")))
            {
                Package package = new Package(ConnectionManagers)
                {
                    FileName = entry.FullName
                };
                package.LoadFromDtsxStream(entry.Open());
                Packages.Add(package);
            }
        }
    }
}
