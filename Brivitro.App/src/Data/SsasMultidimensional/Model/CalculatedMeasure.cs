namespace Brivitro.App.Data.SsasMultidimensional.Model
{
    /// <summary>
    /// A calculated member created by a cube's MDX script (CREATE MEMBER ... AS ...), with the
    /// measure group and display folder its properties name, and the cube and database it belongs
    /// to.
    /// </summary>
    public class CalculatedMeasure
    {
        public string Name { get; set; }
        public string Expression { get; set; }
        public string AssociatedMeasureGroup { get; set; }
        public string DisplayFolder { get; set; }
        public string CubeName { get; set; }
        public string DatabaseName { get; set; }
    }
}
