/*
 * Converts the OpenAPI mode between stored strings, enum values and display labels, and lists the
 * selectable modes. Storage conversion is lenient: anything other than "MANUAL" is treated as URL
 * in both directions. As a result, None is never produced from a string and has no string of its
 * own.
 */
using System.Collections.Generic;

namespace Brivitro.App.Enums
{
    public static class OpenAPIModeEnum
    {
        public enum OpenAPIMode
        {
            None = 0,
            URL = 1,
            Manual = 2
        }

        public static OpenAPIMode StringToType(string connectionType)
        {
            switch (connectionType)
            {
                case "MANUAL":
                    return OpenAPIMode.Manual;
                case "URL":
                    return OpenAPIMode.URL;
                default:
                    // Unknown, null or differently cased input falls back to URL, not None.
                    return OpenAPIMode.URL;
            }
        }

        public static string TypeToString(OpenAPIMode? connectionType)
        {
            // Null and None both serialise as "URL", so reading the result back yields URL.
            if (connectionType == OpenAPIMode.Manual)
            {
                return "MANUAL";
            }
            else
            {
                return "URL";
            }
        }

        public static string TypeToStringForDisplay(OpenAPIMode? connectionType)
        {
            if (!connectionType.HasValue)
            {
                return null;
            }

            // None has no label here and returns null.
            switch (connectionType.GetValueOrDefault())
            {
                case OpenAPIMode.Manual:
                    return "Manual";
                case OpenAPIMode.URL:
                    return "URL";
            }

            return null;
        }

        /// <summary>
        /// None is left out, so only URL and Manual are offered for selection.
        /// </summary>
        public static Dictionary<OpenAPIMode, string> GetOpenApiModes()
        {
            return new Dictionary<OpenAPIMode, string>
            {
                {OpenAPIMode.URL, TypeToStringForDisplay(OpenAPIMode.URL)},
                {OpenAPIMode.Manual, TypeToStringForDisplay(OpenAPIMode.Manual)}
            };
        }
    }
}
