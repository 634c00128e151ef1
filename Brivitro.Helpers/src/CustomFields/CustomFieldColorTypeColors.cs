/*
 * Holds a fixed set of color records and exposes them, in declaration order, as one shared list
 * built once in the static constructor. The first entry has empty name and value and image index
 * -1; the named colors that follow use image indexes 1 to 8.
 */
using System.Collections.Generic;

namespace Brivitro.Helpers.CustomFields
{
    public static class CustomFieldColorTypeColors
    {
        /// <summary>
        /// Entry with empty strings and index -1, placed first in the list.
        /// </summary>
        static readonly CustomFieldColorTypeColor colorDefault = new CustomFieldColorTypeColor("", "", -1);
        static readonly CustomFieldColorTypeColor colorBlue = new CustomFieldColorTypeColor("Blue", "Blue", 1);
        static readonly CustomFieldColorTypeColor colorGreen = new CustomFieldColorTypeColor("Green", "Green", 2);
        static readonly CustomFieldColorTypeColor colorRed = new CustomFieldColorTypeColor("Red", "Red", 3);
        static readonly CustomFieldColorTypeColor colorYellow = new CustomFieldColorTypeColor("Yellow", "Yellow", 4);
        static readonly CustomFieldColorTypeColor colorPurple = new CustomFieldColorTypeColor("Purple", "Purple", 5);
        static readonly CustomFieldColorTypeColor colorOrange = new CustomFieldColorTypeColor("Orange", "Orange", 6);
        static readonly CustomFieldColorTypeColor colorCyan = new CustomFieldColorTypeColor("Cyan", "Cyan", 7);
        static readonly CustomFieldColorTypeColor colorLime = new CustomFieldColorTypeColor("Lime", "Lime", 8);

        readonly static List<CustomFieldColorTypeColor> allColors;
        /// <summary>
        /// Returns the same List instance on each call, so a change one caller makes to it is seen
        /// by every other caller.
        /// </summary>
        public static List<CustomFieldColorTypeColor> AllColors => allColors;

        /// <summary>
        /// Static field initializers run in textual order before this body, so each entry is
        /// already set when the list is built.
        /// </summary>
        static CustomFieldColorTypeColors()
        {
            allColors = new List<CustomFieldColorTypeColor>()
            {
                colorDefault, colorBlue, colorGreen, colorRed, colorYellow, colorPurple, colorOrange, colorCyan, colorLime,
            };
        }
    }
}
