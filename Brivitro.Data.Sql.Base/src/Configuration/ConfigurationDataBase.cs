/*
 * Carries the settings shared by SQL command classes: progress reporting, connection type, file
 * suffix, timeout and related values. Most properties have protected setters, so only derived
 * classes fill them, while CommandsTimeout can be set by anyone.
 */
using Brivitro.Data.Sql.Base.Support.Actions;
using System;
using System.Data.Common;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Configuration
{
    public class ConfigurationDataBase
    {
        public Brivitro.Helpers.IProgressInvoker ProgressInvoker { get; }

        public ConfigurationDataBase(Brivitro.Helpers.IProgressInvoker progressInvoker)
        {
            ProgressInvoker = progressInvoker;
        }

        /// <summary>
        /// Chains to the progress-only constructor, so ProgressInvoker is set before the connection
        /// type and suffix.
        /// </summary>
        public ConfigurationDataBase(Type connectionType, string filenameSuffixByConnectionType, Brivitro.Helpers.IProgressInvoker progressInvoker) : this(progressInvoker)
        {
            ConnectionType = connectionType;
            FilenameSuffixByConnectionType = filenameSuffixByConnectionType;
        }

        public string ConnectionString { get; protected set; }
        public string SqlFilesPath { get; protected set; }
        public Assembly Assembly { get; protected set; }
        public Type ConnectionType { get; protected set; }
        public int CommandsTimeout { get; set; }
        public string FilenameSuffixByConnectionType { get; protected set; }
        public string CommandsSeparator { get; protected set; }

        /// <summary>
        /// Returns the suffix only for an exact type match. A configuration built for one
        /// connection type returns an empty string when asked about any other type, including a
        /// type derived from it.
        /// </summary>
        public string GetSuffix(Type suffixConnectionType)
        {
            if (ConnectionType == suffixConnectionType)
                return FilenameSuffixByConnectionType;
            else
                return string.Empty;
        }

    }
}
