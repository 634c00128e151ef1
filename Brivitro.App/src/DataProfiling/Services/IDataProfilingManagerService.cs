/*
 * Exposes the profiling kill switch: the raw Configuration entry is settable, while the nullable
 * enum mode and the enabled, no-save and disabled flags are read-only.
 */
using Brivitro.App.DataProfiling.Enums;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.DataProfiling.Services
{
    using Configuration = Brivitro.Repository.EntityFrameworkModel.Models.Configuration;
    public interface IDataProfilingManagerService
    {
        ConfigurationKillerSwitchEnum.EnabledNoSaveEnum? KillerSwitchModeEnum { get; }
        bool ProfilingEnabled { get; }
        bool ProfilingNoSave { get; }
        bool DataProfilingIsDisabled { get; }
        Configuration KillerSwitchMode { get; set; }
    }
}
