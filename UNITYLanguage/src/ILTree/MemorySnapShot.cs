using System;
using System.Collections;

namespace UNITY.Language.ILTree
{
	/// <summary>
	/// A copy of the names and values of the table that a MemoryType names. Arrays are cloned on
	/// the way in and on the way out, so that no two tables ever share an array.
	/// </summary>
	public class MemorySnapShot
	{
		public MemoryType type;
		public Hashtable values;

		public MemorySnapShot(MemoryType type)
		{
			this.type = type;
			values = new Hashtable();
			foreach (DictionaryEntry e in Table(type)) values.Add(e.Key, Copy(e.Value));
		}

		/// <summary>
		/// Copies every name and value into the table that type names now.
		/// </summary>
		public void LoadIn()
		{
			Hashtable table = Table(type);
			foreach (DictionaryEntry e in values) table[e.Key] = Copy(e.Value);
		}

		private static Hashtable Table(MemoryType type)
		{
			Unity_Program unity = Unity_Program.GetUnity_Program();
			switch (type)
			{
				case MemoryType.Write: return unity.symTabWrite;
				case MemoryType.Read: return unity.symTabRead;
				default: return unity.symTabBounded;
			}
		}

		private static object Copy(object value)
		{
			if (value is Array) return ((Array)value).Clone();
			return value;
		}

		/// <summary>
		/// One line a variable, sorted by name: "name = value", an array as [e1, e2, ...] in index
		/// order, a two-dimensional one as its rows in brackets.
		/// </summary>
		public override string ToString()
		{
			ArrayList names = new ArrayList(values.Keys);
			names.Sort();
			ArrayList lines = new ArrayList();
			foreach (string name in names)
			{
				object v = values[name];
				lines.Add(name + " = " + (v is Array ? Format((Array)v, 0, new int[((Array)v).Rank]) : v.ToString()));
			}
			return String.Join(Environment.NewLine, (string[])lines.ToArray(typeof(string)));
		}

		private static string Format(Array a, int dim, int[] index)
		{
			ArrayList items = new ArrayList();
			for (index[dim] = a.GetLowerBound(dim); index[dim] <= a.GetUpperBound(dim); index[dim]++)
				items.Add(dim == a.Rank - 1 ? a.GetValue(index).ToString() : Format(a, dim + 1, index));
			return "[" + String.Join(", ", (string[])items.ToArray(typeof(string))) + "]";
		}
	}
}
