/*
 * Scans characters from a TextReader with a table-driven longest-match automaton and hands token
 * codes to the parser through the yyInput methods. advance calls yylex, which reads characters
 * through yy_advance into a growing char buffer and walks the packed tables yy_cmap, yy_rmap and
 * yy_nxt. At a dead end, yylex rewinds to the last accepting state and runs that state's action.
 * An action either returns a token code, setting val for tokens that carry a value, or drops the
 * match and starts over, sometimes after switching lexical state for comments and strings. Line
 * and column counters are updated in yy_mark_start and by newline actions, and GetLocation reads
 * them after each advance.
 */
using System;
using System.IO;
using UNITY.Language.Parser;
using UNITY.Language.Parser.yyParser;

namespace UNITY.Language.Tokenizer
{
	public class Yylex : yyInput
	{
		public const int YYEOF = -1;
		private const int YY_BUFFER_SIZE = 512;
		private const int YY_F = -1;
		private const int YY_NO_STATE = -1;
		private const int YY_NOT_ACCEPT = 0;
		private const int YY_START = 1;
		private const int YY_END = 2;
		private const int YY_NO_ANCHOR = 4;
		/// <summary>
		/// Pseudo-symbols outside the character range: 128 is fed as the first symbol of a match
		/// that begins a line, and 129 is returned by yy_advance at end of input.
		/// </summary>
		private const int YY_BOL = 128;
		private const int YY_EOF = 129;

		/// <summary>
		/// Describes the most recent match: a zero-based line, the absolute offset, the column and
		/// the matched length. yyline counts only the line breaks before the match start. The
		/// column is measured from current_line_start: a newline action at offset 10 sets it to 11,
		/// so a match at offset 14 gets column 3.
		/// </summary>
		public object GetLocation()
		{
			return new Location(this.yyline, this.yychar, this.yychar - this.current_line_start, this.yytext().Length);
		}

		/// <summary>
		/// Returns false once yylex reports end of input with -1, and token() then also yields -1.
		/// </summary>
		public bool advance() 
		{
			this.current_token = this.yylex();
			return this.current_token != YYEOF;
		}
		
		public int token() 
		{
			return this.current_token;
		}
		
		/// <summary>
		/// val is assigned only by actions for tokens that carry a value, so after any other token
		/// it still holds the earlier value.
		/// </summary>
		public object value() 
		{
			return this.val;
		}

		/// <summary>
		/// The private constructor sets up the buffer and counters first, then the reader is
		/// checked.
		/// </summary>
		public Yylex(TextReader reader) : this()
		{
			if (reader == null)
			{
				throw new Exception("Error: Bad input stream initializer.");
			}
			this.yy_reader = reader;
		}

		private int current_token;

		private object val;

		private TextReader yy_reader;

		/// <summary>
		/// Buffer positions keep start &lt;= end &lt;= index &lt;= read: index is the next
		/// character to scan, read is the count of valid characters, start begins the current match
		/// and end closes its longest accepted prefix.
		/// </summary>
		private int yy_buffer_index;

		private int yy_buffer_read;

		private int yy_buffer_start;

		private int yy_buffer_end;

		private char[] yy_buffer;

		/// <summary>
		/// Absolute offset of the current match start, advanced in yy_mark_start.
		/// </summary>
		private int yychar;

		/// <summary>
		/// Line breaks consumed before the current match start, with "\r\n" counted once, starting
		/// from 0.
		/// </summary>
		private int yyline;

		/// <summary>
		/// When set, the next match starts by feeding the 128 pseudo-symbol instead of a character,
		/// so beginning-of-line rules can match. yy_to_mark sets it.
		/// </summary>
		private bool yy_at_bol;

		private int yy_lexical_state;

		/// <summary>
		/// Offset just past the last newline matched by a newline action. Columns are yychar minus
		/// this value.
		/// </summary>
		private int current_line_start;

		private bool yy_eof_done;

