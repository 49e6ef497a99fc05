/*
 * Runs each variable declaration in list order; a name declared twice is reported and keeps its
 * first declaration.
 */
using System.Collections;

namespace UNITY.Language.ILTree
{
	/// <summary>
	/// Summary description for SectionDeclare.
	/// </summary>
	public class SectionDeclare
	{
		public ArrayList declarations_list;
		public SectionDeclare(ArrayList decls)
		{declarations_list = decls;}

		public void Declare()
		{
			foreach (Declare_Var D in declarations_list)
			{
				D.declare();
			}
		}

	}
}
