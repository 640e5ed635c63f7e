using System;
using System.Drawing;

using Nemerle.Builtins;
using Nemerle.Core;

/// <summary>
/// One add-on package: its name, image pieces with their sheet rectangles and source locations, the
/// loaded bitmap, path and step.
/// </summary>
class Mod
{
    readonly string name;
    /// <summary>
    /// Each rectangle can be shared by several locations that point to the same image region.
    /// </summary>
    readonly list<Tuple<Rectangle, list<Location>>> items;
    readonly Bitmap bmp;
    readonly string path;
    readonly int step;
    
    public Mod(string name, list<Tuple<Rectangle, list<Location>>> items, Bitmap bmp, string path, int step)
    {
        this.name = name;
        this.items = items;
        this.bmp = bmp;
        this.path = path;
        this.step = step;
    }
    
    /// <summary>
    /// Returns the name so list controls show it directly.
    /// </summary>
    public override string ToString()
    {
        return name;
    }
    
    public string Name
    {
        get { return name; }
    }
    
    public list<Tuple<Rectangle, list<Location>>> Items
    {
        get { return items; }
    }
    
    public Bitmap Bmp
    {
        get { return bmp; }
    }
    
    public string Path
    {
        get { return path; }
    }
    
    public int Step
    {
        get { return step; }
    }
}
