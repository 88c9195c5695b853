/*
 * Shows the AppCleaner helpers at work on the file named by the first argument: stores and reads
 * back settings, reads a limit from a profile file, prints cleaned text and per-section sizes. It
 * then lists any further arguments as addresses in a sortable ListView and runs it in a window
 * until closed.
 */
using System;
using System.IO;
using System.Windows.Forms;

public class Program
{
    public static void Main(string[] args) {
    if (args.Length == 0) {
        Console.WriteLine("Usage: Example.exe FILE [ADDRESS...]");
        return;
    }
    Helper.SaveSetting("LastFile", args[0]);
    Console.WriteLine("LastFile: " + Helper.LoadSetting("LastFile", ""));
    // int.Parse throws if the profile holds a non-numeric MaxSize; a missing entry falls back to
    // "0".
    int MaxSize = int.Parse(Helper.LoadSettingFromFile("MaxSize", "0", "example.profile"));
    Console.WriteLine("MaxSize: " + MaxSize);
    byte[] Data = File.ReadAllBytes(args[0]);
    Console.WriteLine("CleanData: " + Helper.CleanData(Data, MaxSize));
    Console.WriteLine("QuickCleanData: " + Helper.QuickCleanData(Data, true));
    byte[] Chunk;
    // Sections start at 1, and GetChunk returns null past the last one, which ends the loop.
    for (int Section = 1; (Chunk = Helper.GetChunk(Section, Data)) != null; Section++)
        Console.WriteLine("Section " + Section + ": " + Chunk.Length + " bytes");

    ListView List = new ListView { Dock = DockStyle.Fill, View = View.Details };
    List.Columns.Add("Address", 300);
    List.Columns.Add("Length", 80);
    List.Columns.Add("Certificate", 80);
    for (int i = 1; i < args.Length; i++)
        List.Items.Add(new ListViewItem(new[] { args[i], args[i].Length.ToString(), Helper.IsSSLCertificate(args[i]) ? "Yes" : "No" }));
    int SortColumn = -1;
    SortOrder Order = SortOrder.Ascending;
    List.ColumnClick += (sender, e) => {
        // Clicking the column already sorted ascending flips it to descending; any other click
        // sorts ascending. SortColumn and Order are captured locals, so they persist between
        // clicks.
        Order = (e.Column == SortColumn && Order == SortOrder.Ascending) ? SortOrder.Descending : SortOrder.Ascending;
        SortColumn = e.Column;
        // Only column 1, Length, compares as numbers, so 10 sorts after 9 rather than before it.
        List.ListViewItemSorter = new ListViewItemComparer(e.Column, Order, e.Column == 1);
        List.Sort();
    };
    Form Window = new Form { Text = "AppCleaner example", Width = 500, Height = 300 };
    Window.Controls.Add(List);
    Application.Run(Window);
    }
}
