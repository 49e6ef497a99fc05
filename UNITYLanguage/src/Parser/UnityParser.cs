/*
 * Turns the token stream of a UNITY program into its ILTree by recursive descent with one token of
 * lookahead: tok holds the current code, Next advances it, Accept consumes it only on a match, and
 * Expect consumes it or raises a SyntaxError. yyparse reads the sections in a fixed order: Program
 * and its name, optional import, declare and initially, then assign and end. Statements,
 * assignments and quantifications call one another, and expressions descend a precedence ladder
 * from or down to Primary. The first error is printed and unwinds the whole parse by exception.
 */
using System;
using System.Collections;
using UNITY.Language.ILTree;
using UNITY.Language.Parser.yyParser;

namespace UNITY.Language.Parser
{
	/// <summary>
	/// Recursive-descent parser: pulls tokens through yyInput and builds the ILTree of a program.
	/// </summary>
	internal class UnityParser
	{
		// Token codes that Yylex returns; 288 is never produced, and -1 ends the input.
		public const int COLON = 257, DOUBLECOLON = 258, BOX = 259, PARALLEL = 260, BECOMES = 261,
			COMMA = 262, SEMICOLON = 263, DOT = 264, DOTDOT = 265, IF = 266, TILDE = 267, ARRAY = 268,
			SET = 269, OF = 270, LT = 271, GT = 272, LQUANT = 273, RQUANT = 274, LPAREN = 275,
			RPAREN = 276, LBRACKET = 277, RBRACKET = 278, LE = 279, GE = 280, EQ = 281, NE = 282,
			AND = 283, OR = 284, PLUS = 285, MINUS = 286, POWER = 287, TIMES = 289, SLASH = 290,
			DIV = 291, MOD = 292, IN = 293, NOT = 294, INTEGER = 295, BOOLEAN = 296, ASSIGN = 297,
			PROGRAM = 298, DECLARE = 299, ALWAYS = 300, INITIALLY = 301, END = 302, IMPORT = 303,
			STRING = 304, IDENT = 305, INT = 306, BOOL = 307, EOF = -1;

		/// <summary>
		/// Display names indexed by code minus COLON, so the slot for 288 holds null; for example
		/// Name(SEMICOLON) reads index 263 - 257 = 6, giving "';'".
		/// </summary>
		private static readonly string[] names = new string[]
		{
			"':'", "'::'", "'[]'", "'||'", "':='", "','", "';'", "'.'", "'..'", "'if'", "'~'", "'array'",
			"'set'", "'of'", "'<'", "'>'", "'<<'", "'>>'", "'('", "')'", "'['", "']'", "'<='", "'>='",
			"'='", "'!='", "'and'", "'or'", "'+'", "'-'", "'^'", null, "'*'", "'/'", "'div'", "'mod'",
			"'in'", "'not'", "'integer'", "'boolean'", "'assign'", "'Program'", "'declare'", "'always'",
			"'initially'", "'end'", "'import'", "a string", "an identifier", "an integer", "a boolean"
		};

		/// <summary>
		/// Thrown only by Error, after the message is printed, and caught only in yyparse, so one
		/// error abandons every rule still open.
		/// </summary>
		private class SyntaxError : Exception {}

		private yyInput lex;
		/// <summary>
		/// Code of the current, not yet consumed token; yyparse loads the first one before any rule
		/// looks at it.
		/// </summary>
		private int tok;

