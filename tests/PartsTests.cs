/*
 * Calls the rounding and clock classes directly, checking that each rounding call lifts a number
 * to the next multiple of its step, with zero and negatives going up to one step, and that the
 * clock strings match the current time and date in long and short form.
 */
using System;
using Xunit;

public class PartsTests
{
	[Fact]
	public void MultipleRounderRoundsUpToSevens()
	{
		Assert.Equal(21, MultipleRounder.RoundUpToMultipleOfSeven(15));
		Assert.Equal(14, MultipleRounder.RoundUpToMultipleOfSeven(14));
		Assert.Equal(7, MultipleRounder.RoundUpToMultipleOfSeven(0));
		Assert.Equal(21, MultipleRounder.RoundUpToMinimumSeven(15));
		Assert.Equal(7, MultipleRounder.RoundUpToMinimumSeven(-3));
		Assert.Equal(14, MultipleRounder.RoundUpToSevenUnits(8));
		Assert.Equal(7, MultipleRounder.RoundUpToSevenUnits(0));
	}

	[Fact]
	public void MultipleRounderRoundsUpToACustomUnit()
	{
		Assert.Equal(21, MultipleRounder.custTime(15, 7));
		Assert.Equal(4, MultipleRounder.custTime(-5, 4));
		// A unit of 0 is expected to raise OverflowException rather than return.
		Assert.Throws<OverflowException>(() => MultipleRounder.custTime(15, 0));
	}

	[Fact]
	public void AlignmentMathRoundsUpToItsSteps()
	{
		Assert.Equal(15, AlignmentMath.RoundUpToFive(12));
		Assert.Equal(5, AlignmentMath.RoundUpToFive(0));
		Assert.Equal(9, AlignmentMath.RoundUpToThree(9));
		Assert.Equal(3, AlignmentMath.RoundUpToThree(-4));
		Assert.Equal(14, AlignmentMath.RoundUpToSeven(8));
		Assert.Equal(7, AlignmentMath.RoundUpToSeven(0));
		Assert.Equal(20, AlignmentMath.custTime(11, 10));
		Assert.Equal(10, AlignmentMath.custTime(-11, 10));
	}

	[Fact]
	public void HodinyAndKalendarGiveNowInBothFormats()
	{
		// The clock may tick between calls, so each string need only equal the one taken just
		// before or just after.
		DateTime before = DateTime.Now;
		string longTime = Hodiny.DejCas(true), shortTime = Hodiny.DejCas(false);
		string longDate = Kalendar.DejDatum(true), shortDate = Kalendar.DejDatum(false);
		DateTime after = DateTime.Now;
		Assert.Contains(longTime, new[] { before.ToLongTimeString(), after.ToLongTimeString() });
		Assert.Contains(shortTime, new[] { before.ToShortTimeString(), after.ToShortTimeString() });
		Assert.Contains(longDate, new[] { before.Date.ToLongDateString(), after.Date.ToLongDateString() });
		Assert.Contains(shortDate, new[] { before.Date.ToShortDateString(), after.Date.ToShortDateString() });
	}
}
