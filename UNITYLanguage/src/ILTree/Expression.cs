/*
 * Expression trees of the interpreted language, evaluated by Resolve into a boxed int, a boxed
 * bool or null. Null stands for a failed evaluation, such as a type mismatch or an unknown name,
 * and operators and calls pass a null operand on as null. Variables read from the bound-variable
 * table first and then from the read table, and they write to the bound table or the write table.
 * A write that changes the write table clears Unity_Program.FixedPoint. Quant_Expr folds an inner
 * expression over every binding its Quantification finds.
 */
using System;
using System.Collections;
using System.Reflection;

namespace UNITY.Language.ILTree
{
	public abstract class Expression
	{
		protected Type type;
		protected Expression() {type=null;}
		public Type Type {get{return type;} set{type = value;}}
		public abstract object Resolve();
	}

	public abstract class Variable : Expression
	{
		protected Variable() {}
		public string var_name;
		public abstract bool SetValue(object varvalue);
	}

	public class Binary_Expr : Expression
	{
		public enum Operator : byte
		{
			Multiply,
			Division,
			Modulus,
			IntegerDivision,
			Addition,
			Subtraction,
			LeftShift,
			RightShift,
			LessThan,
			GreaterThan,
			LessThanOrEqual,
			GreaterThanOrEqual,
			Equality,
			Inequality,
			LogicalAnd,
			LogicalOr,
			SetIn,
			Power,
			TOP
		};
		/// <summary>
		/// Operator method names, indexed by Operator value, with null for LeftShift and
		/// RightShift; TOP has no entry.
		/// </summary>
		public static readonly string[] oper_names = new string[]
		{
			"op_Multiply", "op_Division", "op_Modulus", "op_IntegerDivision", "op_Addition", "op_Subtraction", null,
			null, "op_LessThan", "op_GreaterThan", "op_LessThanOrEqual", "op_GreaterThanOrEqual",
			"op_Equality", "op_Inequality", "op_LogicalAnd", "op_LogicalOr", "op_SetIn", "op_Power"
		};

		private Operator oper;
		private Expression left, right;

		public Binary_Expr(Operator oper, Expression left, Expression right)
		{
			this.oper = oper;
			this.left = left;
			this.right = right;
		}

		public Operator Oper {
			get { return oper; }
			set { oper = value; }
		}

		public Expression Left {
			get { return left; }
			set { left = value; }
		}

		public Expression Right {
			get { return right; }
			set { right = value; }
		}

		private static string OperName(Operator oper) {
			switch (oper) {
				case Operator.Multiply: return "*";
				case Operator.Division: return "/";
				case Operator.IntegerDivision: return "div";
				case Operator.Modulus: return "mod";
				case Operator.Addition: return "+";
				case Operator.Subtraction: return "-";
				case Operator.LessThan: return "<";
				case Operator.GreaterThan: return ">";
				case Operator.LessThanOrEqual: return "<=";
				case Operator.GreaterThanOrEqual: return ">=";
				case Operator.Equality: return "==";
				case Operator.Inequality: return "!=";
				case Operator.LogicalOr: return "or";
				case Operator.LogicalAnd: return "and";
				case Operator.SetIn: return "in";
				case Operator.Power: return "^";
				default: return oper.ToString();
			}
		}
		public override string ToString() {
			return "operator "+OperName(oper)+"("+left.ToString()+", "+right.ToString()+")";
		}