		/// <summary>
		/// Lexical states index yy_state_dtrans and are switched with yybegin: actions 39 and 40
		/// enter 1 and 2, action 22 enters 3, and several actions return to 0.
		/// </summary>
		private const int COMMENT2 = 2;

		private const int COMMENT1 = 1;

		private const int YYINITIAL = 0;

		private const int STRING = 3;

		/// <summary>
		/// Start state of the automaton for each lexical state.
		/// </summary>
		private static readonly int[] yy_state_dtrans = new int[]
		{
			0,
			67,
			72,
			64
		};

		/// <summary>
		/// Keeps a '\r' that ended the previously counted text, so a following '\n' is not counted
		/// as a second line, even across two calls of yy_mark_start.
		/// </summary>
		private bool yy_last_was_cr;

		/// <summary>
		/// Starts with a 512-char buffer, all positions zero, at the beginning of a line and in
		/// lexical state 0.
		/// </summary>
		private Yylex() 
		{
			this.yy_buffer = new char[YY_BUFFER_SIZE];
			this.yy_buffer_read = 0;
			this.yy_buffer_index = 0;
			this.yy_buffer_start = 0;
			this.yy_buffer_end = 0;
			this.yychar = 0;
			this.yyline = 0;
			this.yy_at_bol = true;
			this.yy_lexical_state = YYINITIAL;
		}

		private void yybegin(int state) 
		{
			this.yy_lexical_state = state;
		}

		/// <summary>
		/// Returns the next character as an int, or 129 when the reader yields nothing more. When
		/// the buffer is used up, it first moves the text from yy_buffer_start onward to the front,
		/// so the current match survives a refill, and then reads more. The buffer is doubled only
		/// when the current match fills all of it.
		/// </summary>
		private int yy_advance() 
		{
			if (this.yy_buffer_index < this.yy_buffer_read) 
			{
				return this.yy_buffer[this.yy_buffer_index++];
			} 
			// For example, with start 300 and read 512, the 212 kept characters move to 0..211,
			// every position drops by 300, and the next read fills from 212.
			if (this.yy_buffer_start != 0) 
			{
				int source = this.yy_buffer_start;
				int dest = 0;
				while (source < this.yy_buffer_read) 
				{
					this.yy_buffer[dest] = this.yy_buffer[source];
					source++;
					dest++;
				}
				this.yy_buffer_end -= this.yy_buffer_start;
				this.yy_buffer_start = 0;
				this.yy_buffer_read = dest;
				this.yy_buffer_index = dest;
				int count = this.yy_reader.Read(this.yy_buffer, this.yy_buffer_read, this.yy_buffer.Length - this.yy_buffer_read);
				// End of input here still leaves the kept text in place for the pending match.
				if (count <= 0) 
				{
					return YY_EOF;
				}
				this.yy_buffer_read += count;
			}
			// Reached when start is already 0. It reads until at least one character lies beyond
			// index, doubling the buffer if index has reached its length.
			while (this.yy_buffer_index >= this.yy_buffer_read) 
			{
				if (this.yy_buffer_index >= this.yy_buffer.Length) 
				{
					this.yy_buffer = this.yy_double(this.yy_buffer);
				}
				int count = this.yy_reader.Read(this.yy_buffer, this.yy_buffer_read, this.yy_buffer.Length - this.yy_buffer_read);
				if (count <= 0) 
				{
					return YY_EOF;
				}
				this.yy_buffer_read += count;
			}
			return this.yy_buffer[this.yy_buffer_index++];
		}

		/// <summary>
		/// Drops one trailing '\n' and then one '\r' from the match end, so "\r\n", "\n" or "\r" is
		/// removed. It applies to rules whose accept flag has the YY_END bit.
		/// </summary>
		private void yy_move_end() 
		{
			if (this.yy_buffer_end > this.yy_buffer_start && '\n' == this.yy_buffer[this.yy_buffer_end - 1]) 
			{
				this.yy_buffer_end--;
			}
			if (this.yy_buffer_end > this.yy_buffer_start && '\r' == this.yy_buffer[this.yy_buffer_end - 1]) 
			{
				this.yy_buffer_end--;
			}
		}

