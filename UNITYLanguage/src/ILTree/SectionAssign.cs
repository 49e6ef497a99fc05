/*
 * Runs a section's statements over and over until a whole pass leaves the program's FixedPoint
 * flag set. Before that, it evaluates each statement's quantifications once, and at the end it
 * prints the write memory.
 */
using System;
using System.Collections;

namespace UNITY.Language.ILTree 
{
	/// <summary>
	/// Summary description for SectionAssign.
	/// </summary>
	public class SectionAssign 
	{
		public ArrayList statement_list;
		public SectionAssign(ArrayList stm_ls) {statement_list = stm_ls;}
		public void DoExecute()
		{
			Unity_Program unity_pg = Unity_Program.GetUnity_Program();
			foreach (Statement statement in statement_list)
			{
				statement.EvaluateQuants();
			}
			while (!unity_pg.FixedPoint)
			{
				// The loop ends after the first pass in which no statement clears this flag.
				unity_pg.FixedPoint=true;
				foreach (Statement statement in statement_list)
				{
					statement.DoExecute();
				}
			}
			MemorySnapShot memory1 = unity_pg.makeMemSnapShot(MemoryType.Write);
			Console.WriteLine(memory1.ToString());
			Console.WriteLine("Fixed Piont Reached");
		}		
	}
}
