/*
 * Holds one mod's data: a name, rectangles each paired with their source locations, a bitmap, a
 * path and a step number. The fields are set once in the constructor, and ToString returns the
 * name, so formatting a Mod as text shows that name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

class Mod
{
    readonly string name;
    /// <summary>
    /// The list is kept by reference, so later changes the caller makes to it show through Items.
    /// </summary>
    readonly List<Tuple<Rectangle, List<Location>>> items;
    readonly Bitmap bmp;
    readonly string path;
    readonly int step;
    
    public Mod(string name, List<Tuple<Rectangle, List<Location>>> items, Bitmap bmp, string path, int step)
    {
        this.name = name;
        this.items = items;
        this.bmp = bmp;
        this.path = path;
        this.step = step;
    }
    
    public override string ToString()
    {
        return name;
    }
    
    public string Name
    {
        get { return name; }
    }
    
    public List<Tuple<Rectangle, List<Location>>> Items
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