		/// <summary>
		/// Begins a new match at yy_buffer_index. It counts the line breaks in the text consumed
		/// since the previous start, treating "\r\n" as one, so "a\r\nb\n" adds 2. It then advances
		/// yychar by the consumed length.
		/// </summary>
		private void yy_mark_start() 
		{
			for (int i = this.yy_buffer_start; i < this.yy_buffer_index; i++) 
			{
				if ('\n' == this.yy_buffer[i] && !this.yy_last_was_cr) 
				{
					this.yyline++;
				}
				if ('\r' == this.yy_buffer[i]) 
				{
					this.yyline++;
					this.yy_last_was_cr = true;
				} 
				else 
				{
					this.yy_last_was_cr = false;
				}
			}
			this.yychar = this.yychar + this.yy_buffer_index - this.yy_buffer_start;
			this.yy_buffer_start = this.yy_buffer_index;
		}

		/// <summary>
		/// Records the current position as the end of the longest accepted match so far.
		/// </summary>
		private void yy_mark_end() 
		{
			this.yy_buffer_end = this.yy_buffer_index;
		}

		/// <summary>
		/// Backs up to the end of the accepted match, so lookahead characters read past it are
		/// scanned again, and records whether the match ended a line.
		/// </summary>
		private void yy_to_mark() 
		{
			this.yy_buffer_index = this.yy_buffer_end;
			this.yy_at_bol = (this.yy_buffer_end > this.yy_buffer_start && ('\r' == this.yy_buffer[this.yy_buffer_end - 1] || '\n' == this.yy_buffer[this.yy_buffer_end - 1] || '\u2028' == this.yy_buffer[this.yy_buffer_end - 1] || '\u2029' == this.yy_buffer[this.yy_buffer_end - 1]));
		}

		/// <summary>
		/// Text of the last accepted match, from yy_buffer_start to yy_buffer_end.
		/// </summary>
		private string yytext() 
		{
			return new string(this.yy_buffer, this.yy_buffer_start, this.yy_buffer_end - this.yy_buffer_start);
		}

		private int yylength() 
		{
			return this.yy_buffer_end - this.yy_buffer_start;
		}

		/// <summary>
		/// Copies into an array twice as long, so all buffer positions stay valid.
		/// </summary>
		private char[] yy_double(char[] buf) 
		{
			char[] array = new char[2 * buf.Length];
			for (int i = 0; i < buf.Length; i++) 
			{
				array[i] = buf[i];
			}
			return array;
		}

		/// <summary>
		/// Prints the message at the given index to standard output and throws only when fatal is
		/// true. yylex passes 0 and false, so scanning continues.
		/// </summary>
		private void yy_error(int code, bool fatal) 
		{
			Console.Write(this.yy_error_string[code]);
			Console.Out.Flush();
			if (fatal) 
			{
				throw new Exception("Fatal Error.\n");
			}
		}

		/// <summary>
		/// Expands a packed table into size1 rows of size2 ints, filled row by row. Entries are
		/// comma separated: "v" is one value and "v:n" is v repeated n times, and a run may
		/// continue into the next row. For example, size 1x4 with "5:3,7" gives 5,5,5,7. It runs
		/// during static initialization, so a malformed string makes the type's initialization
		/// fail.
		/// </summary>
		private static int[][] unpackFromString(int size1, int size2, string st) 
		{
			int colonIndex = -1;
			string countText = null;
			int repeatCount = 0;
			int repeatValue = 0;
			int[][] array = new int[size1][];
			for (int i = 0; i < size1; i++) 
			{
				array[i] = new int[size2];
			}
			for (int i = 0; i < size1; i++) 
			{
				for (int j = 0; j < size2; j++) 
				{
					if (repeatCount != 0) 
					{
						array[i][j] = repeatValue;
						repeatCount--;
					} 
					else 
					{
						int commaIndex = st.IndexOf(',');
						string entry = (commaIndex == -1) ? st : st.Substring(0, commaIndex);
						st = st.Substring(commaIndex + 1);
						colonIndex = entry.IndexOf(':');
						if (colonIndex == -1) 
						{
							array[i][j] = int.Parse(entry);
						} 
						else 
						{
							countText = entry.Substring(colonIndex + 1);
							repeatCount = int.Parse(countText);
							entry = entry.Substring(0, colonIndex);
							repeatValue = int.Parse(entry);
							array[i][j] = repeatValue;
							repeatCount--;
						}
					}
				}
			}
			return array;
		}

