/*
 * Percentage helpers for a double ratio and for the integer share left after a fraction.
 */
using System;

namespace Brivitro.App.Helpers.Math;

public static class MathHelper
{
    public static double CalculatePercentage(double numerator, double denominator)
    {
        return 1d * numerator / denominator * 100;
    }

    public static int CalculatePercentageOneMinusFraction(int numerator, int denominator)
    {

        if (numerator >= denominator)
        {
            return 0;
        }
        else if (numerator == 0)
        {
            return 100;
        }
        // Integer division rounds down, and Max keeps a nonzero share from showing as 100: 1 of
        // 300 gives 0, raised to 1, returning 99.
        return 100 - System.Math.Max(100 * numerator / denominator, 1);
    }
}