		private bool checkInt(object a)
		{
			if (!(a is int)) return false;
			else return true;
		}
		private bool checkBool(object a)
		{
			if (!(a is bool)) return false;
			else return true;
		}
		/// <summary>
		/// Result of a quantified expression with no satisfying binding, which is the neutral
		/// element of its operator: 1 for *, 0 for +, false for or, true for and, true for the
		/// comparisons and equality, and false for inequality. Other operators give null.
		/// </summary>
		public static object OpNullItem(Operator oper)
		{
			switch (oper)
			{
				case Operator.Multiply: return 1; 
				case Operator.Addition: return 0;
				case Operator.LessThan: return true;
				case Operator.GreaterThan: return true;
				case Operator.LessThanOrEqual: return true;
				case Operator.GreaterThanOrEqual: return true;
				case Operator.Equality: return true;
				case Operator.Inequality: return false;
				case Operator.LogicalOr: return false;
				case Operator.LogicalAnd: return true;
				default: return null;
			}
		}
		public override object Resolve ()
		{
			object res;
			// Both operands are resolved before the operator is chosen, so 'and' and 'or' never
			// short-circuit, and any effects or exceptions of the right side happen whatever the
			// left gives.
			object l = this.Left.Resolve();
			object r = this.Right.Resolve();
			switch (this.Oper)
			{
				case Operator.Power: 
					// Computed in double and truncated back to int: 2 ^ 10 gives 1024, while 2 ^
					// -1 gives 0.5 and so 0.
					if (checkInt(r)&&checkInt(l)) res = (int)Math.Pow((int)l,(int)r); else res = null;
					break;
				case Operator.Multiply: 
					if (checkInt(r)&&checkInt(l)) res = (int)l * (int)r; else res = null;
					break;
				// Both '/' and 'div' are C# integer division, which truncates toward zero: -7 / 2
				// gives -3. mod keeps the sign of the left operand, so -7 mod 2 gives -1. A zero
				// divisor throws DivideByZeroException, which Resolve does not catch.
				case Operator.Division : 
                    if (checkInt(r) && checkInt(l)) res = (int)l / (int)r; else res = null; 
					break;
				case Operator.IntegerDivision : 
                    if (checkInt(r) && checkInt(l)) res = (int)l / (int)r; else res = null; 
					break;
				case Operator.Modulus : 
                    if (checkInt(r) && checkInt(l)) res = (int)l % (int)r; else res = null; 
					break;
				case Operator.Addition : 
                    if (checkInt(r) && checkInt(l)) res = (int)l + (int)r; else res = null; 
					break;
				case Operator.Subtraction : 
                    if (checkInt(r) && checkInt(l)) res = (int)l - (int)r; else res = null; 
					break;
				case Operator.LessThan : 
                    if (checkInt(r) && checkInt(l)) res = (int)l < (int)r; else res = null; 
					break;
				case Operator.GreaterThan : 
                    if (checkInt(r) && checkInt(l)) res = (int)l > (int)r; else res = null; 
					break;
				case Operator.LessThanOrEqual : 
                    if (checkInt(r) && checkInt(l)) res = (int)l <= (int)r; else res = null; 
					break;
				case Operator.GreaterThanOrEqual:
                    if (checkInt(r) && checkInt(l)) res = (int)l >= (int)r; else res = null; 
					break;
				case Operator.Equality : //doble igual
					// The left operand's type selects an int or a bool comparison; mixed types, as
					// in 1 == true, give null rather than false.
					if (l is int) {if (checkInt(r)&&checkInt(l)) res = (int)l == (int)r; else res = null;}
					else if (l is bool) {if (checkBool(r)&&checkBool(l)) res = (bool)l == (bool)r; else res=null;}
					else res = null;
					break;
				case Operator.Inequality : //diferente
					if (l is int) {if (checkInt(r)&&checkInt(l)) res = (int)l != (int)r; else res = null;}
					else if (l is bool) {if (checkBool(r)&&checkBool(l)) res = (bool)l != (bool)r; else res=null;}
					else res = null;
					break;
				case Operator.LogicalOr :
					if (checkBool(r)&&checkBool(l)) res = (bool)l || (bool)r; else res = null;
					break;
				case Operator.LogicalAnd :
					if (checkBool(r)&&checkBool(l)) res = (bool)l && (bool)r; else res = null;
					break;
                default: res = null; break;
			}
			return res;
		}
	}

	public class SimpleVariable : Variable
	{
		public SimpleVariable(string name)
		{var_name = name;}

		public override object Resolve()
		{
			Unity_Program unity = Unity_Program.GetUnity_Program();
			// A bound quantification variable shadows a program variable of the same name, and an
			// undeclared name resolves to null.
			if (unity.symTabBounded.ContainsKey(var_name)) return unity.symTabBounded[var_name];
			else if (unity.symTabRead.ContainsKey(var_name)) return unity.symTabRead[var_name];
			else return null;
		}

		public override bool SetValue(object varvalue)
		{
			Unity_Program unity = Unity_Program.GetUnity_Program();
			Hashtable tTable;
			if (unity.symTabBounded.ContainsKey(var_name)) tTable = unity.symTabBounded;
			else if (unity.symTabWrite.ContainsKey(var_name)) tTable = unity.symTabWrite;
			else return false;
			
			// A null value, or one of a different runtime type, such as a bool assigned to an int,
			// is rejected without raising an error.
			if (varvalue == null || tTable[var_name].GetType() != varvalue.GetType()) return false;
			else
			{
				// Only a change to the write table clears FixedPoint: assigning 4 to an x holding
				// 3 clears it, assigning 3 again leaves it, and writes to bound variables never
				// touch it.
				if ((tTable == unity.symTabWrite) && (!tTable[var_name].Equals(varvalue))) unity.FixedPoint = false;
				tTable[var_name] = varvalue;
				return true;
			}
		}
	
	}