		/// <summary>
		/// Returns the next token code, or -1 at end of input. It follows transitions as long as
		/// one exists and marks the end each time it enters an accepting state, so the longest
		/// match wins. At a dead end it rewinds to that mark and runs the action of the last
		/// accepting state. Actions that break discard the match, and the loop restarts in the
		/// current lexical state.
		/// </summary>
		public int yylex() 
		{
			int anchor = YY_NO_ANCHOR;
			int state = Yylex.yy_state_dtrans[this.yy_lexical_state];
			int nextState = YY_NO_STATE;
			int lastAcceptState = YY_NO_STATE;
			bool atStart = true;
			this.yy_mark_start();
			int acceptFlags = Yylex.yy_acpt[state];
			if (acceptFlags != YY_NOT_ACCEPT) 
			{
				lastAcceptState = state;
				this.yy_mark_end();
			}
			while (true) 
			{
				int lookahead;
				// At the start of a match after a line end, the 128 pseudo-symbol is used instead
				// of reading a character.
				if (atStart && this.yy_at_bol) 
				{
					lookahead = YY_BOL;
				} 
				else 
				{
					lookahead = this.yy_advance();
				}
				nextState = YY_F;
				// yy_cmap turns the symbol into a character class and yy_rmap turns the state into
				// a row of yy_nxt. A cell of YY_F means there is no transition.
				nextState = Yylex.yy_nxt[Yylex.yy_rmap[state]][Yylex.yy_cmap[lookahead]];
				// End of input before any symbol of a match ends the scan in every lexical state.
				// Inside a match, YY_EOF goes through the tables like any other symbol.
				if (YY_EOF == lookahead && atStart) 
				{
					return YYEOF;
				}
				if (YY_F != nextState) 
				{
					state = nextState;
					atStart = false;
					acceptFlags = Yylex.yy_acpt[state];
					if (acceptFlags != YY_NOT_ACCEPT) 
					{
						lastAcceptState = state;
						this.yy_mark_end();
					}
				} 
				else 
				{
					// A dead end with no accepting state on the way throws, which stops the scan.
					if (YY_NO_STATE == lastAcceptState) 
					{
						throw new Exception("Lexical Error: Unmatched Input.");
					}
					anchor = Yylex.yy_acpt[lastAcceptState];
					if ((anchor & YY_END) != 0) 
					{
						this.yy_move_end();
					}
					// Lookahead past the match is given back before the action runs, so yytext()
					// is exactly the match.
					this.yy_to_mark();
					// Each case is an accepting state. 67 and 72 have no case because yy_acpt
					// marks them as non-accepting.
					switch (lastAcceptState) 
					{
					case 1:
						break;
					case 2:
						return UnityParser.COLON;
					case 3:
						return UnityParser.LBRACKET;
					case 4:
						return UnityParser.RBRACKET;
					case 5:
						// The offending text is reported on standard error with its line and
						// column and then skipped, and scanning goes on.
						Console.Error.WriteLine(string.Concat(new object[]
						{
							"Lexical error - Illegal character: ",
							this.yytext(),
							" at line ",
							this.yyline,
							" character ",
							this.yychar - this.current_line_start,
							" of input"
						}));
						break;
					case 6:
						return UnityParser.EQ;
					case 7:
						return UnityParser.COMMA;
					case 8:
						return UnityParser.SEMICOLON;
					case 9:
						return UnityParser.DOT;
					case 10:
						// Every case returning IDENT stores the matched text as val, and cases 64
						// and 71 do the same for the STRING token.
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 11:
						return UnityParser.TILDE;
					case 12:
						return UnityParser.LT;
					case 13:
						return UnityParser.GT;
					case 14:
						return UnityParser.LPAREN;
					case 15:
						return UnityParser.RPAREN;
					case 16:
						return UnityParser.PLUS;
					case 17:
						return UnityParser.MINUS;
					case 18:
						return UnityParser.TIMES;
					case 19:
						return UnityParser.SLASH;
					case 20:
						return UnityParser.POWER;
					case 21:
						// int.Parse throws OverflowException for a match outside the Int32 range,
						// which ends the scan.
						this.val = int.Parse(this.yytext());
						return UnityParser.INT;
					case 22:
						// Matching resumes from the STRING state's start state on the next pass
						// through the loop.
						this.yybegin(STRING);
						break;
					case 23:
						break;
					case 24:
						// yychar still points at the start of this match, so +1 is the offset just
						// after a one-character match. Later columns are counted from there.
						this.current_line_start = this.yychar + 1;
						break;
					case 25:
						return UnityParser.DOUBLECOLON;
					case 26:
						return UnityParser.BECOMES;
					case 27:
						return UnityParser.BOX;
					case 28:
						return UnityParser.PARALLEL;
					case 29:
						return UnityParser.DOTDOT;
					case 30:
						return UnityParser.IF;
					case 31:
						return UnityParser.IN;
					case 32:
						return UnityParser.OF;
					case 33:
						return UnityParser.OR;
					case 34:
						return UnityParser.LE;
					case 35:
						return UnityParser.LQUANT;
					case 36:
						return UnityParser.GE;
					case 37:
						return UnityParser.RQUANT;
					case 38:
						return UnityParser.NE;
					case 39:
						this.yybegin(COMMENT1);
						break;
					case 40:
						this.yybegin(COMMENT2);
						break;
					case 41:
						return UnityParser.AND;
					case 42:
						return UnityParser.SET;
					case 43:
						return UnityParser.END;
					case 44:
						return UnityParser.NOT;
					case 45:
						return UnityParser.DIV;
					case 46:
						return UnityParser.MOD;
					case 47:
						// bool.Parse accepts only spellings it recognises, ignoring case, and
						// throws on anything else.
						this.val = bool.Parse(this.yytext());
						return UnityParser.BOOL;
					case 48:
						return UnityParser.ARRAY;
					case 49:
						return UnityParser.IMPORT;
					case 50:
						return UnityParser.ASSIGN;
					case 51:
						return UnityParser.ALWAYS;
					case 52:
						return UnityParser.INTEGER;
					case 53:
						return UnityParser.DECLARE;
					case 54:
						return UnityParser.BOOLEAN;
					case 55:
						return UnityParser.PROGRAM;
					case 56:
						return UnityParser.INITIALLY;
					case 57:
						break;
					case 58:
						break;
					case 59:
						this.current_line_start = this.yychar + 1;
						break;
					case 60:
						this.yybegin(YYINITIAL);
						break;
					case 61:
						break;
					case 62:
						this.yybegin(YYINITIAL);
						break;
					case 63:
						this.current_line_start = this.yychar + 1;
						this.yybegin(YYINITIAL);
						break;
					case 64:
						this.val = this.yytext();
						return UnityParser.STRING;
					case 65:
						this.yybegin(YYINITIAL);
						break;
					case 66:
						// Reports the match and stays in the current lexical state.
						Console.Error.WriteLine(string.Concat(new object[]
						{
							"Lexical error - new line inside string is no allowed: ",
							this.yytext(),
							" at line ",
							this.yyline,
							" character ",
							this.yychar - this.current_line_start,
							" of input"
						}));
						break;
					case 68:
						Console.Error.WriteLine(string.Concat(new object[]
						{
							"Lexical error - Illegal character: ",
							this.yytext(),
							" at line ",
							this.yyline,
							" character ",
							this.yychar - this.current_line_start,
							" of input"
						}));
						break;
					case 69:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 70:
						break;
					case 71:
						this.val = this.yytext();
						return UnityParser.STRING;
					case 73:
						Console.Error.WriteLine(string.Concat(new object[]
						{
							"Lexical error - Illegal character: ",
							this.yytext(),
							" at line ",
							this.yyline,
							" character ",
							this.yychar - this.current_line_start,
							" of input"
						}));
						break;
					case 74:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 75:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 76:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 77:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 78:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 79:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 80:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 81:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 82:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 83:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 84:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 85:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 86:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 87:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 88:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 89:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 90:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 91:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 92:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 93:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 94:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 95:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 96:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 97:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 98:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 99:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 100:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 101:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 102:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 103:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 104:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 105:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 106:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 107:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 108:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 109:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 110:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 111:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 112:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 113:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 114:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 115:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 116:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 117:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 118:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 119:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 120:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 121:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 122:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 123:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 124:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 125:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 126:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 127:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 128:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 129:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 130:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 131:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 132:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 133:
						this.val = this.yytext();
						return UnityParser.IDENT;
					case 134:
						this.val = this.yytext();
						return UnityParser.IDENT;
					// Prints the internal error message and continues without throwing.
					default:
						this.yy_error(YY_E_INTERNAL, false);
						break;
					}
					// Resets for the next match the same way as on entry, but in the lexical state
					// an action may just have changed.
					atStart = true;
					state = Yylex.yy_state_dtrans[this.yy_lexical_state];
					nextState = YY_NO_STATE;
					lastAcceptState = YY_NO_STATE;
					this.yy_mark_start();
					acceptFlags = Yylex.yy_acpt[state];
					if (acceptFlags != YY_NOT_ACCEPT) 
					{
						lastAcceptState = state;
						this.yy_mark_end();
					}
				}
			}
		}

