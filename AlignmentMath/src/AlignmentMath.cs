/*
 * Rounds an integer up to the next multiple of a step and never returns less than one step.
 */
using System;

public class AlignmentMath{
    public static int RoundUpToFive(int value){
        int step = 5;
        // For example, 12 over step 5 is 2.4, whose ceiling is 3, giving 15.
        int ans = (int)Math.Ceiling((double)value/step)*step;
        return ans < step? step: ans;
    }
    public static int RoundUpToThree(int value){
        int step = 3;
        int ans = (int)Math.Ceiling((double)value/step)*step;
        return ans < step? step: ans;
    }
    public static int RoundUpToSeven(int value){
        int step = 7;
        int ans = (int)Math.Ceiling((double)value/step)*step;
        return ans < step? step: ans;
    }
    
    public static int custTime(int value, int custNum){
        int ans = (int)Math.Ceiling((double)value/custNum)*custNum;
        // Zero or negative input rounds to 0 or below, so it is raised to custNum.
        return ans < custNum? custNum: ans;
    }
}
