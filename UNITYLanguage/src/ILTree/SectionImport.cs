/*
 * Fills the function table used by Function.Resolve from the assembly files named in the import
 * list. Each existing file is loaded, and the public methods of its types are registered, except
 * those named Equals, GetType, ToString or GetHashCode. A path that does not exist prints a marker
 * and is skipped.
 */
using System;
using System.Collections;
using System.Reflection;
using System.IO;

namespace UNITY.Language.ILTree
{
	/// <summary>
	/// Summary description for SectionImport.
	/// </summary>
	public class SectionImport
	{
		public ArrayList library_list;

		public SectionImport(ArrayList libList)
		{library_list = libList;}

		public void DoImport()
		{
			Unity_Program unity = Unity_Program.GetUnity_Program();
            Console.WriteLine("importing libraries.....");
			for (int i=0; i<library_list.Count; i++)
			{
				string c = (string)library_list[i];
				FileInfo file = new FileInfo(c);
				string info = file.FullName;
				if (File.Exists(info))
				{
					Assembly tmyAssembly = Assembly.LoadFile(info);
					foreach (Type myType in tmyAssembly.GetTypes()) 
						foreach (MethodInfo myMethodInfo in myType.GetMethods())
							if ((myMethodInfo.Name != "Equals")&&(myMethodInfo.Name != "GetType")&&(myMethodInfo.Name != "ToString")&&(myMethodInfo.Name != "GetHashCode"))
							{
								string fullName = myType.ToString()+"."+myMethodInfo.Name;
								// Each method is entered under 'Type.Method' and under its bare
								// name, and the first registration of a key wins, so a bare name
								// shared by several types resolves to the first type imported.
								if (!unity.symTabFunctions.ContainsKey(fullName)) unity.symTabFunctions.Add(fullName,myType);
								if (!unity.symTabFunctions.ContainsKey(myMethodInfo.Name)) unity.symTabFunctions.Add(myMethodInfo.Name,myType);
							}
					Console.WriteLine(info);
				}
				else Console.WriteLine("XxX");
			}
		}

	}
}