		private const int YY_E_INTERNAL = 0;

		private const int YY_E_MATCH = 1;

		/// <summary>
		/// Indexed by YY_E_INTERNAL and YY_E_MATCH.
		/// </summary>
		private string[] yy_error_string = new string[]
		{
			"Error: Internal error.\n",
			"Error: Unmatched input.\n"
		};
		
		/// <summary>
		/// One flag per automaton state: 0 means not accepting and 4 (YY_NO_ANCHOR) means
		/// accepting. yylex tests the YY_END bit for end-of-line trimming.
		/// </summary>
		private static readonly int[] yy_acpt = new int[]
		{
			0, 4, 4, 4, 4, 4, 4, 4, 4, 4,
			4, 4, 4, 4, 4, 4, 4, 4, 4, 4,
			4, 4, 4, 4, 4, 4, 4, 4, 4, 4,
			4, 4, 4, 4, 4, 4, 4, 4, 4, 4,
			4, 4, 4, 4, 4, 4, 4, 4, 4, 4,
			4, 4, 4, 4, 4, 4, 4, 4, 4, 4,
			4, 4, 4, 4, 4, 4, 4, 0, 4, 4,
			4, 4, 0, 4, 4, 4, 4, 4, 4, 4,
			4, 4, 4, 4, 4, 4, 4, 4, 4, 4,
			4, 4, 4, 4, 4, 4, 4, 4, 4, 4,
			4, 4, 4, 4, 4, 4, 4, 4, 4, 4,
			4, 4, 4, 4, 4, 4, 4, 4, 4, 4,
			4, 4, 4, 4, 4, 4, 4, 4, 4, 4,
			4, 4, 4, 4, 4
		};
		/// <summary>
		/// Character class for each symbol 0 to 129: the 7-bit characters, then the 128 and 129
		/// pseudo-symbols. The classes index the columns of yy_nxt.
		/// </summary>
		private static readonly int[] yy_cmap = Yylex.unpackFromString(1, 130, "47:9,48,46,47,48,45,47:18,48,23,44,47:5,21,22,28,26,6,27,8,29,41:10,1,7,19,5,20,47:2,42:15,36,42:10,2,47,3,30,43,47,12,34,37,25,16,10,33,42,9,42:2,35,32,24,18,39,42,13,15,17,40,31,38,42,14,42,47,4,47,11,47,0:2")[0];
		/// <summary>
		/// Row of yy_nxt for each of the 135 states, with states that have identical transitions
		/// sharing a row.
		/// </summary>
		private static readonly int[] yy_rmap = Yylex.unpackFromString(1, 135, "0,1,2,3,1,4,1:3,5,6,1,7,8,1:5,9,1,10,1:8,11,12,11:2,1:7,11:16,1:7,13,1:2,14,15,16,17,18,19,1,20,21,22,23,24,25,26,27,28,29,30,31,32,33,34,35,36,37,38,39,40,41,42,43,44,45,46,47,48,49,50,51,52,53,54,55,56,57,58,59,60,61,62,63,64,65,66,67,68,69,70,71,72,73,74,11,75,76,77,78,79")[0];
		/// <summary>
		/// Transition table of 80 rows by 49 character classes, where each cell is the next state
		/// or -1.
		/// </summary>
		private static readonly int[][] yy_nxt = Yylex.unpackFromString(80, 49, "1,2,3,4,5,6,7,8,9,10,69,11,91,129:2,92,93,108,74,12,13,14,15,68,94,95,16,17,18,19,20,129,96,129,132,129,133,129:4,21,129,73,22,23,24,73,23,-1:50,25,-1:3,26,-1:46,27,-1:49,28,-1:52,29,-1:49,129,30,-1,129:7,-1:5,31,129,-1:5,129,134,129:11,-1:10,34,-1:13,35,-1:34,36,-1:14,37,-1:56,39,40,-1:60,21,-1:16,129:2,-1,129:7,-1:5,129:2,-1:5,129:13,-1:14,115,129,-1,129:5,116,129,-1:5,129:2,-1:5,129:13,-1:5,1,71:43,65,71,66,71:2,1,57:27,70,57:16,58,59,57:2,-1:5,38,-1:52,129:2,-1,109,129:6,-1:5,129:2,-1:5,129:13,-1:34,60,-1:20,71:43,-1,71,-1,71:2,1,61:44,62,63,61:2,-1:9,129,32,-1,129,33,129:5,-1:5,129:2,-1:5,129:13,-1:14,129:2,-1,129:7,-1:5,129,41,-1:5,129:13,-1:14,129:2,-1,129:5,42,129,-1:5,129:2,-1:5,129:13,-1:14,129:2,-1,129:7,-1:5,129,43,-1:5,129:13,-1:14,129:2,-1,129:5,44,129,-1:5,129:2,-1:5,129:13,-1:14,129:2,-1,129:7,-1:5,129:2,-1:5,45,129:12,-1:14,129:2,-1,129:7,-1:5,129,46,-1:5,129:13,-1:14,129:2,-1,129:4,47,129:2,-1:5,129:2,-1:5,129:13,-1:14,129:2,-1,129:2,48,129:4,-1:5,129:2,-1:5,129:13,-1:14,129:2,-1,129:5,49,129,-1:5,129:2,-1:5,129:13,-1:14,129:2,-1,129:7,-1:5,50,129,-1:5,129:13,-1:14,129:2,-1,129:3,51,129:3,-1:5,129:2,-1:5,129:13,-1:14,129:2,-1,129,52,129:5,-1:5,129:2,-1:5,129:13,-1:14,129:2,-1,129:4,53,129:2,-1:5,129:2,-1:5,129:13,-1:14,129:2,-1,129:7,-1:5,54,129,-1:5,129:13,-1:14,129:2,-1,129:7,-1:5,129:2,-1:5,129,55,129:11,-1:14,129:2,-1,129:2,56,129:4,-1:5,129:2,-1:5,129:13,-1:14,129:2,-1,129,110,129,111,129:3,-1:5,75,129,-1:5,129:4,112,129:8,-1:14,129:2,-1,129:4,76,129:2,-1:5,129:2,-1:5,129:13,-1:14,129:2,-1,129:7,-1:5,77,129,-1:5,129:13,-1:14,129:2,-1,129:6,78,-1:5,129:2,-1:5,129:13,-1:14,79,129,-1,129:4,113,129:2,-1:5,129:2,-1:5,129:13,-1:14,129:2,-1,129:6,80,-1:5,129:2,-1:5,129:13,-1:14,129:2,-1,129:7,-1:5,129:2,-1:5,129:9,81,129:3,-1:14,129:2,-1,129:3,81,129:3,-1:5,129:2,-1:5,129:13,-1:14,129:2,-1,82,129:6,-1:5,129:2,-1:5,129:13,-1:14,129:2,-1,129,83,129:5,-1:5,129:2,-1:5,129:13,-1:14,129:2,-1,129:7,-1:5,129:2,-1:5,129:2,84,129:10,-1:14,129:2,-1,129:2,85,129:4,-1:5,129:2,-1:5,129:13,-1:14,129:2,-1,129:4,86,129:2,-1:5,129:2,-1:5,129:13,-1:14,129:2,-1,129,87,129:5,-1:5,129:2,-1:5,129:13,-1:14,129:2,-1,88,129:6,-1:5,129:2,-1:5,129:13,-1:14,129:2,-1,89,129:6,-1:5,129:2,-1:5,129:13,-1:14,129:2,-1,129:7,-1:5,129:2,-1:5,129:4,90,129:8,-1:14,129:2,-1,129,97,129:5,-1:5,129:2,-1:5,129:13,-1:14,129:2,-1,129:7,-1:5,129:2,-1:5,129:4,98,129:8,-1:14,129:2,-1,129,99,129:5,-1:5,129:2,-1:5,129:13,-1:14,129:2,-1,129:3,118,129:3,-1:5,129:2,-1:5,129:13,-1:14,129:2,-1,129:7,-1:5,129:2,-1:5,129:7,119,129:5,-1:14,129:2,-1,129:7,-1:5,129:2,-1:5,129:6,120,129:6,-1:14,129:2,-1,129:6,131,-1:5,129:2,-1:5,129:13,-1:14,129:2,-1,129:5,122,129,-1:5,129:2,-1:5,129:13,-1:14,129:2,-1,129:4,123,129:2,-1:5,129:2,-1:5,129:13,-1:14,129:2,-1,129:6,100,-1:5,129:2,-1:5,129:13,-1:14,101,129,-1,129:7,-1:5,129:2,-1:5,129:13,-1:14,129:2,-1,102,129:6,-1:5,129:2,-1:5,129:13,-1:14,129:2,-1,129:7,-1:5,129:2,-1:5,129:4,124,129:8,-1:14,129:2,-1,129:7,-1:5,129:2,-1:5,129:2,126,129:10,-1:14,127,129,-1,129:7,-1:5,129:2,-1:5,129:13,-1:14,129:2,-1,129:7,-1:5,129:2,-1:5,129:2,103,129:10,-1:14,129:2,-1,104,129:6,-1:5,129:2,-1:5,129:13,-1:14,129:2,-1,129:4,105,129:2,-1:5,129:2,-1:5,129:13,-1:14,129:2,-1,129,106,129:5,-1:5,129:2,-1:5,129:13,-1:14,129:2,-1,128,129:6,-1:5,129:2,-1:5,129:13,-1:14,129:2,-1,129:7,-1:5,129:2,-1:5,129:4,107,129:8,-1:14,129:2,-1,129:6,121,-1:5,129:2,-1:5,129:13,-1:14,129:2,-1,129:7,-1:5,129:2,-1:5,129:4,125,129:8,-1:14,129:2,-1,129:6,114,-1:5,129:2,-1:5,129:13,-1:14,129:2,-1,129,130,129:5,-1:5,129:2,-1:5,129:13,-1:14,129:2,-1,129:7,-1:5,129:2,-1:5,129:8,117,129:4,-1:5");
	}
}
