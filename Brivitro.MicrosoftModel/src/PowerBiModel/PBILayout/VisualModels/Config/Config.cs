/*
 * Typed shape of a visual's config JSON as read by Json.NET: a name, a list of layouts each
 * carrying a position, and a singleVisual block. That block holds the visual type, its query and
 * column settings, and its formatting objects. JsonProperty maps each member to its JSON key, and
 * with default settings any key that has no matching member is ignored on read. Members marked
 * NullValueHandling.Ignore stay null when absent and are left out when written.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivitro.MicrosoftModel.PowerBiModel.PBILayout.VisualModels.Config
{
    public class Config
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("layouts")]
        public List<Layout> Layouts { get; set; }

        [JsonProperty("singleVisual")]
        public SingleVisual SingleVisual { get; set; }
    }

    public class Layout
    {
        [JsonProperty("id")]
        public string Id { get; set; }
        
        [JsonProperty("position")]
        public Position Position { get; set; }
    }

    /// <summary>
    /// X, Y, Width and Height are plain doubles, so a missing key reads as 0. Z and TabOrder are
    /// nullable, so a missing key stays null and can be told apart from an explicit 0.
    /// </summary>
    public class Position
    {
        [JsonProperty("x")]
        public double X { get; set; }

        [JsonProperty("y")]
        public double Y { get; set; }

        [JsonProperty("z", NullValueHandling = NullValueHandling.Ignore)]
        public double? Z { get; set; }

        [JsonProperty("width")]
        public double Width { get; set; }

        [JsonProperty("height")]
        public double Height { get; set; }

        [JsonProperty("tabOrder", NullValueHandling = NullValueHandling.Ignore)]
        public long? TabOrder { get; set; }
    }

    public class SingleVisual
    {
        [JsonProperty("visualType")]
        public string VisualType { get; set; }

        [JsonProperty("projections")]
        public Projections Projections { get; set; }

        [JsonProperty("prototypeQuery")]
        public PrototypeQuery PrototypeQuery { get; set; }

        [JsonProperty("columnProperties")]
        public ColumnProperties ColumnProperties { get; set; }

        /// <summary>
        /// Both flags in this class are plain bools, so a missing key reads as false, the same as
        /// an explicit false.
        /// </summary>
        [JsonProperty("drillFilterOtherVisuals")]
        public bool DrillFilterOtherVisuals { get; set; }

        [JsonProperty("hasDefaultSort")]
        public bool HasDefaultSort { get; set; }

        [JsonProperty("objects")]
        public Objects Objects { get; set; }

        [JsonProperty("vcObjects")]
        public VcObjects VcObjects { get; set; }
    }

    /// <summary>
    /// Binds only the column entry whose key is exactly "Sum(Sales.Amount)". Entries under any
    /// other column key have no member here and are dropped when read.
    /// </summary>
    public class ColumnProperties
    {
        [JsonProperty("Sum(Sales.Amount)")]
        public SumSalesAmount SumSalesAmount { get; set; }
    }

    public class SumSalesAmount
    {
        [JsonProperty("displayName")]
        public string DisplayName { get; set; }
    }

    public class Objects
    {
        /// <summary>
        /// Each formatting category is a list, so the JSON must hold an array under each key even
        /// for a single entry. A lone object there fails to deserialize.
        /// </summary>
        [JsonProperty("categoryAxis")]
        public List<CategoryAxi> CategoryAxis { get; set; }

        [JsonProperty("dataPoint")]
        public List<DataPoint> DataPoint { get; set; }

        [JsonProperty("legend")]
        public List<Legend> Legend { get; set; }

        [JsonProperty("valueAxis")]
        public List<ValueAxi> ValueAxis { get; set; }
        
        [JsonProperty("general")]
        public List<General> General { get; set; }
        
        [JsonProperty("labels")]
        public List<Label> Labels { get; set; }
    }

    public class CategoryAxi
    {
        [JsonProperty("properties")]
        public CategoryAxiProperties Properties { get; set; }
    }

    public class CategoryAxiProperties
    {
        [JsonProperty("preferredCategoryWidth")]
        public FontSize PreferredCategoryWidth { get; set; }

        [JsonProperty("labelColor")]
        public LabelColor LabelColor { get; set; }

        [JsonProperty("titleColor")]
        public LabelColor TitleColor { get; set; }

        [JsonProperty("titleFontFamily")]
        public FontSize TitleFontFamily { get; set; }

        [JsonProperty("titleFontSize")]
        public FontSize TitleFontSize { get; set; }

        [JsonProperty("fontSize")]
        public FontSize FontSize { get; set; }
    }

    /// <summary>
    /// Generic holder for a value written as an expr wrapping a Literal. It is reused for category
    /// widths, font families and colours, not only for font sizes.
    /// </summary>
    public class FontSize
    {
        [JsonProperty("expr")]
        public ValueClass Expr { get; set; }
    }

    public class ValueClass
    {
        [JsonProperty("Literal")]
        public Literal Literal { get; set; }
    }

    public class Literal
    {
        /// <summary>
        /// The literal is held as a string, and turning it into a number or colour is left to
        /// whoever reads it.
        /// </summary>
        [JsonProperty("Value")]
        public string Value { get; set; }
    }
    public class LabelColor
    {
        [JsonProperty("solid")]
        public LabelColorSolid Solid { get; set; }
    }

    public class LabelColorSolid
    {
        [JsonProperty("color")]
        public FontSize Color { get; set; }
    }

    /// <summary>
    /// Selector stays null for an entry without one and is then omitted when written.
    /// </summary>
    public class DataPoint
    {
        [JsonProperty("properties")]
        public DataPointProperties Properties { get; set; }

        [JsonProperty("selector", NullValueHandling = NullValueHandling.Ignore)]
        public Selector Selector { get; set; }
    }

    public class DataPointProperties
    {
        [JsonProperty("fill")]
        public Fill Fill { get; set; }
    }

    public class Fill
    {
        [JsonProperty("solid")]
        public FillSolid Solid { get; set; }
    }

    public class FillSolid
    {
        [JsonProperty("color")]
        public Color Color { get; set; }
    }

    public class Color
    {
        [JsonProperty("expr")]
        public PurpleExpr Expr { get; set; }
    }

    /// <summary>
    /// A colour expression may carry a ThemeDataColor, a Conditional, or both. Each absent one
    /// stays null and is omitted when written.
    /// </summary>
    public class PurpleExpr
    {
        [JsonProperty("ThemeDataColor", NullValueHandling = NullValueHandling.Ignore)]
        public ThemeDataColor ThemeDataColor { get; set; }

        [JsonProperty("Conditional", NullValueHandling = NullValueHandling.Ignore)]
        public Conditional Conditional { get; set; }
    }

    public class Conditional
    {
        [JsonProperty("Cases")]
        public List<Case> Cases { get; set; }
    }
}
