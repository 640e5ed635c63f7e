namespace LtxChecker
{
	/// <summary>
	/// Records that line lineNumber (0-based) of the inlined text is line srcLine (0-based) of the
	/// file at relativePath, and that the lines after it follow on until the next entry.
	/// </summary>
	class LineData
	{
		private readonly int lineNumber;
		private readonly string relativePath;
		private readonly int srcLine;

		public LineData(int lineNumber, string relativePath, int srcLine)
		{
			this.lineNumber = lineNumber;
			this.relativePath = relativePath;
			this.srcLine = srcLine;
		}

		public int LineNumber
		{
			get { return lineNumber; }
		}

		public string RelativePath
		{
			get { return relativePath; }
		}

		public int SrcLine
		{
			get { return srcLine; }
		}
	}
}
