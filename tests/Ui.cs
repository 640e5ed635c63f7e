using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs window code on its own STA thread, as the programs do, and finds controls of one exact type in a window.
/// </summary>
static class Ui
{
    public static void Run(Action action)
    {
        Exception error = null;
        var thread = new Thread(() => { try { action(); } catch (Exception e) { error = e; } });
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        thread.Join();
        if (error != null)
            throw new Exception("The window code failed.", error);
    }

    public static List<T> All<T>(Control root) where T : Control
    {
        var found = new List<T>();
        foreach (Control child in root.Controls)
        {
            if (child.GetType() == typeof(T))
                found.Add((T)child);
            found.AddRange(All<T>(child));
        }
        return found;
    }

    public static Button Button(Control root, string text)
    {
        return All<Button>(root).Single(b => b.Text == text);
    }

    /// <summary>
    /// Runs the action with the folder as the current directory, as a user's "cd dir" would.
    /// </summary>
    public static void InFolder(string dir, Action action)
    {
        var cwd = Environment.CurrentDirectory;
        Environment.CurrentDirectory = dir;
        try
        {
            action();
        }
        finally
        {
            Environment.CurrentDirectory = cwd;
        }
    }

    public static string TempFolder()
    {
        return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
    }
}
