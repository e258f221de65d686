/*
 * Checks BetterList's order, size tracking, null handling and sorting, with each test building its
 * list through Of, which adds the items in turn.
 */
using Xunit;

public class BetterListTests
{
    private static BetterList<string> Of(params string[] items)
    {
        var list = new BetterList<string>();
        foreach (string item in items)
        {
            list.Add(item);
        }
        return list;
    }

    [Fact]
    public void AddInsertRemoveKeepOrderAndSize()
    {
        BetterList<string> list = Of("a", "c");
        list.Insert(1, "b");
        // Index 9 is past the end, and "d" is expected to be appended after "c".
        list.Insert(9, "d");
        Assert.Equal(new[] { "a", "b", "c", "d" }, list.ToArray());

        Assert.True(list.Remove("b"));
        // Remove reports whether it found the item; removing an absent "x" returns false and
        // changes nothing.
        Assert.False(list.Remove("x"));
        list.RemoveAt(0);
        Assert.Equal(2, list.size);
        Assert.Equal("c", list[0]);
        // Pop returns the last item and lowers size from 2 to 1.
        Assert.Equal("d", list.Pop());
        Assert.Equal(1, list.size);
    }

    [Fact]
    public void ContainsIndexOfAndRemoveTakeNullItems()
    {
        BetterList<string> list = Of("a", null, "b");

        Assert.True(list.Contains(null));
        Assert.Equal(1, list.IndexOf(null));
        Assert.Equal(2, list.IndexOf("b"));
        Assert.False(list.Contains("x"));
        Assert.True(list.Remove(null));
        Assert.False(list.Contains(null));
        Assert.Equal(-1, list.IndexOf(null));
    }

    [Fact]
    public void SortOrdersOnlyTheUsedItems()
    {
        var list = new BetterList<int>();
        foreach (int n in new[] { 5, 1, 4, 2 })
        {
            list.Add(n);
        }
        list.Sort((left, right) => left.CompareTo(right));

        // ToArray is expected to hold exactly the four added items in order, with no leftover
        // buffer slots.
        Assert.Equal(new[] { 1, 2, 4, 5 }, list.ToArray());
    }
}
