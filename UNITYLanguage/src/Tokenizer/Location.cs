/*
 * Where a token stands in the source, as Yylex.GetLocation reports it: the zero-based line, the
 * absolute offset, the column and the length of the match.
 */
namespace UNITY.Language.Tokenizer
{
	public class Location
	{
		public int line, offset, column, length;

		public Location(int line, int offset, int column, int length)
		{
			this.line = line; this.offset = offset; this.column = column; this.length = length;
		}

		/// <summary>
		/// The same numbers that Yylex's own error messages print.
		/// </summary>
		public override string ToString()
		{
			return "line " + line + " character " + column;
		}
	}
}
