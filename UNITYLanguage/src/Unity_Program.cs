using System;
using System.Collections;
using System.IO;
using System.Reflection;
using UNITY.Language;
using UNITY.Language.ILTree;
using UNITY.Language.Parser;
using UNITY.Language.Tokenizer;

namespace UNITY
{
	/// <summary>
	/// The program state, one instance per run, and the start of the interpreter.
	/// </summary>
	public class Unity_Program
	{
		private static Unity_Program unity_pg;

		public Hashtable symTabRead, symTabWrite, symTabBounded, symTabFunctions;
		public bool FixedPoint;

		public static bool parseError, memoryFlag, breakFlag, evalQuantAssFlag;
		// Range of every quantified variable.
		public static int min = 0, max = 100;

		private Unity_Program()
		{
			symTabRead = new Hashtable();
			symTabWrite = new Hashtable();
			symTabBounded = new Hashtable();
			symTabFunctions = new Hashtable();
			FixedPoint = false;
			// The built-in functions are known by their short names, as an imported library's are.
			foreach (MethodInfo m in typeof(BuildInFuncs).GetMethods(BindingFlags.Public | BindingFlags.Static))
				if (!symTabFunctions.ContainsKey(m.Name)) symTabFunctions.Add(m.Name, typeof(BuildInFuncs));
		}

		public static Unity_Program GetUnity_Program()
		{
			if (unity_pg == null) unity_pg = new Unity_Program();
			return unity_pg;
		}

		public MemorySnapShot makeMemSnapShot(MemoryType type)
		{
			return new MemorySnapShot(type);
		}

		/// <summary>
		/// UNITYLanguage [-m] [-b] [-e] [-min N] [-max N] program.unity
		/// </summary>
		public static int Main(string[] args)
		{
			string path = null;
			for (int i = 0; i < args.Length; i++)
			{
				switch (args[i])
				{
					case "-m": memoryFlag = true; break;
					case "-b": breakFlag = true; break;
					case "-e": evalQuantAssFlag = true; break;
					case "-min": min = int.Parse(args[++i]); break;
					case "-max": max = int.Parse(args[++i]); break;
					default: path = args[i]; break;
				}
			}
			if (path == null || !File.Exists(path))
			{
				Console.WriteLine("usage: UNITYLanguage [-m] [-b] [-e] [-min N] [-max N] program.unity");
				return 1;
			}
			ProgramStructure program = new UnityParser().yyparse(new Yylex(new StreamReader(path)));
			program.Interpret();
			return 0;
		}
	}
}
