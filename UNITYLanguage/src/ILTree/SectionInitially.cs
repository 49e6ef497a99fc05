/*
 * Runs the initially statements once, in order, computing each statement's quantification bindings
 * just before executing it.
 */
using System.Collections;

namespace UNITY.Language.ILTree
{
	/// <summary>
	/// Summary description for SectionInitially.
	/// </summary>
	public class SectionInitially
	{
		public ArrayList statement_list;
		public SectionInitially(ArrayList stm_ls) {statement_list=stm_ls;}

		public void DoExecute()
		{
			foreach (Statement s in this.statement_list)
			{
				s.EvaluateQuants();
				s.DoExecute();
			}
		}
	}
}