	public class ArrayVariable : Variable
	{
		public ArrayList expr_list;
		public ArrayVariable(string name, ArrayList list)
		{
			var_name = name; expr_list = list;
		}

		public override object Resolve()
		{
			Unity_Program unity = Unity_Program.GetUnity_Program();
			// Reads only the read table, so bound names never shadow an array, though index
			// expressions may use bound variables. Every index must resolve to an int, or the
			// result is null.
			if (unity.symTabRead.ContainsKey(var_name))
			{
				ArrayList vals = new ArrayList();
				bool found = false;
				for (int i=0; i<expr_list.Count; i++)
				{
					vals.Add(((Expression)(expr_list[i])).Resolve());
					if (vals[i] == null) found = true;
					if (!(vals[i] is int)) found = true;
				}
				if (!found)
				{
					int[] arr = new int[vals.Count];
					Array.Copy(vals.ToArray(),arr,vals.Count);
					Object o = unity.symTabRead[var_name];
					try
					{
						// A wrong number of indices raises ArgumentException, and an index outside
						// the declared bounds raises IndexOutOfRangeException; both give null, so
						// with bounds 1..3 an index of 0 or 4 gives null.
						return ((Array)o).GetValue(arr);
					} catch (IndexOutOfRangeException)
					{
						return null;
					} catch (ArgumentException)
					{
						return null;
					}
				}
				else return null;
			}
			else return null;
		}

		public override bool SetValue(object varvalue)
		{
			Unity_Program unity = Unity_Program.GetUnity_Program();
			// The write goes into the write table's array, a different instance from the one
			// Resolve reads, so Resolve keeps returning the read table's element after this write.
			if (!unity.symTabWrite.ContainsKey(var_name)) return false;
			else
			{
				ArrayList vals = new ArrayList();
				for (int i=0; i<expr_list.Count; i++)
				{
					vals.Add(((Expression)(expr_list[i])).Resolve());
					if (vals[i] == null) return false;
					if (!(vals[i] is int)) return false;
				}
				int[] arr = new int[vals.Count];
				Array.Copy(vals.ToArray(),arr,vals.Count);
				Object o = unity.symTabWrite[var_name];
				try
				{
					object old = ((Array)o).GetValue(arr);
					// As with SimpleVariable, a null value or one of another type is rejected.
					if (varvalue == null || old.GetType() != varvalue.GetType()) return false;
					if (!old.Equals(varvalue)) unity.FixedPoint = false;
					((Array)o).SetValue(varvalue, arr);
					return true;
				}
				catch (IndexOutOfRangeException) {return false;}
				catch (ArgumentException) {return false;}
			}
		}

	}

	public class Constant : Expression
	{
		public object const_value;
		public Constant(object val) {const_value=val;}

		public override object Resolve() {return const_value;}
	}

	public class Function : Expression
	{
		public ArrayList expr_list;
		public string func_name;
		public Function(string name, ArrayList list)
		{func_name = name; expr_list = list;}

		public override object Resolve()
		{
			Unity_Program unity = Unity_Program.GetUnity_Program();
			// symTabFunctions maps both the full 'Type.Method' key and the bare method name to the
			// declaring type, so func_name may be either form. The part after the last dot is the
			// method name passed to reflection, and an unknown name gives null.
			string shortName = func_name.Substring(func_name.LastIndexOf(".")+1);
			Type methodsClass = (Type)unity.symTabFunctions[func_name];
			if (methodsClass != null)
			{
				object[] parameters = new object[expr_list.Count];
				Type[] types = new Type[expr_list.Count];
				for (int i=0; i<expr_list.Count; i++)
				{
					parameters[i] = ((Expression)(expr_list[i])).Resolve();
					// A null argument, such as an operand type error, makes the call give null.
					if (parameters[i] == null) return null;
					types[i] = parameters[i].GetType();
				}
				try
				{
					// The overload is chosen by the exact runtime types of the arguments: Max with
					// 3 and 7 has types Int32, Int32, matches Max(int, int) and returns 7. The
					// type object is passed as the target, which static methods ignore.
					MethodInfo myMethodInfo = methodsClass.GetMethod(shortName,types);
					// No overload matching the argument types makes the call give null.
					if (myMethodInfo == null) return null;
					return myMethodInfo.Invoke(methodsClass, parameters);
				}
				catch (System.Reflection.AmbiguousMatchException) {return null;}
				catch (ArgumentNullException) {return null;}
				catch (ArgumentException) {return null;}
			}
			else return null;
				
		}
	}


