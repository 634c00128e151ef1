/*
 * Recovers, from the built assemblies, the names of the embedded SQL texts that the code loads, as
 * whole manifest resource names to compare with what is embedded. FromCommandClasses constructs
 * each concrete command class to read its CommandsPrefix. It then decodes the IL of every method
 * in the class and its bases into opcode and operand pairs, and follows string loads and calls in
 * order to rebuild each name. FromLiterals instead reads an assembly's string literals from its
 * metadata without loading it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Reflection.Metadata;
using System.Reflection.Metadata.Ecma335;
using System.Reflection.PortableExecutable;
using System.Runtime.CompilerServices;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.SqlServer.Configuration;
using Microsoft.Data.SqlClient;

namespace Brivitro.Scripts.Tests
{
    /// <summary>
    /// The names of the SQL texts that the code loads, read from the built assemblies: the command
    /// classes name a text after their prefix and the method that loads it (MethodBase.GetCurrentMethod,
    /// a [CallerMemberName] helper, nameof, an explicit or additional prefix, or a whole name given to
    /// LoadSqlCommand); the other assemblies name theirs by literal file names (Select.X.Y.sql for the
    /// repository's texts, Scripts.X.sql or CachePermissions.SqlFiles.X.sql beside their own assembly).
    /// </summary>
    internal static class LoadedSqlNames
    {
        /// <summary>
        /// The namespace of the repository's embedded texts. Names built from command classes get
        /// it in front and .sql at the end.
        /// </summary>
        public const string RepositoryTexts = "Brivitro.Data.Sql.SqlServer.SqlFiles.";

        /// <summary>
        /// A literal that begins with one of these is a repository text; any other literal belongs
        /// to the assembly that holds it.
        /// </summary>
        private static readonly string[] RepositoryPrefixes = { "Select.", "Manipulation.", "Synchronization." };

        /// <summary>
        /// Maps each opcode value to its OpCode, read from the public static fields of OpCodes, so
        /// that Decode can look up either a single byte or a 0xFE-prefixed pair.
        /// </summary>
        private static readonly Dictionary<short, OpCode> OpCodesByValue = typeof(OpCodes)
            .GetFields(BindingFlags.Public | BindingFlags.Static)
            .Select(field => (OpCode)field.GetValue(null))
            .ToDictionary(opCode => opCode.Value);

        /// <summary>
        /// Names (whole resource names) that the command classes of the repository's commands load.
        /// </summary>
        public static IEnumerable<string> FromCommandClasses()
        {
            // Used only as the constructor argument for each command class.
            var configuration = new ConfigurationData("Server=unused", 30, null);
            var commandsBase = typeof(CommandsBase<>);
            var names = new HashSet<string>();
            // Takes the concrete types of CommandsBase's assembly that have CommandsBase<> among
            // their base types.
            foreach (var type in commandsBase.Assembly.GetTypes().Where(t => !t.IsAbstract && DerivesFrom(t, commandsBase)))
            {
                // An open generic class is closed over SqlConnection so that it can be
                // constructed.
                var closed = type.IsGenericTypeDefinition ? type.MakeGenericType(typeof(SqlConnection)) : type;
                var constructor = closed.GetConstructor(new[] { configuration.GetType().BaseType });
                // Classes without a constructor that takes the configuration's base type are
                // skipped, so their texts are not collected.
                if (constructor == null)
                {
                    continue;
                }

                // CommandsPrefix is non-public, so it is read by reflection from a freshly
                // constructed instance.
                var prefix = (string)closed.GetProperty("CommandsPrefix", BindingFlags.Instance | BindingFlags.NonPublic)
                    .GetValue(constructor.Invoke(new object[] { configuration }));
                // The class and its bases down to CommandsBase, which loads the identity texts by their whole names.
                for (var t = type; t != null; t = t == commandsBase ? null : OpenType(t.BaseType))
                {
                    // OpenType turns each generic base into its definition, so the walk matches
                    // commandsBase and stops after it. Each name found gets the namespace and
                    // extension, so prefix P and name M give RepositoryTexts + P.M.sql.
                    foreach (var method in MethodsWithNested(t))
                    {
                        names.UnionWith(NamesLoadedBy(method, prefix).Select(name => RepositoryTexts + name + ".sql"));
                    }
                }
            }

            // The set removes duplicates, because a shared base class is walked once for each
            // class that derives from it.
            return names;
        }

        /// <summary>
        /// Names given as literal file names in an assembly (read from its string literals, so only names the
        /// code uses count).
        /// </summary>
        public static IEnumerable<string> FromLiterals(string assemblyPath)
        {
            // The iterator keeps the file open until enumeration finishes or is disposed.
            using var stream = File.OpenRead(assemblyPath);
            using var peReader = new PEReader(stream);
            var reader = peReader.GetMetadataReader();
            // The assembly's simple name is the namespace of its own embedded texts.
            var assemblyName = reader.GetString(reader.GetAssemblyDefinition().Name);
            // Walks the user-string heap one handle after another until GetNextHandle returns a
            // nil handle.
            for (var handle = MetadataTokens.UserStringHandle(1); !handle.IsNil; handle = reader.GetNextHandle(handle))
            {
                var literal = reader.GetUserString(handle);
                // Keeps only plain file names: Scripts.X.sql passes, while .sql on its own, or a
                // literal with spaces, braces or slashes, is skipped.
                if (!literal.EndsWith(".sql", StringComparison.Ordinal) || literal.StartsWith(".", StringComparison.Ordinal)
                    || literal.Any(c => !char.IsLetterOrDigit(c) && c != '.' && c != '_'))
                {
                    continue;
                }

                // For example, Select.A.B.sql becomes RepositoryTexts + Select.A.B.sql, and
                // Scripts.X.sql in assembly N becomes N.Scripts.X.sql.
                yield return RepositoryPrefixes.Any(p => literal.StartsWith(p, StringComparison.Ordinal))
                    ? RepositoryTexts + literal
                    : assemblyName + "." + literal;
            }
        }

        private static Type OpenType(Type type) => type?.IsGenericType == true ? type.GetGenericTypeDefinition() : type;

        private static bool DerivesFrom(Type type, Type genericBase)
        {
            // Starts at the base type, so a type is not counted as deriving from itself. It
            // compares generic definitions, so any type argument matches.
            for (var t = type.BaseType; t != null; t = t.BaseType)
            {
                if (t.IsGenericType && t.GetGenericTypeDefinition() == genericBase)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The methods of a type and of the types the compiler makes for its lambdas and async methods.
        /// </summary>
        private static IEnumerable<MethodBase> MethodsWithNested(Type type)
        {
            // DeclaredOnly keeps inherited methods out, because the base walk visits each base
            // class itself.
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            return type.GetMethods(all).Cast<MethodBase>()
                .Concat(type.GetNestedTypes(BindingFlags.NonPublic).SelectMany(MethodsWithNested));
        }

        private static IEnumerable<string> NamesLoadedBy(MethodBase method, string prefix)
        {
            // Abstract and extern methods have no body, so they load nothing.
            var il = method.GetMethodBody()?.GetILAsByteArray();
            if (il == null)
            {
                yield break;
            }

            var code = Decode(il);
            // The generic arguments of the type and the method let ResolveMethod resolve tokens
            // that refer to generic members.
            var typeArguments = method.DeclaringType.IsGenericType ? method.DeclaringType.GetGenericArguments() : null;
            var methodArguments = method.IsGenericMethod ? method.GetGenericArguments() : null;
            // State carried forward in instruction order: the latest ldstr, the string pushed
            // right before GetCurrentMethod, and the prefixes picked up by the (string,
            // MethodBase) and (MethodBase, string) overloads.
            string lastString = null, stringBeforeCurrentMethod = null, explicitPrefix = null, additionalPrefix = null;
            var callsCurrentMethod = false;
            for (var i = 0; i < code.Count; i++)
            {
                var (opCode, operand) = code[i];
                if (opCode == OpCodes.Ldstr)
                {
                    lastString = method.Module.ResolveString(operand);
                }
                else if (opCode == OpCodes.Call || opCode == OpCodes.Callvirt)
                {
                    var called = method.Module.ResolveMethod(operand, typeArguments, methodArguments);
                    var parameters = called.GetParameters().Select(p => p.ParameterType).ToArray();
                    // True when a literal is the argument just before the call, either directly or
                    // followed by one ldarg, ldloc or ldnull, so a computed string does not count.
                    var stringJustBefore = i > 0 && (code[i - 1].OpCode == OpCodes.Ldstr
                        || (i > 1 && code[i - 2].OpCode == OpCodes.Ldstr && IsSimpleLoad(code[i - 1].OpCode)));
                    if (called.Name == nameof(MethodBase.GetCurrentMethod) && called.DeclaringType == typeof(MethodBase))
                    {
                        // A method dropped, or kept in a local that nothing reads again, loads nothing.
                        callsCurrentMethod |= !StoredAndNeverRead(code, i);
                        // The string is kept only when the ldstr directly precedes
                        // GetCurrentMethod, as in a call that passes a literal together with the
                        // current method.
                        stringBeforeCurrentMethod = i > 0 && code[i - 1].OpCode == OpCodes.Ldstr ? lastString : null;
                    }
                    else if (called.GetParameters().Any(p => p.IsDefined(typeof(CallerMemberNameAttribute))))
                    {
                        // A [CallerMemberName] argument is supplied as a string constant holding
                        // the caller's name, so the latest ldstr holds that name.
                        yield return prefix + "." + lastString;
                    }
                    else if (called.DeclaringType?.IsGenericType == true && called.DeclaringType.GetGenericTypeDefinition() == typeof(CommandsBase<>))
                    {
                        if (called.Name == "LoadSqlCommand" && stringJustBefore)
                        {
                            // LoadSqlCommand takes a whole name, so the literal is returned
                            // without the prefix.
                            yield return lastString;
                        }
                        else if (parameters.Length > 1 && parameters[0] == typeof(string) && parameters[1] == typeof(MethodBase))
                        {
                            // The literal passed with the current method replaces the class prefix
                            // in the name built at the end.
                            explicitPrefix = stringBeforeCurrentMethod;
                        }
                        else if (parameters.Length > 1 && parameters[0] == typeof(MethodBase) && parameters[1] == typeof(string))
                        {
                            // The literal passed after the current method adds a segment after the
                            // prefix.
                            additionalPrefix = lastString;
                        }
                        else if (parameters.Length > 0 && parameters[0] == typeof(string) && stringJustBefore
                            && called.Name is "GetCommand" or "GetCommandQuery" or "LoadSqlCommandForPackage")
                        {
                            // GetCommand, GetCommandQuery and LoadSqlCommandForPackage take a text
                            // name relative to the class prefix.
                            yield return prefix + "." + lastString;
                        }
                    }
                }
            }

            if (callsCurrentMethod && !method.Name.Contains('<'))
            {
                // Names containing '<' are skipped. For example, prefix P, additional prefix Q and
                // method Get give P.Q.Get; with explicit prefix E instead, the result is E.Q.Get.
                yield return (explicitPrefix ?? prefix) + (additionalPrefix != null ? "." + additionalPrefix : "") + "." + method.Name;
            }
        }

        private static List<(OpCode OpCode, int Operand)> Decode(byte[] il)
        {
            var code = new List<(OpCode, int)>();
            for (var position = 0; position < il.Length;)
            {
                // A 0xFE byte starts a two-byte opcode, which is looked up as 0xFE00 combined with
                // the next byte; any other byte is a one-byte opcode.
                var opCode = il[position] == 0xFE ? OpCodesByValue[(short)(0xFE00 | il[position + 1])] : OpCodesByValue[il[position]];
                position += opCode.Size;
                var size = OperandSize(opCode.OperandType, il, position);
                // Operands of 1 and 2 bytes are read unsigned. Longer operands keep only their
                // first four bytes, which for a switch is the target count, because tokens and
                // local indices are all the names need.
                code.Add((opCode, size switch
                {
                    1 => il[position],
                    2 => BitConverter.ToUInt16(il, position),
                    0 => 0,
                    _ => BitConverter.ToInt32(il, position)
                }));
                position += size;
            }

            return code;
        }

        private static bool StoredAndNeverRead(List<(OpCode OpCode, int Operand)> code, int call)
        {
            // Casts after the call still leave the same method on the stack, so they are stepped
            // over.
            var next = call + 1;
            while (next < code.Count && (code[next].OpCode == OpCodes.Castclass || code[next].OpCode == OpCodes.Isinst))
            {
                next++;
            }

            if (next < code.Count && code[next].OpCode == OpCodes.Pop)
            {
                return true;
            }

            var local = next < code.Count ? LocalIndex(code[next], "stloc") : null;
            // Any later ldloc or ldloca of the same local counts as a read, judged by instruction
            // order rather than control flow. A result that is neither popped nor stored also
            // counts as read.
            return local != null && !code.Skip(next + 1).Any(instruction => LocalIndex(instruction, "ldloc") == local);
        }

        /// <summary>
        /// The local that a stloc or ldloc (ldloca) instruction names, else null.
        /// </summary>
        private static int? LocalIndex((OpCode OpCode, int Operand) instruction, string kind)
        {
            var name = instruction.OpCode.Name;
            if (!name.StartsWith(kind, StringComparison.Ordinal))
            {
                return null;
            }

            // For example, stloc.2 gives 2 from its name, while ldloca.s, stloc.s and the long
            // forms take the operand. TrimStart removes the a of ldloca.
            var suffix = name.Substring(kind.Length).TrimStart('a');
            return suffix.StartsWith(".") && char.IsDigit(suffix[^1]) && suffix.Length == 2 ? suffix[1] - '0' : instruction.Operand;
        }

        /// <summary>
        /// These are loads that can sit between a literal and the call without hiding which
        /// argument the literal is.
        /// </summary>
        private static bool IsSimpleLoad(OpCode opCode) =>
            opCode.Name.StartsWith("ldarg", StringComparison.Ordinal) || opCode.Name.StartsWith("ldloc", StringComparison.Ordinal) || opCode == OpCodes.Ldnull;

        /// <summary>
        /// The number of operand bytes after the opcode. A switch holds a 4-byte count and 4 bytes
        /// per target, so three targets take 16 bytes.
        /// </summary>
        private static int OperandSize(OperandType operandType, byte[] il, int position) => operandType switch
        {
            OperandType.InlineNone => 0,
            OperandType.ShortInlineBrTarget or OperandType.ShortInlineI or OperandType.ShortInlineVar => 1,
            OperandType.InlineVar => 2,
            OperandType.InlineI8 or OperandType.InlineR => 8,
            OperandType.InlineSwitch => 4 + 4 * BitConverter.ToInt32(il, position),
            _ => 4
        };
    }
}
