/*
 * Rounds an integer up to the next multiple of seven, or of a given step, never returning less
 * than the step; the three seven-based methods are identical.
 */
using System;

public class MultipleRounder
{
    public MultipleRounder()
    {
    }
    public static int RoundUpToMultipleOfSeven(int a)
    {
        int result;
        int b = 7;
        // Dividing as double keeps the fraction for Ceiling, e.g. 10 gives 10/7 ≈ 1.43, ceiling 2,
        // times 7 = 14.
        double d = Math.Ceiling(Convert.ToDouble(a) / b) * b;
        // Zero or negative input falls below seven, e.g. -10 gives -7, so it becomes 7.
        if (d < b)
            result = b;
        else
            result = Convert.ToInt32(Math.Round(d));
        return result;
    }
    public static int RoundUpToMinimumSeven(int a)
    {
        int result;
        int b = 7;
        double d = Math.Ceiling(Convert.ToDouble(a) / b) * b;
        if (d < b)
            result = b;
        else
            result = Convert.ToInt32(Math.Round(d));
        return result;
    }
    public static int RoundUpToSevenUnits(int a)
    {
        int result;
        int b = 7;
        double d = Math.Ceiling(Convert.ToDouble(a) / b) * b;
        if (d < b)
            result = b;
        else
            result = Convert.ToInt32(Math.Round(d));
        return result;
    }
    public static int custTime(int a, int custNum)
    {
        int result;
        // Same rounding with custNum as the step: a=10, custNum=4 gives 12.
        double d = Math.Ceiling(Convert.ToDouble(a) / custNum) * custNum;
        if (d < custNum)
            result = custNum;
        else
            result = Convert.ToInt32(Math.Round(d));
        return result;
    }
}
