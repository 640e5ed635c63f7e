/// <summary>
/// Where one image piece came from: source file, relative path, section and the lines of its grid
/// values. All fields are fixed at construction.
/// </summary>
class Location
{
    readonly string file;
    readonly string relativePath;
    readonly string section;
    /// <summary>
    /// The four Line values are the zero-based indexes of the file's lines that hold the piece's
    /// position and size (inv_grid_x, inv_grid_y, inv_grid_width and inv_grid_height).
    /// </summary>
    readonly int xLine;
    readonly int yLine;
    readonly int widthLine;
    readonly int heightLine;
    
    public Location(string file, string relativePath, string section, int xLine, int yLine, int widthLine, int heightLine)
    {
        this.file = file;
        this.relativePath = relativePath;
        this.section = section;
        this.xLine = xLine;
        this.yLine = yLine;
        this.widthLine = widthLine;
        this.heightLine = heightLine;
    }
    
    public string File
    {
        get { return file; }
    }
    
    public string RelativePath
    {
        get { return relativePath; }
    }
    
    public string Section
    {
        get { return section; }
    }
    
    public int XLine
    {
        get { return xLine; }
    }
    
    public int YLine
    {
        get { return yLine; }
    }
    
    public int WidthLine
    {
        get { return widthLine; }
    }
    
    public int HeightLine
    {
        get { return heightLine; }
    }
}