		/// <summary>
		/// On a syntax error the message is printed, Unity_Program.parseError is set, and the
		/// program holds the sections completed before the error, the rest null.
		/// </summary>
		public ProgramStructure yyparse(yyInput yyLex)
		{
			// Declared outside the try so that sections finished before an error still reach the
			// ProgramStructure.
			string name = null;
			SectionImport import = null;
			SectionDeclare declare = null;
			SectionInitially initially = null;
			SectionAssign assign = null;
			lex = yyLex;
			Next();
			try
			{
				Expect(PROGRAM);
				name = (string)Expect(IDENT);
				if (Accept(IMPORT))
				{
					ArrayList libs = new ArrayList();
					do libs.Add(Expect(STRING)); while (Accept(COMMA));
					import = new SectionImport(libs);
				}
				if (Accept(DECLARE))
				{
					ArrayList decls = new ArrayList();
					do decls.Add(Declaration()); while (Accept(SEMICOLON));
					declare = new SectionDeclare(decls);
				}
				if (Accept(INITIALLY)) initially = new SectionInitially(Statements());
				// Initially is optional, but assign and its closing end are not; assign stays null
				// when an error falls anywhere before end is consumed.
				Expect(ASSIGN);
				ArrayList stms = Statements();
				Expect(END);
				assign = new SectionAssign(stms);
			}
			catch (SyntaxError)
			{
				Unity_Program.parseError = true;
			}
			return new ProgramStructure(name, import, declare, initially, assign);
		}

		private void Next()
		{
			lex.advance();
			tok = lex.token();
		}

		private bool Accept(int code)
		{
			if (tok != code) return false;
			Next();
			return true;
		}

		/// <summary>
		/// Consumes a token of the code and returns its value.
		/// </summary>
		private object Expect(int code)
		{
			if (tok != code) Error("expected " + Name(code));
			// The value is read before Next, which would replace it with the following token's.
			object val = lex.value();
			Next();
			return val;
		}

		private void Error(string message)
		{
			Console.WriteLine("Syntax error at " + lex.GetLocation() + ": " + message + ", found " + Name(tok));
			throw new SyntaxError();
		}

		private static string Name(int code)
		{
			// EOF is -1 and has no slot in names, so it is named apart.
			return code == EOF ? "end of input" : names[code - COLON];
		}

		private Declare_Var Declaration()
		{
			ArrayList vars = new ArrayList();
			do vars.Add(Expect(IDENT)); while (Accept(COMMA));
			Expect(COLON);
			if (Accept(INTEGER)) return new Declare_Var(vars, new Simple_Type(typeof(int)));
			if (Accept(BOOLEAN)) return new Declare_Var(vars, new Simple_Type(typeof(bool)));
			Expect(ARRAY);
			Expect(LBRACKET);
			ArrayList ranges = new ArrayList();
			// Each bound is an integer or a name, kept as given; a range is stored as the pair
			// {low, high}, so [1..2, 0..2] gives two pairs.
			do
			{
				object low = Bound();
				Expect(DOTDOT);
				ranges.Add(new object[] {low, Bound()});
			} while (Accept(COMMA));
			Expect(RBRACKET);
			Expect(OF);
			Array_Type type;
			if (Accept(INTEGER)) type = new Array_Type(typeof(int));
			else
			{
				Expect(BOOLEAN);
				type = new Array_Type(typeof(bool));
			}
			type.addRanges(ranges);
			return new Declare_Var(vars, type);
		}

		private object Bound()
		{
			if (tok == INT) return Expect(INT);
			return Expect(IDENT);
		}

		private ArrayList Statements()
		{
			ArrayList stms = new ArrayList();
			do stms.Add(Statement()); while (Accept(BOX));
			return stms;
		}

		private Statement Statement()
		{
			ArrayList assigns = new ArrayList();
			// After '<<', a '[]' starts a quantified statement list, << [] quant stmts >>;
			// anything else must be the '||' of a quantified assignment, which QuantAssign
			// expects.
			if (Accept(LQUANT))
			{
				if (Accept(BOX))
				{
					Quantification quant = Quantification();
					ArrayList stms = Statements();
					Expect(RQUANT);
					return new QuantStatement(quant, stms);
				}
				assigns.Add(QuantAssign());
			}
			else assigns.Add(Assignment());
			while (Accept(PARALLEL)) assigns.Add(Assignment());
			// All assignments joined by '||' form one AssignStatement; only a '[]' in Statements
			// starts a new statement.
			return new AssignStatement(assigns);
		}

