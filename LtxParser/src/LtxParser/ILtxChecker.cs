/*
 * Declares the single operation for checking one input file and optionally writing output.
 */
namespace LtxParser
{
	interface ILtxChecker
	{
		void CheckFile(string inputPath, string outputPath, ErrorDisplayHandler errorDisplayHandler);
	}
}
