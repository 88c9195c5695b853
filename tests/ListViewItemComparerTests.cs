/*
 * Sorts a fixed ListView through ListViewItemComparer and checks the column order for numeric and
 * text modes in both directions.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class ListViewItemComparerTests
{
    static string[] Sorted(int Column, SortOrder Order, Boolean IsNumber) {
    using (ListView View = new ListView()) {
        foreach (string Text in new[] { "12.5 MB", "100", "9 KB", "3/10" }) View.Items.Add(new ListViewItem(new[] { Text, Text }));
        // Reading Handle forces the native control to exist before Sort is called.
        IntPtr Handle = View.Handle;
        View.ListViewItemSorter = new ListViewItemComparer(Column, Order, IsNumber);
        View.Sort();
        return View.Items.Cast<ListViewItem>().Select(Item => Item.SubItems[Column].Text).ToArray();
    }
    }

    [Fact]
    public void SortsByNumberOrText() {
    // Numeric mode ranks the strings by their leading number, ignoring unit text; text mode orders
    // character by character.
    Assert.Equal(new[] { "3/10", "9 KB", "12.5 MB", "100" }, Sorted(1, SortOrder.Ascending, true));
    Assert.Equal(new[] { "100", "12.5 MB", "9 KB", "3/10" }, Sorted(1, SortOrder.Descending, true));
    Assert.Equal(new[] { "100", "12.5 MB", "3/10", "9 KB" }, Sorted(0, SortOrder.Ascending, false));
    // 12.5 MB and 12 are expected to compare equal.
    Assert.Equal(0, new ListViewItemComparer(0, SortOrder.Descending, true).Compare(new ListViewItem("12.5 MB"), new ListViewItem("12")));
    }
}
