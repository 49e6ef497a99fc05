/*
 * Finds the bindings of a quantification's bound variables that satisfy its boolean condition.
 * InitializeBounded puts each bound name into the bound table. Evaluate tries every combination of
 * values and keeps a snapshot of the bound table for each combination that makes the condition
 * true. DeInitializeBounded removes the names again, and callers load the snapshots back to
 * evaluate under each binding.
 */
using System;
using System.Collections;

namespace UNITY.Language.ILTree
{
	/// <summary>
	/// Summary description for Quantification.
	/// </summary>
	public class Quantification
	{

		public ArrayList bounded_vars, bounded_values;
		public Expression bool_expr;

		public Quantification(ArrayList bounded_vars, Expression bool_expr)
		{
			bounded_values = new ArrayList();
			this.bounded_vars = bounded_vars;
			this.bool_expr = bool_expr;
		}

		public Quantification() {bounded_values = new ArrayList(); bounded_vars = new ArrayList();}

		public class VariableRange
		{
			public VariableRange(string name, int min, int max)
			{
				if (min > max) throw new Exception();
				Min = min; Max = max; var_name = name;
			}
			public string var_name; public int Max, Min;
		}

		/// <summary>
		/// The recursion tries every combination, with the earliest variable varying slowest: two
		/// variables over 0..1 are tried as (0,0), (0,1), (1,0), (1,1). A condition that gives a
		/// non-bool counts as false.
		/// </summary>
		private void comb(ArrayList ranges, ref Array vals, int depth, ref ArrayList MemSnaps)
		{
			Unity_Program unity = Unity_Program.GetUnity_Program();
			if (depth == ranges.Count) 
			{
				for (int i=0; i<vals.Length; i++)
				{
					string s = ((VariableRange) ranges[i]).var_name;
					if (unity.symTabBounded.ContainsKey(s)) unity.symTabBounded[s] = vals.GetValue(i);
					else return;
				}
				object b = this.bool_expr.Resolve();
				if ((b is bool)&&((bool)b))
				{
					MemorySnapShot snap = unity.makeMemSnapShot(MemoryType.Bounded);
					MemSnaps.Add(snap);
				}
			}
			else
			{
				for (int j=((VariableRange)(ranges[depth])).Min; j<=((VariableRange)(ranges[depth])).Max; j++)
				{
					vals.SetValue(j,depth);
					comb(ranges, ref vals, depth+1, ref MemSnaps);
				}
			}
		}
		

		/// <summary>
		/// Every variable gets the same range, Unity_Program.min to Unity_Program.max, whatever its
		/// name, and VariableRange throws if min exceeds max. Snapshots are appended to
		/// bounded_values, which is not cleared here.
		/// </summary>
		public void Evaluate()
		{
			ArrayList r = new ArrayList();
			for (int i=0; i<bounded_vars.Count; i++)
			{
				Variable v = (Variable)(this.bounded_vars[i]);
				r.Add(new VariableRange(v.var_name, this.SearchMin(v), this.SearchMax(v)));
			}
			Array vals = Array.CreateInstance(typeof(int),r.Count);
			comb(r, ref vals, 0, ref this.bounded_values);

		}

		public int SearchMin(Variable var) {return Unity_Program.min;}
		public int SearchMax(Variable var) {return Unity_Program.max;}

		public void InitializeBounded()
		{
			Unity_Program unity = Unity_Program.GetUnity_Program();
			for (int i=0; i<bounded_vars.Count; i++)
			{
				Variable v = (Variable)(this.bounded_vars[i]);
				unity.symTabBounded.Add(v.var_name,0);
			}
		}

		public void DeInitializeBounded()
		{
			Unity_Program unity = Unity_Program.GetUnity_Program();
			for (int i=0; i<bounded_vars.Count; i++)
			{
				Variable v = (Variable)(this.bounded_vars[i]);
				unity.symTabBounded.Remove(v.var_name);
			}
		}
	}
}