	public class Quant_Expr : Expression
	{
		public object oper;
		public Quantification quant;
		public Expression inner_expr;

		public Quant_Expr(object oper, Quantification quant, Expression expr)
		{this.oper = oper; this.quant=quant; inner_expr = expr; }

		public override object Resolve ()
		{
			// The bound names are added to the bound table and every satisfying binding is
			// collected as a snapshot. Each snapshot is loaded in turn, so inner_expr sees that
			// binding, and its value is frozen in a Constant.
			quant.InitializeBounded();
            quant.Evaluate();
			ArrayList rs = new ArrayList();
			foreach (MemorySnapShot m in quant.bounded_values)
			{
				m.LoadIn();
				rs.Add(new Constant(inner_expr.Resolve()));
			}
			if (rs.Count == 0)
			{
				quant.bounded_values.Clear();
				quant.DeInitializeBounded();
				// With no satisfying binding, an operator gives its neutral element from
				// OpNullItem, and a function name is called with no arguments; for a zero-argument
				// overload such as BuildInFuncs.Min, that gives Int32.MaxValue.
				if (oper is Binary_Expr.Operator) return Binary_Expr.OpNullItem((Binary_Expr.Operator)oper);
				else if (oper is string) 
				{
					return new Function((string)oper, new ArrayList()).Resolve();
				}
			}
			// A single binding returns its value alone, and the operator is never applied.
			if (rs.Count == 1)
			{
				quant.bounded_values.Clear();
				quant.DeInitializeBounded();
				return ((Expression)(rs[0])).Resolve();
			}
			Expression r = (Expression)(rs[0]);
			// Two or more values are folded from the left, each partial result frozen as a
			// Constant: the values 2, 5, 3 under + give 7 and then 10, and under the function name
			// Max they give Max(Max(2, 5), 3) = 5.
			for (int i=1; i<rs.Count; i++)
			{
				if (oper is Binary_Expr.Operator)
				{
					Binary_Expr tBinExpr = new Binary_Expr((Binary_Expr.Operator)oper,r,(Expression)(rs[i]));
					r = new Constant(tBinExpr.Resolve());
				}
				else if (oper is string)
				{
					ArrayList tArrList = new ArrayList();
					tArrList.Add(r); tArrList.Add(rs[i]);
					Function tFuncExpr = new Function((string)oper, tArrList);
					r = new Constant(tFuncExpr.Resolve());
				}
			}
			// Snapshots are cleared and the bound names removed before returning, so the next
			// Resolve starts from an empty list and can bind the names again.
			quant.bounded_values.Clear();
			quant.DeInitializeBounded();
			return r.Resolve();
		}

	}

	public class Unary_Expr : Expression
	{
		public enum Operator : byte
		{
			UnaryPlus,
			UnaryMinus,
			LogicalNot,
			TOP
		};

		public static readonly string[] oper_names = new string[] {
														"op_UnaryPlus",
														"op_UnaryMinus",
														"op_LogicalNot",
		};
		
		public Operator Oper;
		public Expression Expr;
		public Unary_Expr(Operator op, Expression expr)
		{
			Oper = op;
			Expr = expr;
		}

		static public string OperName(Operator oper)
		{
			switch (oper) 
			{
				case Operator.UnaryPlus:
					return "+";
				case Operator.UnaryMinus:
					return "-";
				case Operator.LogicalNot:
					return "!";
				default:
					return oper.ToString();
			}
		}

		public override string ToString() 
		{
			return "Unary ("+Oper+", "+Expr+")";
		}

		public override object Resolve ()
		{
			object r = this.Expr.Resolve();
			switch(Oper)
			{
				case Operator.UnaryPlus : 
					if (!(r is int)) r = null;
					break;
				case Operator.UnaryMinus: 
					// Negation is written as -1 times the value; a non-int operand of + or - and a
					// non-bool operand of ! give null.
					if (!(r is int)) r = null; else r = -1*(int)r; 
					break;
				case Operator.LogicalNot :
					if (!(r is bool)) r = null; else r = !(bool)r;
					break;
                default: r = null; break;

			}
			return r;
		}
	}

}
