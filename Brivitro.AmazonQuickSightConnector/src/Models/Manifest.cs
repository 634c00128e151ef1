/*
 * Models the manifest JSON that GetManifest deserializes: a list of file locations, each holding
 * URI and URI prefix lists, all starting empty.
 */
using System.Collections.Generic;

namespace Brivitro.AmazonQuickSightConnector.Models
{
    public class Manifest
    {
        public List<FileLocation> FileLocations { get; set; } = new List<FileLocation>();
    }

    public class FileLocation
    {
        public List<string> URIs { get; set; } = new List<string>();
        public List<string> URIPrefixes { get; set; } = new List<string>();
    }
}
