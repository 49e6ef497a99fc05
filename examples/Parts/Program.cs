using System;

// Prints what each rounding call of the two rounding classes gives for the number on the command
// line (the custom unit is 10), then the time and the date in both formats.
public class Program
{
	public static void Main(string[] args)
	{
		int n = int.Parse(args[0]);
		Console.WriteLine("MultipleRounder.RoundUpToMultipleOfSeven: " + MultipleRounder.RoundUpToMultipleOfSeven(n));
		Console.WriteLine("MultipleRounder.RoundUpToMinimumSeven: " + MultipleRounder.RoundUpToMinimumSeven(n));
		Console.WriteLine("MultipleRounder.RoundUpToSevenUnits: " + MultipleRounder.RoundUpToSevenUnits(n));
		Console.WriteLine("MultipleRounder.custTime(n, 10): " + MultipleRounder.custTime(n, 10));
		Console.WriteLine("AlignmentMath.RoundUpToFive: " + AlignmentMath.RoundUpToFive(n));
		Console.WriteLine("AlignmentMath.RoundUpToThree: " + AlignmentMath.RoundUpToThree(n));
		Console.WriteLine("AlignmentMath.RoundUpToSeven: " + AlignmentMath.RoundUpToSeven(n));
		Console.WriteLine("AlignmentMath.custTime(n, 10): " + AlignmentMath.custTime(n, 10));
		Console.WriteLine("Hodiny.DejCas: " + Hodiny.DejCas(true) + " / " + Hodiny.DejCas(false));
		Console.WriteLine("Kalendar.DejDatum: " + Kalendar.DejDatum(true) + " / " + Kalendar.DejDatum(false));
	}
}
