/*
 * Checks the order ThumbnailComparer gives to sort records by sorting small arrays and reading
 * each record back as folder, file name and page.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using EncodedStrings;
using Gartavan.ImageKit.Win;
using Xunit;

public class ThumbnailComparerTests
{
    static IKSORTDATA Item( string dir, string file, string date, int page = 0 )
    {
        return new IKSORTDATA { pDirName = dir, pFileName = file, DateTime = date, Page = page };
    }

    /// <summary>
    /// The comparer sorts an array of object elements, so the records are boxed first. Each result
    /// reads as folder, file name, a hash and the page, for example a/b.tif#1.
    /// </summary>
    static string[] Sorted( ThumbnailSort sort, SortOrder order, params IKSORTDATA[] items )
    {
        object[] boxed = items.Cast<object>().ToArray();
        Array.Sort( boxed, new ThumbnailComparer( sort, order, new[] { "*.jpg" } ) );
        return boxed.Cast<IKSORTDATA>().Select( d => d.pDirName + d.pFileName + "#" + d.Page ).ToArray();
    }

    [Fact]
    public void Sorts_by_file_name_with_the_pages_of_one_file_in_order()
    {
        IKSORTDATA[] items = { Item( "a/", "b.tif", "2", 1 ), Item( "a/", "b.tif", "2", 0 ), Item( "b/", "A.jpg", "3" ) };

        // A file-name sort ignores the folder, so b/A.jpg precedes a/b.tif, and page 0 precedes
        // page 1. Descending reverses the whole order, including the pages.
        Assert.Equal( new[] { "b/A.jpg#0", "a/b.tif#0", "a/b.tif#1" }, Sorted( ThumbnailSort.FileName, SortOrder.Ascending, items ) );
        Assert.Equal( new[] { "a/b.tif#1", "a/b.tif#0", "b/A.jpg#0" }, Sorted( ThumbnailSort.FileName, SortOrder.Descending, items ) );
    }

    [Fact]
    public void Date_and_folder_orders_put_their_field_before_the_name()
    {
        IKSORTDATA[] items = { Item( "b/", "a.jpg", "2020-01-02" ), Item( "a/", "c.jpg", "2020-01-03" ), Item( "a/", "d.jpg", "2020-01-01" ) };

        // Date order gives d, a, c whatever the folder. The folder orders put a/ first, then sort
        // by name (c before d) or by date (d before c).
        Assert.Equal( new[] { "a/d.jpg#0", "b/a.jpg#0", "a/c.jpg#0" }, Sorted( ThumbnailSort.Date, SortOrder.Ascending, items ) );
        Assert.Equal( new[] { "a/c.jpg#0", "a/d.jpg#0", "b/a.jpg#0" }, Sorted( ThumbnailSort.DirFileName, SortOrder.Ascending, items ) );
        Assert.Equal( new[] { "a/d.jpg#0", "a/c.jpg#0", "b/a.jpg#0" }, Sorted( ThumbnailSort.DirDate, SortOrder.Ascending, items ) );
    }
}
