/*
 * Describes an Analysis Services multidimensional source by inheriting every answer and behaviour
 * of SsasTabularSupport and replacing only the type, panel, icon, command type, connection model
 * and synchronizer. Version reading, perspective listing and error display therefore run exactly
 * as for a tabular model.
 */
using System.Drawing;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.Data.SsasMultidimensional;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Shared.Enums;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    /// <summary>
    /// Support for an Analysis Services multidimensional database: reached on an Analysis
    /// Services server like a tabular model, and read through its object model (dimensions, cubes
    /// and data source views).
    /// </summary>
    internal class SsasMultidimensionalSupport : SsasTabularSupport, IDatabaseSupport
    {
        /// <summary>
        /// The inherited CheckVersion returns this property, so overriding it also changes what
        /// that method reports.
        /// </summary>
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.SsasMultidimensional;
        public override PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.SsasMultidimensional;
        public override Image TypeImage => Brivitro.Resources.Resources.ssas;

        /// <summary>
        /// Not virtual and not declared in the tabular base; a new three-element array is built on
        /// every call, so callers may change it freely.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes() => new[]
        {
            FilterObjectTypeEnum.FilterObjectType.Dimension,
            FilterObjectTypeEnum.FilterObjectType.Cube,
            FilterObjectTypeEnum.FilterObjectType.DataSourceView
        };

        public override Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands()
        {
            return Brivitro.Data.Commands.Enums.DatabaseType.SsasMultidimensional;
        }

        public override ConnectionBase GetXmlConnectionModel()
        {
            return new SsasMultidimensionalConnection();
        }

        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
        {
            return new SynchronizeSsasMultidimensional(synchronizeParameters);
        }
    }
}
