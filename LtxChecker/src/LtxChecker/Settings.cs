/*
 * Four on/off switches for which kinds of errors get reported, all on in a new instance; the lexer
 * drops its errors when EnableLexerErrors is false.
 */
namespace LtxChecker
{
	public class Settings
	{
		public Settings()
		{
			EnableLexerErrors = true;
			EnableParserErrors = true;
			EnableDuplicateErrors = true;
			EnableTraderErrors = true;
		}

		public bool EnableLexerErrors { get; set; }
		public bool EnableParserErrors { get; set; }
		public bool EnableDuplicateErrors { get; set; }
		public bool EnableTraderErrors { get; set; }
	}
}
