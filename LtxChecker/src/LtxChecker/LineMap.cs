using System.Collections.Generic;

namespace LtxChecker
{
	/// <summary>
	/// Turns a 1-based line of the inlined text, as tokens and errors carry it, back into the
	/// relative path and the 1-based line of the file it came from.
	/// </summary>
	class LineMap
	{
		private readonly List<LineData> map;

		public LineMap(List<LineData> map)
		{
			this.map = map;
		}

		/// <summary>
		/// "" when the map is empty (an empty input file).
		/// </summary>
		public string GetSrcPath(int line)
		{
			LineData data = Find(line);
			return (data != null) ? data.RelativePath : "";
		}

		public int GetSrcLine(int line)
		{
			LineData data = Find(line);
			return (data != null) ? data.SrcLine + line - data.LineNumber : line;
		}

		/// <summary>
		/// The last entry at or before the line. Line 0, which a header-less file's section
		/// carries, gets the first entry, the input file's own.
		/// </summary>
		private LineData Find(int line)
		{
			LineData found = (map.Count > 0) ? map[0] : null;
			foreach (LineData data in map)
			{
				if (data.LineNumber <= line - 1)
				{
					found = data;
				}
			}
			return found;
		}
	}
}
