/*
 * Maps a visual container's formatting objects from layout JSON. Each top-level key holds a list,
 * matching a JSON array, and each element wraps a properties block. Title, header and tooltip
 * properties read nearly every setting through FontSize, and the header foreground through
 * LabelColor. The visualTooltip and visualHeaderTooltip keys share one element class, so both
 * deserialize to the same section-only shape.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Brivitro.MicrosoftModel.PowerBiModel.PBILayout.VisualModels.Config {
	/// <summary>
	/// A key missing from the JSON leaves its list null. A key present with an empty array gives an
	/// empty list.
	/// </summary>
	public class VcObjects {
		[JsonProperty("title")]
		public List<Title> Title { get; set; }

		[JsonProperty("visualHeader")]
		public List<VisualHeader> VisualHeader { get; set; }

		[JsonProperty("visualTooltip")]
		public List<VisualTooltip> VisualTooltip { get; set; }

		[JsonProperty("visualHeaderTooltip")]
		public List<VisualTooltip> VisualHeaderTooltip { get; set; }
	}

	public class Title {
		[JsonProperty("properties")]
		public TitleProperties Properties { get; set; }
	}

	/// <summary>
	/// Text, font, size, wrap and alignment all go through FontSize, so every one of those payloads
	/// must fit that type's shape.
	/// </summary>
	public class TitleProperties {
		[JsonProperty("show")]
		public FontSize Show { get; set; }

		[JsonProperty("text")]
		public FontSize Text { get; set; }

		[JsonProperty("fontFamily")]
		public FontSize FontFamily { get; set; }

		[JsonProperty("fontSize")]
		public FontSize FontSize { get; set; }

		[JsonProperty("titleWrap")]
		public FontSize TitleWrap { get; set; }

		[JsonProperty("alignment")]
		public FontSize Alignment { get; set; }
	}
	public class VisualHeader {
		[JsonProperty("properties")]
		public VisualHeaderProperties Properties { get; set; }
	}

	/// <summary>
	/// The button toggles and transparency read through FontSize. Only foreground uses LabelColor.
	/// </summary>
	public class VisualHeaderProperties {
		[JsonProperty("showDrillDownExpandButton")]
		public FontSize ShowDrillDownExpandButton { get; set; }

		[JsonProperty("transparency")]
		public FontSize Transparency { get; set; }

		[JsonProperty("foreground")]
		public LabelColor Foreground { get; set; }

		[JsonProperty("showVisualInformationButton")]
		public FontSize ShowVisualInformationButton { get; set; }

		[JsonProperty("showVisualWarningButton")]
		public FontSize ShowVisualWarningButton { get; set; }

		[JsonProperty("showVisualErrorButton")]
		public FontSize ShowVisualErrorButton { get; set; }

		[JsonProperty("showFocusModeButton")]
		public FontSize ShowFocusModeButton { get; set; }

		[JsonProperty("showOptionsMenu")]
		public FontSize ShowOptionsMenu { get; set; }

		[JsonProperty("showFilterRestatementButton")]
		public FontSize ShowFilterRestatementButton { get; set; }

		[JsonProperty("showSeeDataLayoutToggleButton")]
		public FontSize ShowSeeDataLayoutToggleButton { get; set; }

		[JsonProperty("showPinButton")]
		public FontSize ShowPinButton { get; set; }

		[JsonProperty("showTooltipButton")]
		public FontSize ShowTooltipButton { get; set; }
	}
	/// <summary>
	/// Element type for both tooltip lists in VcObjects. Its properties read only the section
	/// setting.
	/// </summary>
	public class VisualTooltip {
		[JsonProperty("properties")]
		public VisualHeaderTooltipProperties Properties { get; set; }
	}

	public class VisualHeaderTooltipProperties {
		[JsonProperty("section")]
		public FontSize Section { get; set; }
	}
}
