/*
 * Holds constant tooltip text for labels.
 */
namespace Brivitro.App.Tools
{
    public class LabelTooltips
    {
        #region General

        public const string DATABASE = "Database/data source in the Brivitro metadata repository ";

        #endregion
    }
}