		private Assign Assignment()
		{
			if (Accept(LQUANT)) return QuantAssign();
			ArrayList vars = new ArrayList();
			do vars.Add(Variable((string)Expect(IDENT))); while (Accept(COMMA));
			Expect(BECOMES);
			ArrayList exprs = Expressions();
			// Without 'if' this is a plain enumerated assignment such as a, b := b, a; with it,
			// each case pairs an expression list with its guard and '~' adds more, so e := 1 if a
			// > b ~ 2 if a < b gives two cases.
			if (!Accept(IF)) return new EnumAssign(vars, exprs);
			CondEnumAssign cond = new CondEnumAssign();
			cond.AddVarLs(vars);
			cond.AddCase(exprs, Expr());
			while (Accept(TILDE))
			{
				exprs = Expressions();
				Expect(IF);
				cond.AddCase(exprs, Expr());
			}
			return cond;
		}

		/// <summary>
		/// The rest of a quantified assignment, after its '&lt;&lt;'.
		/// </summary>
		private Assign QuantAssign()
		{
			// The assignment list takes every '||' up to the '>>', so << || i : i < 3 :: c[i] := 0
			// >> holds one assignment.
			Expect(PARALLEL);
			Quantification quant = Quantification();
			ArrayList assigns = new ArrayList();
			do assigns.Add(Assignment()); while (Accept(PARALLEL));
			Expect(RQUANT);
			return new QuantAssign(quant, assigns);
		}

		/// <summary>
		/// The bound names, the range condition and the '::' that ends it.
		/// </summary>
		private Quantification Quantification()
		{
			ArrayList vars = new ArrayList();
			do vars.Add(new SimpleVariable((string)Expect(IDENT))); while (Accept(COMMA));
			Expect(COLON);
			Expression cond = Expr();
			// The range condition is a full expression; it ends at '::', which no expression rule
			// consumes.
			Expect(DOUBLECOLON);
			return new Quantification(vars, cond);
		}

		private Variable Variable(string name)
		{
			if (Accept(LBRACKET))
			{
				ArrayList index = Expressions();
				Expect(RBRACKET);
				return new ArrayVariable(name, index);
			}
			return new SimpleVariable(name);
		}

		private ArrayList Expressions()
		{
			ArrayList exprs = new ArrayList();
			do exprs.Add(Expr()); while (Accept(COMMA));
			return exprs;
		}

		private Expression Expr()
		{
			// Precedence, loosest first: or, and, not, relations, + and -, then * / div mod, unary
			// signs, and ^. Binary levels loop, so they group leftward: 10 - 4 - 3 is (10 - 4) - 3
			// = 3.
			Expression e = And();
			while (Accept(OR)) e = new Binary_Expr(Binary_Expr.Operator.LogicalOr, e, And());
			return e;
		}

		private Expression And()
		{
			Expression e = Not();
			while (Accept(AND)) e = new Binary_Expr(Binary_Expr.Operator.LogicalAnd, e, Not());
			return e;
		}

		private Expression Not()
		{
			// 'not' takes a whole relation, so not 1 > 2 is not (1 > 2); relations group leftward,
			// so a < b < c is (a < b) < c.
			if (Accept(NOT)) return new Unary_Expr(Unary_Expr.Operator.LogicalNot, Not());
			Expression e = Sum();
			object op;
			while ((op = BinaryOperator(LT, NE)) != null) e = new Binary_Expr((Binary_Expr.Operator)op, e, Sum());
			return e;
		}

		private Expression Sum()
		{
			Expression e = Product();
			object op;
			while ((op = BinaryOperator(PLUS, MINUS)) != null) e = new Binary_Expr((Binary_Expr.Operator)op, e, Product());
			return e;
		}

		private Expression Product()
		{
			Expression e = Signed();
			object op;
			while ((op = BinaryOperator(TIMES, MOD)) != null) e = new Binary_Expr((Binary_Expr.Operator)op, e, Signed());
			return e;
		}

