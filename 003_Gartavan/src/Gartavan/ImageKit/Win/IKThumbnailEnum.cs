/*
 * Declares the option sets for thumbnail appearance, style, scroll direction, sort order, sort
 * date and load mode; in each one the first member is zero and later members take consecutive
 * values.
 */
namespace Gartavan.ImageKit.Win
{
    public enum ThumbnailAppearance
    {
        Flat = 0,
        Lowered,
        Raised
    }

    public enum ThumbnailStyle
    {
        Button = 0,
        Film,
        Custom
    }

    public enum ThumbnailScrollDirection
    {
        Vertical = 0,
        Horizontal
    }

    /// <summary>
    /// Members after None are numbered 1 through 8 in declaration order, so inserting one shifts
    /// every later value.
    /// </summary>
    public enum ThumbnailSort
    {
        None = 0,
        FileName,
        Date,
        FileExtName,
        FileExtDate,
        DirFileName,
        DirDate,
        DirFileExtName,
        DirFileExtDate
    }

    public enum ThumbnailSortDate
    {
        CreationTime = 0,
        LastWriteTime,
        LastAccessTime
    }

    public enum ThumbnailLoadMode
    {
        LoadFile = 0,
        LoadFileDisplay,
        LoadMulti,
        LoadMultiDisplay,
        LoadImageProperty
    }
}
