/*
 * Picks a name that avoids existing ones. It returns the default title if that is free, and
 * otherwise the title followed by one more than the highest number already found.
 */
using System.Collections.Generic;

namespace Brivitro.App.Tools
{
    public class FindingNewName
    {
        public static string GetNewName(bool notExists, string defaultTitle, List<string> foundNumbers)
        {
            if (notExists) return defaultTitle;
            List<int> listOfInts = new List<int>();

            foreach (string foundNumber in foundNumbers)
            {
                // A failed parse sets the value to 0, so text that is not a number counts as 0.
                int.TryParse(foundNumber, out int convertedNumber);
                listOfInts.Add(convertedNumber);
            }

            int numberToBeUsed;
            if (listOfInts.Count == 0)
            {
                numberToBeUsed = 2;
            }
            else
            {
                // Adding 1 makes 2 the lowest possible result. For example, found {"x", "3"}
                // becomes {0, 1, 3} and gives "Name (4)".
                listOfInts.Add(1);
                listOfInts.Sort();
                numberToBeUsed = listOfInts[listOfInts.Count - 1] + 1;
            }

            // This is reached only when adding one to int.MaxValue wrapped to a negative number.
            // The code then takes the value just after the first gap in the sorted list, so {1, 5,
            // int.MaxValue} gives 2.
            if (numberToBeUsed < 0)
            {
                for (int i = 0; i < listOfInts.Count; i++)
                {
                    if (i >= listOfInts.Count - 1 || listOfInts[i] + 1 < listOfInts[i + 1])
                    {
                        numberToBeUsed = listOfInts[i] + 1;
                        break;
                    }
                }
            }

            if (numberToBeUsed > 1)
                return $"{defaultTitle} ({numberToBeUsed})";
            return defaultTitle;
        }
    }
}
