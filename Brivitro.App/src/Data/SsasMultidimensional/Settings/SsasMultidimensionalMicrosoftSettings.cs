using System.Collections.Generic;

namespace Brivitro.App.Data.SsasMultidimensional.Settings
{
    /// <summary>
    /// Settings of the Analysis Services multidimensional import. CurrentSettings holds the ones in
    /// use.
    /// </summary>
    public class SsasMultidimensionalMicrosoftSettings
    {
        public static SsasMultidimensionalMicrosoftSettings CurrentSettings { get; set; } = new SsasMultidimensionalMicrosoftSettings();

        /// <summary>
        /// The object types (as their enum names) whose columns can be traced to the data source
        /// view columns they are bound to: dimensions and cubes.
        /// </summary>
        public List<string> ObjectTypesWhichSupportEasyColumnUsageLineage { get; set; } = new List<string> { "Dimension", "Cube" };
    }
}
