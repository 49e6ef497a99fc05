using System.Collections;


namespace UNITY.Language.ILTree
{
	/// <summary>
	/// Call this once for every class of variable declared	
	/// </summary>
	public class Declare_Var
	{
		public Declare_Var(ArrayList varList, Base_Type elementType)
		{
			variable_list = varList;
			type = elementType;
		}

		public ArrayList variable_list; // names of the variables, type string
		public Base_Type type;

		/// <summary>
		/// Every name in the list is declared with the same shared Base_Type instance.
		/// </summary>
		public void declare()
		{
			IEnumerator e = variable_list.GetEnumerator();
			while(e.MoveNext())
			{
				string s = (string) e.Current;

				type.declareType(s);
			}
		}

	}


}
