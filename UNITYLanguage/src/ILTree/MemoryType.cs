/*
 * Byte-sized enumeration with three access kinds, Write, Read and Bounded, numbered 0 to 2.
 */
namespace UNITY.Language.ILTree
{
	public enum MemoryType : byte
	{
		Write,
		Read,
		Bounded
	}
}
