/*
 * Declared types of program variables. declareType gives a name its initial value in both the
 * write and the read symbol tables: 0 or false for a simple int or bool, or an array filled with 0
 * or false for an array type, with its declared index bounds. Each table gets its own value,
 * arrays included, so writing one table leaves the other unchanged. A name already declared makes
 * Hashtable.Add throw; the exception is caught and reported.
 */
using System;
using System.Collections;

namespace UNITY.Language.ILTree
{
	/// <summary>
	/// Summary description for Base_Type.
	/// </summary>
	public abstract class Base_Type
	{
		public System.Type type;
		protected Base_Type() {}
		public virtual void declareType(string varName) {}
	}

	public class Simple_Type: Base_Type
	{
		public Simple_Type(System.Type elementType){type = elementType;}
		
		public override void declareType(string varName)
		{
			Unity_Program unity = Unity_Program.GetUnity_Program();
			try
			{
				if (type == typeof(int))
					{unity.symTabWrite.Add(varName, 0); unity.symTabRead.Add(varName, 0);}
				if (type == typeof(bool))
					{unity.symTabWrite.Add(varName, false); unity.symTabRead.Add(varName, false);}
			}
			catch (ArgumentException)
			{Console.WriteLine("Error: Trying to declare variable with the same name as previously declared.");}
		}
	}

	public class Array_Type: Base_Type
	{
		public ArrayList lowerBounds;
		public ArrayList upperBounds;

		public Array_Type() {lowerBounds = new ArrayList(); upperBounds = new ArrayList();}
		public Array_Type(System.Type elementType) {lowerBounds = new ArrayList(); upperBounds = new ArrayList(); type = elementType;}
		

		public void addRanges(ArrayList arrls)
		{
			Unity_Program unity = Unity_Program.GetUnity_Program();
			// Each entry is an object[] pair {lower, upper}, and each bound is either an int
			// literal or the name of an int already in the read table; a name not found there adds
			// nothing. The list is reversed in place here and the bounds are reversed again in
			// declareType, which restores source order.
			arrls.Reverse();
			foreach(object[] o in arrls)
			{
				if (o[0] is int) lowerBounds.Add((int)o[0]);
				if (o[1] is int) upperBounds.Add((int)o[1]);
				if ((o[0] is string)&&(unity.symTabRead.ContainsKey((string)o[0])))
					if (unity.symTabRead[(string)o[0]] is int) lowerBounds.Add((int)unity.symTabRead[(string)o[0]]);
				if ((o[1] is string)&&(unity.symTabRead.ContainsKey((string)o[1])))
					if (unity.symTabRead[(string)o[1]] is int) upperBounds.Add((int)unity.symTabRead[(string)o[1]]);

					
			}
		}

		public override void declareType(string varName)
		{
			lowerBounds.Reverse();
			upperBounds.Reverse();
			Unity_Program unity = Unity_Program.GetUnity_Program();
			int[] lengths = new int[lowerBounds.Count];
			int[] lbounds = new int[lowerBounds.Count];
			// Example: bounds 1..3 and 0..4 give lengths {3, 5} and lower bounds {1, 0}, so the
			// first index runs from 1 to 3 and the second from 0 to 4.
			for (int i=0; i<lowerBounds.Count; i++) lengths[i] = (int)upperBounds[i]-(int)lowerBounds[i]+1;
			Array.Copy(lowerBounds.ToArray(),lbounds,lowerBounds.Count);
			// Reversed back, so that the next name declared with this same type sees the same order.
			lowerBounds.Reverse();
			upperBounds.Reverse();
			try
			{
				if (type == typeof(int)) {unity.symTabWrite.Add(varName, Array.CreateInstance(typeof(int), lengths, lbounds)); unity.symTabRead.Add(varName, Array.CreateInstance(typeof(int), lengths, lbounds));}
				if (type == typeof(bool)) {unity.symTabWrite.Add(varName, Array.CreateInstance(typeof(bool), lengths, lbounds)); unity.symTabRead.Add(varName, Array.CreateInstance(typeof(bool), lengths, lbounds));}
			}
			catch (ArgumentException)
			{Console.WriteLine("Error: Trying to declare variable with the same name as previously declared.");}
		}
	}
}
