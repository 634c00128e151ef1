namespace Brivitro.App.Tools
{
    /*
     * Check if checkbox in Excel file is true
     * Possible values: true, checked, 1, y, yes
     */
    public static class CheckboxValues
    {
        public static bool IsPositive(string data)
        {
            if (string.IsNullOrEmpty(data))
            {
                return false;
            }

            // Values are lower-cased with the current culture and not trimmed, so " yes" is false.
            // Null or empty is false.
            string value = data.ToLower();
            return value.Equals("true")
                || value.Equals("checked")
                || value.Equals("y")
                || value.Equals("yes")
                || value.Equals("1");
        }
    }
}
