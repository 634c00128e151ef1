/*
 * Reads a template folder's template.json once, when the template is built, into read-only name,
 * description, transformer, customizer, version and thumbnail file. A manifest that is missing,
 * unreadable, malformed or names no transformer leaves the template not valid, with the cause kept
 * in ExceptionWhenTemplateIsNotValid. File reads go through the inherited folder storage. The
 * preview image is loaded only when first asked for.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using Brivitro.App.Tools.Export.Universal.Storage;
using Newtonsoft.Json.Linq;

namespace Brivitro.App.Tools.Export.Universal.Explorers
{
    /// <summary>
    /// A template kept in a folder: its description in template.json (name, description,
    /// transformer, customizer, version and thumbnail, the file of its preview image) and the
    /// files the transformer uses.
    /// </summary>
    public class LocalTemplate : DirectoryStorage, ITemplate
    {
        public const string MANIFEST_FILE_NAME = "template.json";

        private Image thumbnail;
        private readonly string thumbnailFile;

        public LocalTemplate(string folderPath, bool isInUserTemplateDirectory) : base(folderPath)
        {
            IsInUserTemplateDirectory = isInUserTemplateDirectory;
            // The folder's last path part is the fallback name, so a template whose manifest
            // cannot be read still has one.
            Name = Path.GetFileName(RootPath);
            try
            {
                var manifest = JObject.Parse(ReadText(MANIFEST_FILE_NAME));
                // A manifest without "name" keeps the folder name.
                Name = (string)manifest["name"] ?? Name;
                Description = (string)manifest["description"];
                TransformerName = (string)manifest["transformer"];
                CustomizerName = (string)manifest["customizer"];
                Version = (string)manifest["version"];
                thumbnailFile = (string)manifest["thumbnail"];
                // Only the transformer is required; the other manifest fields may stay null.
                IsValid = !string.IsNullOrEmpty(TransformerName);
                if (!IsValid)
                {
                    ExceptionWhenTemplateIsNotValid = new InvalidDataException($"The template {Name} names no transformer in {MANIFEST_FILE_NAME}.");
                }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is Newtonsoft.Json.JsonException)
            {
                // Only I/O, access and JSON errors are caught here; any other exception escapes
                // the constructor.
                IsValid = false;
                ExceptionWhenTemplateIsNotValid = ex;
            }
        }

        public string Name { get; }

        public string Description { get; }

        public string TransformerName { get; }

        public string CustomizerName { get; }

        public string Version { get; }

        /// <summary>
        /// The preview image, read when first asked for; null when the template has none.
        /// </summary>
        public Image Thumbnail
        {
            get
            {
                // A loaded image is cached; with no thumbnail file, or a missing one, every read
                // checks again and returns null.
                if (thumbnail == null && !string.IsNullOrEmpty(thumbnailFile) && Exists(thumbnailFile))
                {
                    using var stream = OpenRead(thumbnailFile);
                    // Image.FromStream needs its stream for as long as the image lives, so the
                    // image is copied into a new Bitmap and both the stream and the first image
                    // can be disposed.
                    using var image = Image.FromStream(stream);
                    thumbnail = new Bitmap(image);
                }
                return thumbnail;
            }
        }

        /// <summary>
        /// Checks only that the folder is there, not that the template is valid.
        /// </summary>
        public bool IsOpenable => Directory.Exists(RootPath);

        public bool IsValid { get; set; }

        public bool IsInUserTemplateDirectory { get; }

        public Exception ExceptionWhenTemplateIsNotValid { get; set; }

        /// <summary>
        /// Shows the template's folder in the system's file manager.
        /// </summary>
        public void Open()
        {
            // UseShellExecute lets the shell open the folder path, which cannot be started as a
            // program.
            Process.Start(new ProcessStartInfo(RootPath) { UseShellExecute = true });
        }
    }
}
