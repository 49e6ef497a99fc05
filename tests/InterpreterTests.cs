/*
 * Run ties Write and Start together: it writes the source to a temporary file, starts dotnet on
 * UNITYLanguage.dll with it, closes input, drains both output streams, waits up to 20 seconds and
 * returns standard output followed by standard error. Most assertions match the final memory, one
 * line per variable sorted by name, followed by the fixed-point line. The -b test and the usage
 * test drive the process directly.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Xunit;

// Each test runs the built interpreter in a child process, since the program state is one
// instance per run, from the test output folder, where the part DLLs lie too.
public class InterpreterTests
{
	static string Write(string source)
	{
		string path = Path.GetTempFileName();
		File.WriteAllText(path, source);
		return path;
	}

	static Process Start(string args)
	{
		ProcessStartInfo info = new ProcessStartInfo("dotnet", "UNITYLanguage.dll " + args);
		// The relative UNITYLanguage.dll is resolved from the test output folder.
		info.WorkingDirectory = AppContext.BaseDirectory;
		info.RedirectStandardInput = info.RedirectStandardOutput = info.RedirectStandardError = true;
		return Process.Start(info);
	}

	static string Run(string source, string options = "")
	{
		string path = Write(source);
		Process p = Start(options + " " + path);
		// Closing input at once means the child never receives an input line.
		p.StandardInput.Close();
		// Both streams are drained before waiting, so a full pipe cannot stall the child while the
		// test waits on it.
		Task<string> err = p.StandardError.ReadToEndAsync();
		Task<string> output = p.StandardOutput.ReadToEndAsync();
		// A program that never reaches its fixed point is stopped, and gives what it printed.
		if (!p.WaitForExit(20000)) p.Kill();
		// Waits for the killed process to end before the file is deleted and the output read.
		p.WaitForExit();
		File.Delete(path);
		return output.Result + err.Result;
	}

	[Fact]
	public void RunsToTheFixedPointAndPrintsTheFinalMemory()
	{
		// x climbs 0, 1, 2, 3; at 3 the guard fails and memory stops changing.
		string output = Run("Program Count\ndeclare x : integer\nassign x := x + 1 if x < 3\nend\n");
		Assert.EndsWith("x = 3\nFixed Piont Reached\n", output);
	}

	[Fact]
	public void NoFileOrAMissingOnePrintsTheUsageAndFails()
	{
		// With no argument the path stays null, and a missing file fails File.Exists; both give
		// the usage text and exit code 1.
		foreach (string args in new[] { "", "-m nothere.unity" })
		{
			Process p = Start(args);
			Assert.StartsWith("usage: UNITYLanguage", p.StandardOutput.ReadToEnd());
			p.WaitForExit();
			Assert.Equal(1, p.ExitCode);
		}
	}

	[Fact]
	public void DeclaresIntegersBooleansAndArraysWithTheirBounds()
	{
		string output = Run(@"Program D
declare
	n, n : integer;
	ok : boolean;
	m, k : array [1..2, 0..2] of boolean;
	v : array [2..4] of integer
assign
	v[4] := 7 || v[3] := true || k[2, 2] := true
end");
		Assert.StartsWith("Error: Trying to declare variable with the same name as previously declared.\n", output);
		// The duplicate n only prints an error; k[2, 2] ends k's second row, and v[4] is the third
		// element of 2..4.
		Assert.Contains("k = [[False, False, False], [False, False, True]]\nm = [[False, False, False], [False, False, False]]\n"
			+ "n = 0\nok = False\nv = [0, 0, 7]\nFixed", output);
	}

	[Fact]
	public void InitiallyRunsItsStatementsInOrderBeforeTheAssignSection()
	{
		// Initially statements run in order, so y sees x = 5, and z = 5 * 6.
		string output = Run("Program I\ndeclare x, y, z : integer\ninitially x := 5 [] y := x + 1\nassign z := x * y\nend");
		Assert.EndsWith("x = 5\ny = 6\nz = 30\nFixed Piont Reached\n", output);
	}

	[Fact]
	public void EnumeratedParallelAndConditionalAssignmentsReadTheOldValues()
	{
		string output = Run(@"Program A
declare
	a, b, c, d, e, f : integer;
	t : array [0..1] of integer
initially
	a, b := 1, 2
	[] a, b := b, a
	[] c := a || d := c + 10 || t[0] := 1 || f := t[0] + 5
assign
	e := 1 if a > b ~ 2 if a < b
end");
		// a, b := b, a swaps to 2, 1; the '||' group reads old values, so d = 0 + 10 and f = 0 +
		// 5.
		Assert.EndsWith("a = 2\nb = 1\nc = 2\nd = 10\ne = 1\nf = 5\nt = [1, 0]\nFixed Piont Reached\n", output);
	}

	[Fact]
	public void GuardsThatHoldMustGiveTheSameValues()
	{
		string output = Run("Program G\ndeclare x, y, z : integer\nassign x := 1 if true ~ 2 if true || y := 3 if true ~ 3 if 1 < 2\n[] z := 2 if true ~ 1 + true if true\nend");
		// x's guards both hold with 1 and 2, and z's with 2 and 1 + true, so both stay 0 and the
		// message is printed; y's agree on 3.
		Assert.StartsWith("corresponding simple-expr-lists don't have the same value\n", output);
		Assert.EndsWith("corresponding simple-expr-lists don't have the same value\nx = 0\ny = 3\nz = 0\nFixed Piont Reached\n", output);
	}

	[Fact]
	public void OperatorsFollowTheirPrecedenceAndAssociativity()
	{
		string output = Run(@"Program P
declare x, y, z : integer; b : boolean
assign x := 2 + 3 * 4 ^ 2 - -1 || y := 10 - 4 - 3 || z := 7 div 2 + 7 mod 3 + 2 ^ 3 ^ 2
	|| b := not 1 > 2 and true or false
end");
		// x = 2 + 48 - (-1) = 51, y = (10 - 4) - 3, z = 3 + 1 + 2 ^ 9 = 516, b = ((not (1 > 2))
		// and true) or false.
		Assert.EndsWith("b = True\nx = 51\ny = 3\nz = 516\nFixed Piont Reached\n", output);
	}

	[Fact]
	public void QuantifiedStatementAssignmentAndExpressionSortAnArray()
	{
		string output = Run(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "sort.unity")));
		Assert.EndsWith("a = [0, 1, 3, 4, 7, 8]\nsmallest = 0\nFixed Piont Reached\n", output);
	}

	[Fact]
	public void BuiltInFunctionsAreKnownByTheirShortNames()
	{
		string output = Run(@"Program F
declare x, y, r, m, u, w : integer; e, o : boolean
assign x := Max(3, 9, 4) || y := Add(2, 5) || e := Even(4) || o := Odd(-3) || r := Random(5, 6)
	|| m := << Min i : false :: i >> || u := Add(1) || w := Add(1 + true, 2)
end");
		// Random(5, 6) is expected to give 5, Min over an empty range int.MaxValue, and Add with
		// one argument or with 1 + true, 0.
		Assert.EndsWith("e = True\nm = 2147483647\no = True\nr = 5\nu = 0\nw = 0\nx = 9\ny = 7\nFixed Piont Reached\n", output);
	}

	[Fact]
	public void ImportRegistersALibrarysFunctionsByShortAndFullName()
	{
		string output = Run(@"Program Im
import ""MultipleRounder.dll"", ""AlignmentMath.dll"", ""XxX.dll""
declare x, y : integer
assign x := custTime(15, 7) || y := AlignmentMath.custTime(11, 10)
end");
		// Found DLLs are listed by their full path in the output folder and the missing one by its
		// bare name; the short custTime is MultipleRounder's, taking 15 up to 21.
		Assert.StartsWith("importing libraries.....\n" + Path.Combine(AppContext.BaseDirectory, "MultipleRounder.dll") + "\n"
			+ Path.Combine(AppContext.BaseDirectory, "AlignmentMath.dll") + "\nXxX\n", output);
		Assert.EndsWith("x = 21\ny = 20\nFixed Piont Reached\n", output);
	}

	[Fact]
	public void OptionMPrintsTheMemoryAfterEachStatement()
	{
		string output = Run("Program M\ndeclare x : integer\ninitially x := 1\nassign x := 2\nend", "-m");
		// Three snapshots precede the final memory: x = 1 after initially, then x = 2 twice.
		Assert.Equal("x = 1\nx = 2\nx = 2\nx = 2\nFixed Piont Reached\n", output);
	}

	const string Ranges = @"Program E
declare n, s : integer; a, c : array [0..9] of integer
initially n := 3
assign << || i : i < 3 :: << || j : j = i :: c[j] := n >> >> [] << || i : i < n :: a[i] := 1 >> [] n := 5 [] s := << + i : true :: i >>
end";

	[Fact]
	public void QuantifiedRangesAreEvaluatedOnceOverZeroToAHundred()
	{
		// With i over 0..100, a keeps the range fixed by n = 3 though n later becomes 5, c shows n
		// = 5, and s = 0 + 1 + ... + 100 = 5050.
		Assert.EndsWith("a = [1, 1, 1, 0, 0, 0, 0, 0, 0, 0]\nc = [5, 5, 5, 0, 0, 0, 0, 0, 0, 0]\nn = 5\ns = 5050\nFixed Piont Reached\n", Run(Ranges));
	}

	[Fact]
	public void OptionsEMinAndMaxReevaluateAndSetTheRanges()
	{
		// With -min 1 -max 4 and re-evaluation, i < n covers 1..4 once n = 5, c gets indices 1 and
		// 2, and s = 1 + 2 + 3 + 4 = 10.
		Assert.EndsWith("a = [0, 1, 1, 1, 1, 0, 0, 0, 0, 0]\nc = [0, 5, 5, 0, 0, 0, 0, 0, 0, 0]\nn = 5\ns = 10\nFixed Piont Reached\n", Run(Ranges, "-e -min 1 -max 4"));
	}

	[Fact]
	public void OptionBWaitsForALineAfterEachStatementUntilRun()
	{
		Process p = Start("-b " + Write("Program B\ndeclare x : integer\nassign x := 1 [] x := 1\nend"));
		try
		{
			// Under -b the child must still be waiting after 1.5 seconds, and only the line run
			// lets it finish.
			Assert.False(p.WaitForExit(1500));
			p.StandardInput.WriteLine("run");
			p.StandardInput.Flush();
			Assert.True(p.WaitForExit(20000));
			Assert.EndsWith("x = 1\nFixed Piont Reached\n", p.StandardOutput.ReadToEnd());
		}
		finally
		{
			if (!p.HasExited) p.Kill();
		}
	}

	[Fact]
	public void ASyntaxErrorIsReportedAtItsTokenAndNothingIsExecuted()
	{
		string output = Run("Program S\ndeclare x, x : integer\ninitially x := 2\nassign\n\tx := 1 ;\nend");
		Assert.Equal("Syntax error at line 4 character 8: expected 'end', found ';'\n"
			+ "Error: Trying to declare variable with the same name as previously declared.\n", output);
	}

	[Fact]
	public void ALexicalErrorIsReportedAndTheCharacterSkipped()
	{
		string output = Run("Program L\ndeclare x : integer\nassign x := 1 # \nend\n");
		Assert.Contains("x = 1\nFixed Piont Reached\n", output);
		Assert.Contains("Lexical error - Illegal character: # at line 2 character 14 of input", output);
	}
}
