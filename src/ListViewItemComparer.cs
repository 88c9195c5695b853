/*
 * Sorts ListView rows by one column, either as culture-aware text or as a leading integer, with
 * the order negated for Descending.
 */
using System;
using System.Collections;
using System.Windows.Forms;

public class ListViewItemComparer : IComparer {
    private int col;
    private SortOrder order;
    private Boolean IsNumber = false;
    public ListViewItemComparer() {
        col = 0;
        order = SortOrder.Ascending;
    }
    public ListViewItemComparer(int column, SortOrder order, Boolean isNumber) {
        col = column;
        this.order = order;
        IsNumber = isNumber;
    }

    /// <summary>
    /// Cuts the text at the first ".", then the first space, then the first "/". So "12.5 MB" gives
    /// 12 and "3/10" gives 3. Text that still fails to parse counts as 0.
    /// </summary>
    public int SafeGetInt(string Text) {
        Text = Text.Trim();
        int result = 0;
        int i = Text.IndexOf(".");
        if (i > -1) Text = Text.Substring(0, i);
        i = Text.IndexOf(" ");
        if (i > -1) Text = Text.Substring(0, i).Trim();
        i = Text.IndexOf("/");
        if (i > -1) Text = Text.Substring(0, i);
        int.TryParse(Text, out result);
        return result;
    }

    public int CompareNumber(object x, object y) {
        // Starts at -1 so that the case where XValue is less than YValue needs no separate test.
        int returnVal = -1;
        int XValue = SafeGetInt(((ListViewItem)x).SubItems[col].Text);
        int YValue = SafeGetInt(((ListViewItem)y).SubItems[col].Text);
        if (XValue > YValue) returnVal = 1;
        if (XValue == YValue) returnVal = 0;
        if (order == SortOrder.Descending) returnVal *= -1;
        return returnVal;
       
    }
    public int Compare(object x, object y) {
        int returnVal = -1;
        // The numeric path applies the sort order itself, so it returns before the negation below.
        if (IsNumber) return CompareNumber(x,y);
        returnVal = String.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text);
        if (order == SortOrder.Descending) returnVal *= -1;
        return returnVal;
    }
}
