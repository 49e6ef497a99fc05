/*
 * Assignment statements of the interpreted program, which read values through Expression.Resolve
 * and write them through Variable.SetValue. CondEnumAssign picks among guarded value lists.
 * EnumAssign assigns a value list to a variable list pairwise. QuantAssign repeats its inner
 * assignments under each binding of its bound variables that satisfies the quantification's
 * condition. EvaluateQuants computes those bindings ahead of DoAssign when they are not computed
 * as the assignment runs.
 */
using System;
using System.Collections;

namespace UNITY.Language.ILTree
{
	/// <summary>
	/// Summary description for Assign.
	/// </summary>
	public abstract class Assign
	{
		protected Assign()
		{
		}
		public abstract void DoAssign();
		public abstract void EvaluateQuants();
	}

	public class CondEnumAssign : Assign
	{
		public ArrayList var_list;
		public ArrayList l_expr_ls;
		public ArrayList bool_list;

		public CondEnumAssign(ArrayList vars, ArrayList lexprls, ArrayList bools)
		{
			var_list = vars; l_expr_ls = lexprls; bool_list = bools;
		}
		public CondEnumAssign()
		{
			var_list = new ArrayList();
			l_expr_ls = new ArrayList();
			bool_list = new ArrayList();
		}
		public void AddCase(ArrayList simp_exp_list, Expression bool_exp)
		{ l_expr_ls.Add(simp_exp_list); bool_list.Add(bool_exp); }
		public void AddVarLs(ArrayList varls) {var_list = varls;}

		public override void DoAssign()
		{
			// Every guard is resolved first, and a guard that does not give a bool aborts the
			// whole assignment with nothing written. Example: guards false, true, true give
			// enabled cases 1 and 2.
			ArrayList enabled_b = new ArrayList();
			for (int i=0; i<bool_list.Count; i++)
			{
				object x = ((Expression)(bool_list[i])).Resolve();
				if (!(x is bool)) return;
				if ((bool)x) enabled_b.Add(i);
			}
			if (enabled_b.Count == 0) return;
			ArrayList simpexpr = (ArrayList)(l_expr_ls[(int)enabled_b[0]]);
			ArrayList simpv = new ArrayList();
			for (int i=0; i<simpexpr.Count; i++) simpv.Add(((Expression)simpexpr[i]).Resolve());
			// When several guards hold, their value lists must agree position by position with the
			// first enabled case; any difference prints a message and assigns nothing.
			for (int i=1; i<enabled_b.Count; i++)
			{
				ArrayList templist = (ArrayList)(l_expr_ls[(int)enabled_b[i]]);
				for (int j=0; j<simpv.Count; j++)
				{
					object x = ((Expression)templist[j]).Resolve();
					if (!Object.Equals(x, simpv[j])) 
					{
						Console.WriteLine("corresponding simple-expr-lists don't have the same value");
						return;
					}
				}
			}
			if (simpv.Count != var_list.Count) return;
			for (int i=0; i<var_list.Count; i++)
			{
				((Variable)(var_list[i])).SetValue(simpv[i]);
			}
		}
		public override void EvaluateQuants() {}
	}

	public class EnumAssign : Assign
	{
		public ArrayList var_list;
		public ArrayList expr_list;

		public EnumAssign(ArrayList vars, ArrayList exprs)
		{
			var_list = vars; expr_list = exprs;
		}

		public override void DoAssign() 
		{
			if (var_list.Count != expr_list.Count) return;
			// Each value is resolved just before its own write, but SetValue writes to the write
			// table while Resolve reads the read table, so x, y := y, x still swaps non-bound
			// variables.
			for (int i=0; i<var_list.Count; i++)
			{
				object exprvalue = ((Expression)(expr_list[i])).Resolve();
				((Variable)(var_list[i])).SetValue(exprvalue);
			}
            
		}
		public override void EvaluateQuants() {}
	}

	public class QuantAssign : Assign
	{
		public Quantification quant;

		public ArrayList assign_list;

		
		public QuantAssign(Quantification quant, ArrayList assign_ls)
		{
			this.quant = quant; assign_list = assign_ls;
		}

		public override void DoAssign() 
		{
			// InitializeBounded adds the bound names with Hashtable.Add, so it throws if one of
			// them is already bound; DeInitializeBounded must follow on every path, as below.
			quant.InitializeBounded();
            if (Unity_Program.evalQuantAssFlag) quant.Evaluate();
			if (quant.bounded_values.Count == 0) quant.DeInitializeBounded();
			else
			{
				foreach (MemorySnapShot m in quant.bounded_values) 
				{
					m.LoadIn();
					// Non-quantified assignments run once per satisfying snapshot. Nested quantified
					// ones run after that loop, over snapshots taken ahead under every outer binding,
					// or, when ranges are evaluated as they run, once per snapshot, so that a nested
					// range sees every outer binding.
					foreach (Assign a in assign_list) if (!(a is QuantAssign)) a.DoAssign();
					if (Unity_Program.evalQuantAssFlag) foreach (Assign a in assign_list) if (a is QuantAssign) a.DoAssign();
				}
				if (!Unity_Program.evalQuantAssFlag) foreach (Assign a in assign_list) if (a is QuantAssign) a.DoAssign();
                if (Unity_Program.evalQuantAssFlag) quant.bounded_values.Clear();
                quant.DeInitializeBounded();
			}
		}

		public override void EvaluateQuants()
		{
			// Fills bounded_values ahead of DoAssign, and under each satisfying binding recurses,
			// so that nested quantifications compute their bindings with the outer bound values in
			// place.
			quant.InitializeBounded();
			quant.Evaluate();
			foreach (MemorySnapShot m in quant.bounded_values)
			{
				m.LoadIn();
				foreach (Assign a in assign_list) a.EvaluateQuants();
			}
			quant.DeInitializeBounded();
		}

	}
}
