using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Brivitro.App.Drivers.ODBC.Repositories.Exceptions;
using Brivitro.App.Drivers.ODBC.ValueObjects;
using Newtonsoft.Json;

namespace Brivitro.App.Drivers.ODBC.Repositories
{
    /// <summary>
    /// Keeps ODBC drivers in a folder of this computer: one subfolder per driver, named by its
    /// uid, with its meta file (driver.xml, or driver.json that also carries the uid) and one
    /// QueryName.sql file per query (GetTablesQuery.sql, ColumnsQuery.sql ...). A query without a
    /// file is null.
    /// </summary>
    class LocalRepository : IRepository
    {
        private const string JSON_META_FILE_NAME = "driver.json";
        private const string QUERY_FILE_EXTENSION = ".sql";

        private readonly string rootPath;

        public LocalRepository(string rootPath)
        {
            this.rootPath = rootPath;
        }

        public void Store(Driver driver)
        {
            var folder = GetFolder(driver?.MetaFile?.UID);
            Directory.CreateDirectory(folder);
            var meta = new DriverMetaFileXml { Name = driver.MetaFile.Name, Version = driver.MetaFile.Version };
            using (var stream = File.Create(Path.Combine(folder, DriverMetaFile.FILE_NAME)))
            {
                new XmlSerializer(typeof(DriverMetaFileXml)).Serialize(stream, meta);
            }

            foreach (var property in QueryProperties())
            {
                var path = Path.Combine(folder, property.Name + QUERY_FILE_EXTENSION);
                var query = (string)property.GetValue(driver.Queries);
                if (query == null)
                {
                    File.Delete(path);
                }
                else
                {
                    File.WriteAllText(path, query);
                }
            }
        }

        public bool Has(string uid)
        {
            return IsValidUid(uid) && Directory.Exists(Path.Combine(rootPath, uid));
        }

        public bool Has(Driver driver)
        {
            return Has(driver?.MetaFile?.UID);
        }

        public Driver Load(string uid)
        {
            var folder = GetFolder(uid);
            if (!Directory.Exists(folder))
            {
                throw new DriverLocationNotExistsException($"The driver \"{uid}\" does not exist in {rootPath}.");
            }

            var meta = ReadMeta(uid, folder);
            var queries = new DriverQueries();
            foreach (var property in QueryProperties())
            {
                var path = Path.Combine(folder, property.Name + QUERY_FILE_EXTENSION);
                if (File.Exists(path))
                {
                    property.SetValue(queries, File.ReadAllText(path));
                }
            }

            return new Driver(meta, queries);
        }

        public Driver Load(DriverMetaFile meta)
        {
            return Load(meta?.UID);
        }

        public IEnumerable<DriverMetaFile> List()
        {
            if (!Directory.Exists(rootPath))
            {
                return Enumerable.Empty<DriverMetaFile>();
            }

            return Directory.EnumerateDirectories(rootPath)
                .Select(folder => ReadMeta(Path.GetFileName(folder), folder))
                .ToList();
        }

        private static IEnumerable<System.Reflection.PropertyInfo> QueryProperties()
        {
            return typeof(DriverQueries).GetProperties().Where(property => property.PropertyType == typeof(string) && property.CanWrite);
        }

        private string GetFolder(string uid)
        {
            if (!IsValidUid(uid))
            {
                throw new DriverIdentifierException($"\"{uid}\" is not a valid driver identifier.");
            }

            return Path.Combine(rootPath, uid);
        }

        private static bool IsValidUid(string uid)
        {
            return !string.IsNullOrWhiteSpace(uid) && uid.IndexOfAny(Path.GetInvalidFileNameChars()) < 0 && uid != "." && uid != "..";
        }

        private static DriverMetaFile ReadMeta(string uid, string folder)
        {
            try
            {
                var jsonPath = Path.Combine(folder, JSON_META_FILE_NAME);
                if (File.Exists(jsonPath))
                {
                    var json = JsonConvert.DeserializeObject<DriverMetaFileJson>(File.ReadAllText(jsonPath));
                    return new DriverMetaFile(json?.UID ?? uid, json?.Name, json?.Version);
                }

                var xmlPath = Path.Combine(folder, DriverMetaFile.FILE_NAME);
                if (File.Exists(xmlPath))
                {
                    using (var stream = File.OpenRead(xmlPath))
                    {
                        var xml = (DriverMetaFileXml)new XmlSerializer(typeof(DriverMetaFileXml)).Deserialize(stream);
                        return new DriverMetaFile(uid, xml?.Name, xml?.Version);
                    }
                }

                return new DriverMetaFile(uid, uid);
            }
            catch (Exception ex) when (ex is InvalidOperationException || ex is JsonException || ex is IOException)
            {
                throw new DriverSerializationException($"The meta file of the driver \"{uid}\" cannot be read: {ex.Message}");
            }
        }
    }
}
