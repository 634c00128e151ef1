/*
 * Defines a fixed palette of named colors and converts between three forms: the enum value, an
 * uppercase name string and a hex color code string. GetColor goes from enum to hex code.
 * TypeToString and StringToType convert to and from the uppercase name, so a value can be stored
 * as text and read back.
 */
using System;

namespace Brivitro.CommonModels.Enums;

public static class ColorPaletteEnum
{
    public enum ColorPalette
    {
        Green,
        Yellow,
        Orange,
        Red,
        Blue,
        Purple,
        Gray,
        LightBlue,
        SoftMint,
        VibrantPink,
        DeepIndigo,
        DarkTeal
    }

    /// <summary>
    /// Values outside the declared members, such as (ColorPalette)99, fall to the discard arm and
    /// get the same code as Green, so this method never throws.
    /// </summary>
    public static string GetColor(ColorPalette color)
        => color switch
        {
            ColorPalette.Green => "#66BD50",
            ColorPalette.Yellow => "#EBBC46",
            ColorPalette.Orange => "#EF934D",
            ColorPalette.Red => "#DE4841",
            ColorPalette.Blue => "#1D74F5",
            ColorPalette.Purple => "#AC80F7",
            ColorPalette.Gray => "#C3C9D0",
            ColorPalette.LightBlue => "#8AB6FA",
            ColorPalette.SoftMint => "#A4E5A6",
            ColorPalette.VibrantPink => "#AA336A",
            ColorPalette.DeepIndigo => "#3E1A74",
            ColorPalette.DarkTeal => "#197278",
            _ => "#66BD50"
        };

    /// <summary>
    /// The enum member name is uppercased, so LightBlue becomes "LIGHTBLUE", which StringToType
    /// accepts, so a value survives the round trip.
    /// </summary>
    public static string TypeToString(this ColorPalette color)
        => color.ToString().ToUpper();
    
    /// <summary>
    /// Matching is exact and case-sensitive: "LightBlue" or a null string reaches the discard arm
    /// and throws NotSupportedException rather than returning a default.
    /// </summary>
    public static ColorPalette StringToType(string color)
       => color switch
        {
            "GREEN" => ColorPalette.Green,
            "YELLOW" => ColorPalette.Yellow,
            "ORANGE" => ColorPalette.Orange,
            "RED" => ColorPalette.Red,
            "BLUE" => ColorPalette.Blue,
            "PURPLE" => ColorPalette.Purple,
            "GRAY" => ColorPalette.Gray,
            "LIGHTBLUE" => ColorPalette.LightBlue,
            "SOFTMINT" => ColorPalette.SoftMint,
            "VIBRANTPINK" => ColorPalette.VibrantPink,
            "DEEPINDIGO" => ColorPalette.DeepIndigo,
            "DARKTEAL" => ColorPalette.DarkTeal,
            _ => throw new NotSupportedException($"Color type: {color} is not supported")
        };
}
