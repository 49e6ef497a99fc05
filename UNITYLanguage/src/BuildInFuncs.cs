/*
 * Static integer functions for sums, minimum, maximum, parity tests and random numbers. The
 * zero-argument Add, Min and Max overloads return the neutral value of their operation (0,
 * Int32.MaxValue and Int32.MinValue), so combining that value with any x gives x back.
 */
using System;
using UNITY;

namespace UNITY.Language
{
    /// <summary>
    /// Summary description for BuildInFuncs.
    /// </summary>
    public class BuildInFuncs
    {
        public BuildInFuncs() { }
        /// <summary>
        /// One generator is shared by every Random overload and created once by the static
        /// constructor, so successive calls continue a single sequence.
        /// </summary>
        static private Random trand;

        static public int Add(int a0, int a1) { return a0 + a1; }
        static public int Add() { return 0; }

        static BuildInFuncs()
        {
            trand = new Random();
        }

        // selección del mínimo valor de un conjunto
        static public int Min()
        {
            return Int32.MaxValue;
        }
        static public int Min(int a0, int a1)
        {
            return a0 < a1 ? a0 : a1;
        }
        static public int Min(int a0, int a1, int a2)
        {
            return a0 < a1 ? (a0 < a2 ? a0 : a2) : (a1 < a2 ? a1 : a2);
        }
        static public int Min(int[] arr)
        {
            int min = Int32.MaxValue;
            // An empty array leaves the start value, Int32.MaxValue; for {4, -2, 9} the minimum
            // falls to 4, then to -2, and stays there.
            for (int i = 0; i < arr.Length; i++) min = arr[i] < min ? arr[i] : min;
            return min;
        }

        //selección del máximo valor de un conjunto
        static public int Max()
        {
            return Int32.MinValue;
        }
        static public int Max(int a0, int a1)
        {
            return a0 > a1 ? a0 : a1;
        }
        static public int Max(int a0, int a1, int a2)
        {
            return a0 > a1 ? (a0 > a2 ? a0 : a2) : (a1 > a2 ? a1 : a2);
        }
        static public int Max(int[] arr)
        {
            int max = Int32.MinValue;
            for (int i = 0; i < arr.Length; i++) max = arr[i] > max ? arr[i] : max;
            return max;
        }

        // testear si un entero es par o impar
        static public bool Even(int a)
        {
            return a % 2 == 0;
        }
        static public bool Odd(int a)
        {
            // Tested as not zero because the C# remainder keeps the sign of the dividend: -3 % 2
            // is -1, not 1.
            return a % 2 != 0;
        }

        // selección de un número aleatorio 
        static public int Random()
        {
            return trand.Next();
        }
        static public int Random(int maxValue)
        {
            return trand.Next(maxValue);
        }
        static public int Random(int minValue, int maxValue)
        {
            // maxValue is exclusive, so Random(1, 7) yields 1 to 6 and Random(n) yields 0 to n-1.
            return trand.Next(minValue, maxValue);
        }
    }
}
