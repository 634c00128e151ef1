/*
 * Holds profiling constants and works out from a configuration entry and the licence whether data
 * profiling runs. The mode comes from the Value of the KillerSwitchMode configuration, and the
 * boolean properties are read from that mode on each get.
 */
using Brivitro.App.DataProfiling.Enums;
using Brivitro.App.Licences;
using Brivitro.Repository.EntityFrameworkModel.Models;
using static Brivitro.App.DataProfiling.Enums.ConfigurationKillerSwitchEnum;

namespace Brivitro.App.DataProfiling.Services
{
    using Configuration = Brivitro.Repository.EntityFrameworkModel.Models.Configuration;
    public class DataProfilingManagerService : IDataProfilingManagerService
    {
        public const string SAMPLE_DATA = "S";//"S" STANDS FOR SAMPLE DATA!
        public const int CHAR_LENGTH_250_IN_REPOSITORY = 250;
        public const string STATS_SOURCE = "Profiling";
        /// <summary>
        /// A null KillerSwitchMode passes null on to GetEnumValue.
        /// </summary>
        public EnabledNoSaveEnum? KillerSwitchModeEnum { get => GetEnumValue(KillerSwitchMode?.Value); }
        public bool ProfilingEnabled { get => KillerSwitchModeEnum == EnabledNoSaveEnum.ENABLED; }
        public bool ProfilingNoSave { get => KillerSwitchModeEnum == EnabledNoSaveEnum.NOSAVE; }
        /// <summary>
        /// Profiling counts as disabled when the mode is neither ENABLED nor NOSAVE, null included,
        /// or when the licence lacks the DataProfiling functionality.
        /// </summary>
        public bool DataProfilingIsDisabled { get => !(KillerSwitchModeEnum == EnabledNoSaveEnum.ENABLED || KillerSwitchModeEnum == EnabledNoSaveEnum.NOSAVE) || !Functionalities.HasFunctionality(Brivitro.LicenseShared.Licenses.Enums.FunctionalityEnum.Functionality.DataProfiling); }
        public Configuration KillerSwitchMode { get; set; }
    }
}
