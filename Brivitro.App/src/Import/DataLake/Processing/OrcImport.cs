/*
 * Reads only the metadata at the end of an ORC file to list its columns. The last byte gives the
 * postscript length, and the protobuf postscript gives the footer's length and compression. The
 * decompressed protobuf footer holds a flattened type list whose first entry is the root.
 * AddChildren then walks that list by index to build the field tree. The whole file is loaded into
 * memory first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Brivitro.App.Import.DataLake.Model;
using Brivitro.App.Import.DataLake.Processing.ORCSupport.Protocol;
using Brivitro.App.Import.Exceptions;
using Brivitro.Shared.Enums;
using ProtoBuf;

namespace Brivitro.App.Import.DataLake.Processing
{
    /// <summary>
    /// Reads the schema in an ORC file's footer (uncompressed or zlib-compressed). The root
    /// struct's fields are the fields; nested structs, and structs inside lists and maps, give
    /// child fields.
    /// </summary>
    public class OrcImport : DataLakeImportBase
    {
        private const string MAGIC = "ORC";

        public OrcImport(SharedObjectTypeEnum.ObjectType objectType) : base(objectType)
        {
        }

        public override DataLakeTypeEnum.DataLakeType DataLakeType => DataLakeTypeEnum.DataLakeType.ORC;

        protected override IEnumerable<ObjectModel> GetObjectsFromFile(FileInfo file)
        {
            byte[] content = File.ReadAllBytes(file.FullName);
            // Fewer than four bytes cannot hold the magic and the postscript length byte.
            if (content.Length < 4)
                throw new InvalidDataProvidedException($"{file.Name} is not an ORC file.");

            // The last byte is the postscript length, so it lies between 0 and 255, and the
            // postscript sits just before that byte.
            int postScriptLength = content[content.Length - 1];
            var postScript = Serializer.Deserialize<PostScript>(new MemoryStream(content, content.Length - 1 - postScriptLength, postScriptLength));
            if (postScript.Magic != MAGIC)
                throw new InvalidDataProvidedException($"{file.Name} is not an ORC file.");

            // The footer sits just before the postscript. For a 1000-byte file with a postscript
            // length of 23 and a footer length of 200, the postscript starts at 976 and the footer
            // at 776.
            int footerStart = content.Length - 1 - postScriptLength - (int)postScript.FooterLength;
            byte[] footerBytes = Decompress(content, footerStart, (int)postScript.FooterLength, postScript.Compression);
            var footer = Serializer.Deserialize<Footer>(new MemoryStream(footerBytes));

            var model = NewModel();
            if (footer.Types.Count > 0)
            {
                // Types[0] is the root type, and its fields are the top-level columns.
                AddChildren(model.Fields, null, footer.Types, footer.Types[0]);
            }
            return new[] { model };
        }

        private static void AddChildren(List<FieldModel> fields, FieldModel parent, List<ColumnType> types, ColumnType type)
        {
            if (type.Kind == ColumnTypeKind.List || type.Kind == ColumnTypeKind.Map)
            {
                // The fields of a list's elements or a map's values.
                var valueType = types[(int)type.SubTypes.Last()];
                if (valueType.Kind == ColumnTypeKind.Struct)
                    AddChildren(fields, parent, types, valueType);
                return;
            }
            // Kinds other than struct, list and map are leaves.
            if (type.Kind != ColumnTypeKind.Struct)
                return;

            for (int i = 0; i < type.SubTypes.Count; i++)
            {
                // SubTypes holds indexes into the footer's flattened type list, not the types
                // themselves.
                var childType = types[(int)type.SubTypes[i]];
                // A struct with fewer names than subtypes gets positional names such as "_col2".
                string name = i < type.FieldNames.Count ? type.FieldNames[i] : $"_col{i}";
                // The kind name is stored in lower case, for example "struct" or "list".
                string typeName = childType.Kind.ToString().ToLowerInvariant();
                var field = parent == null ? new FieldModel(name, typeName) : parent.AddChild(name, typeName);
                // Nested fields are created through parent.AddChild rather than being added to
                // this list.
                if (parent == null)
                    fields.Add(field);
                // A list or map of structs passes through to its value struct, whose fields become
                // children of the list or map field.
                AddChildren(field.Children, field, types, childType);
            }
        }

        /// <summary>
        /// A compressed section is a run of chunks, each with a 3-byte header: the chunk's length
        /// shifted left by one, with the low bit set when the chunk was stored as is.
        /// </summary>
        private static byte[] Decompress(byte[] content, int offset, int length, CompressionKind compression)
        {
            if (compression == CompressionKind.None)
                return content.Skip(offset).Take(length).ToArray();
            if (compression != CompressionKind.Zlib)
                throw new InvalidDataProvidedException($"ORC files compressed with {compression} are not supported.");

            using var result = new MemoryStream();
            int position = offset;
            while (position < offset + length)
            {
                // The header is three bytes, little-endian. 0x0B 0x00 0x00 gives 11, which is a
                // stored chunk of 5 bytes; 0x14 0x00 0x00 gives 20, which is a compressed chunk of
                // 10 bytes.
                int header = content[position] | content[position + 1] << 8 | content[position + 2] << 16;
                bool isOriginal = (header & 1) == 1;
                int chunkLength = header >> 1;
                position += 3;
                if (isOriginal)
                {
                    result.Write(content, position, chunkLength);
                }
                else
                {
                    // DeflateStream reads raw deflate data with no zlib header.
                    using var deflate = new DeflateStream(new MemoryStream(content, position, chunkLength), CompressionMode.Decompress);
                    deflate.CopyTo(result);
                }
                // Chunks are handled in order and appended, so the output is the concatenation of
                // all of them.
                position += chunkLength;
            }
            return result.ToArray();
        }
    }
}
