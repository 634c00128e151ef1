using System;
using System.Collections.Generic;

namespace Brivitro.App.UserControls.Columns
{
    /// <summary>
    /// Orders ordinal positions as numbers, part by part, so "2" comes before "10" and a nested
    /// column's position "3.1" comes right after "3". Parts that are not numbers are compared as
    /// text; an empty position comes first.
    /// </summary>
    public class OrdinalPositionComparer : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            if (string.IsNullOrEmpty(x) || string.IsNullOrEmpty(y))
            {
                return string.IsNullOrEmpty(x).CompareTo(string.IsNullOrEmpty(y)) * -1;
            }

            string[] xParts = x.Split('.');
            string[] yParts = y.Split('.');
            for (int i = 0; i < Math.Min(xParts.Length, yParts.Length); i++)
            {
                int result = int.TryParse(xParts[i], out int xNumber) && int.TryParse(yParts[i], out int yNumber)
                    ? xNumber.CompareTo(yNumber)
                    : string.Compare(xParts[i], yParts[i], StringComparison.OrdinalIgnoreCase);
                if (result != 0)
                {
                    return result;
                }
            }

            return xParts.Length.CompareTo(yParts.Length);
        }
    }
}
