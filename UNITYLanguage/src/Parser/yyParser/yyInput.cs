/*
 * Parser pulls tokens through it: advance first, then read token, value and location.
 */
namespace UNITY.Language.Parser.yyParser
{
	internal interface yyInput
	{
		bool advance();
		int token();
		object value();
		object GetLocation();
	}
}
