/*
 * Holds a driver's UID, name and optional version, and produces copies whose UID and Name are made
 * distinct by appending the current local time.
 */
using System;

namespace Brivitro.App.Drivers.ODBC.ValueObjects
{
    public class DriverMetaFile : ICloneable
    {
        public string UID { get; set; }
        public string Name { get; set; }
        public string Version { get; set; }

        public const string FILE_NAME = "driver.xml";

        public DriverMetaFile()
        {
        }

        public DriverMetaFile(string uid, string name, string version = null)
        {
            this.UID = uid;
            this.Name = name;
            this.Version = version;
        }

        /// <summary>
        /// Shallow-copies with MemberwiseClone, then appends an underscore and a seconds-precision
        /// timestamp to UID and a bracketed readable timestamp to Name; two clones made within the
        /// same second get the same UID.
        /// </summary>
        public object Clone()
        {
            DriverMetaFile newObject = (DriverMetaFile)this.MemberwiseClone();
            newObject.UID += $"_{DateTime.Now:yyyyMMddHHmmss}";
            newObject.Name += $" ({DateTime.Now:yyyy-MM-dd HH:mm:ss})";
            return newObject;
        }

        public override string ToString()
        {
            // Falls back to the UID only when Name is null; an empty Name is still returned as is.
            return this.Name ?? this.UID;
        }
    }
}