		private Expression Signed()
		{
			// Signs bind looser than ^, so -2 ^ 2 is -(2 ^ 2); in 2 + 3 * 4 ^ 2 - -1 the second
			// '-' is a sign, giving 50 - (-1) = 51.
			if (Accept(PLUS)) return new Unary_Expr(Unary_Expr.Operator.UnaryPlus, Signed());
			if (Accept(MINUS)) return new Unary_Expr(Unary_Expr.Operator.UnaryMinus, Signed());
			return Power();
		}

		private Expression Power()
		{
			Expression e = Primary();
			// Recursing on the right makes ^ right-associative: 2 ^ 3 ^ 2 is 2 ^ 9 = 512.
			if (Accept(POWER)) return new Binary_Expr(Binary_Expr.Operator.Power, e, Power());
			return e;
		}

		/// <summary>
		/// Consumes the current token when it is a binary operator whose code lies from first to
		/// last, and returns its Binary_Expr.Operator boxed; otherwise null.
		/// </summary>
		private object BinaryOperator(int first, int last)
		{
			object op;
			switch (tok)
			{
				case LT: op = Binary_Expr.Operator.LessThan; break;
				case GT: op = Binary_Expr.Operator.GreaterThan; break;
				case LE: op = Binary_Expr.Operator.LessThanOrEqual; break;
				case GE: op = Binary_Expr.Operator.GreaterThanOrEqual; break;
				case EQ: op = Binary_Expr.Operator.Equality; break;
				case NE: op = Binary_Expr.Operator.Inequality; break;
				case AND: op = Binary_Expr.Operator.LogicalAnd; break;
				case OR: op = Binary_Expr.Operator.LogicalOr; break;
				case PLUS: op = Binary_Expr.Operator.Addition; break;
				case MINUS: op = Binary_Expr.Operator.Subtraction; break;
				case TIMES: op = Binary_Expr.Operator.Multiply; break;
				case SLASH: op = Binary_Expr.Operator.Division; break;
				case DIV: op = Binary_Expr.Operator.IntegerDivision; break;
				case MOD: op = Binary_Expr.Operator.Modulus; break;
				default: return null;
			}
			// The switch only maps the operator; this range check decides whether the calling
			// level may take it, so Sum leaves '*' for Product. Codes inside a range that the
			// switch lacks, such as LQUANT between LT and NE, have already returned null.
			if (tok < first || tok > last) return null;
			Next();
			return op;
		}

		private Expression Primary()
		{
			// Expect(tok) cannot fail here; it only takes the value and advances.
			if (tok == INT || tok == BOOL) return new Constant(Expect(tok));
			if (Accept(LPAREN))
			{
				Expression e = Expr();
				Expect(RPAREN);
				return e;
			}
			if (Accept(LQUANT))
			{
				object op;
				// The operator of a quantified expression is either a function name, kept as a
				// string, or a boxed Binary_Expr.Operator for a relation, and, or, '+' or '*', as
				// in << + i : true :: i >> or << Min i : false :: i >>.
				if (tok == IDENT) op = Expect(IDENT);
				else if ((op = BinaryOperator(LT, OR)) == null && (op = BinaryOperator(PLUS, PLUS)) == null
					&& (op = BinaryOperator(TIMES, TIMES)) == null) Error("expected an operator or a function name");
				Quantification quant = Quantification();
				Expression e = Expr();
				Expect(RQUANT);
				return new Quant_Expr(op, quant, e);
			}
			string name = (string)Expect(IDENT);
			// A name followed by neither '.' nor '(' is a variable, possibly indexed; otherwise
			// dotted parts are joined, e.g. AlignmentMath.custTime, and a call must follow.
			if (tok != DOT && tok != LPAREN) return Variable(name);
			while (Accept(DOT)) name += "." + (string)Expect(IDENT);
			Expect(LPAREN);
			ArrayList args = new ArrayList();
			// Empty parentheses give an empty argument list.
			if (tok != RPAREN) args = Expressions();
			Expect(RPAREN);
			return new Function(name, args);
		}
	}
}
