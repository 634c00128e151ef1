using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Brivitro.App.Tools.CommandLine.Xml.Commands.Base;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;

namespace Brivitro.App.Tools.CommandLine.Xml
{
    /// <summary>
    /// A .brivitrocmd file: its settings and its commands. The root element names the file's format
    /// version, so a later format can be read beside the earlier ones. Connections and commands are
    /// written with their type (xsi:type), so any connection of the import library can be stored.
    /// </summary>
    public abstract class BrivitroCommandsBase
    {
        [XmlElement]
        public Settings Settings { get; set; } = new Settings();

        [XmlArray("Commands")]
        public List<CommandBase> Commands { get; set; } = new List<CommandBase>();

        /// <summary>
        /// The file the commands were read from; relative paths in the settings are taken from its
        /// folder.
        /// </summary>
        [XmlIgnore]
        public string CommandsFilePath { get; set; }

        /// <summary>
        /// Reads a commands file; null, with the reason in <paramref name="exception"/>, when it
        /// cannot be read.
        /// </summary>
        public static BrivitroCommandsBase GetCommands(string filePath, out Exception exception)
        {
            exception = null;
            try
            {
                using (var stream = File.OpenRead(filePath))
                {
                    return GetCommands(stream, filePath, null, out exception);
                }
            }
            catch (Exception ex)
            {
                exception = ex;
                return null;
            }
        }

        /// <summary>
        /// Reads commands from a stream; the execution id, when given, is set on every command that
        /// carries one.
        /// </summary>
        public static BrivitroCommandsBase GetCommands(Stream stream, string fileName, long? executionId, out Exception exception)
        {
            exception = null;
            try
            {
                BrivitroCommandsBase commands;
                using (var reader = XmlReader.Create(stream, new XmlReaderSettings { IgnoreComments = false }))
                {
                    reader.MoveToContent();
                    var type = GetCommandsType(reader.LocalName);
                    if (type == null)
                    {
                        throw new InvalidOperationException($"The root element \"{reader.LocalName}\" is not a known version of Brivitro commands.");
                    }

                    commands = (BrivitroCommandsBase)CreateSerializer(type).Deserialize(reader);
                }

                if (commands == null)
                {
                    return null;
                }

                commands.CommandsFilePath = fileName;
                commands.Commands ??= new List<CommandBase>();
                if (executionId.HasValue)
                {
                    foreach (var command in commands.Commands.OfType<ICommandWithExecutionId>())
                    {
                        command.ExecutionId = executionId;
                    }
                }

                return commands;
            }
            catch (Exception ex)
            {
                exception = ex;
                return null;
            }
        }

        public void SaveCommandsXml(string filePath, FileMode fileMode)
        {
            using (var stream = new FileStream(filePath, fileMode, FileAccess.Write))
            using (var writer = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true }))
            {
                CreateSerializer(GetType()).Serialize(writer, this);
            }
        }

        private static Type GetCommandsType(string rootName)
        {
            return rootName == nameof(BrivitroCommandsVersion1) ? typeof(BrivitroCommandsVersion1) : null;
        }

        /// <summary>
        /// The serializer knows every command of this program and every connection of the import
        /// library.
        /// </summary>
        private static XmlSerializer CreateSerializer(Type commandsType)
        {
            var extraTypes = typeof(CommandBase).Assembly.GetTypes()
                .Where(type => !type.IsAbstract && typeof(CommandBase).IsAssignableFrom(type))
                .Concat(typeof(ConnectionBase).Assembly.GetTypes()
                    .Where(type => !type.IsAbstract && typeof(ConnectionBase).IsAssignableFrom(type)))
                .ToArray();
            return new XmlSerializer(commandsType, extraTypes);
        }
    }
}
