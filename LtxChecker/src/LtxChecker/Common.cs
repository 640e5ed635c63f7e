/*
 * Declares the callback that receives error messages, the four error categories, and the checker
 * contract: check an input file into an output path, and save or load its Settings.
 */
namespace LtxChecker
{
	delegate void ErrorDisplayHandler(string errorMessage);

	public enum ErrorType : int
	{
		Preprocessing,
		Syntactic,
		Grammatic,
		Semantic
	};

	interface ILtxChecker
	{
		void CheckFile(string inputPath, string outputPath, ErrorDisplayHandler errorDisplayHandler);

		Settings Settings { get; }
		void Save();
		void Load();
	}	
}
