using System.Drawing;
using System.IO;
using EncodedStrings;
using Xunit;

public class FileSystemHelperTests
{
    [Fact]
    public void ExpandFileList_adds_each_key_once_for_the_folders_that_exist()
    {
        using var temp = new TempFolder();
        string first = Directory.CreateDirectory( Path.Combine( temp.Path, "first" ) ).FullName;
        string second = Directory.CreateDirectory( Path.Combine( temp.Path, "second" ) ).FullName;
        string missing = Path.Combine( temp.Path, "missing" );

        string[] files = FileSystemHelper.ExpandFileList( first + ";" + missing + ";" + second, "a.jpg;*.tif;sub/b.png;A.JPG" );

        Assert.Equal( new[] { "a.jpg", "*.tif", "b.png" }, files );
        Assert.Null( FileSystemHelper.ExpandFileList( missing, "a.jpg" ) );
    }

    [Fact]
    public void ExpandFileList_without_folders_returns_the_keys_as_given()
    {
        Assert.Equal( new[] { "a.jpg", "b.jpg" }, FileSystemHelper.ExpandFileList( null, "a.jpg;b.jpg" ) );
        Assert.Equal( new[] { "sub/a.jpg" }, FileSystemHelper.ExpandFileList( "", "sub/a.jpg;SUB/A.JPG;" ) );
        Assert.Null( FileSystemHelper.ExpandFileList( null, "" ) );
    }

    [Fact]
    public void SplitList_drops_only_one_trailing_empty_item()
    {
        Assert.Equal( new[] { "a", "b" }, FileSystemHelper.SplitList( "a;b;" ) );
        Assert.Equal( new[] { "a", "", "b" }, FileSystemHelper.SplitList( "a;;b" ) );
        Assert.Equal( new[] { "" }, FileSystemHelper.SplitList( ";" ) );
        Assert.Equal( new[] { "a.jpg" }, FileSystemHelper.SplitList( "a.jpg" ) );
        Assert.Null( FileSystemHelper.SplitList( "" ) );
    }

    [Fact]
    public void Separator_helpers_look_at_the_directory_separator_only()
    {
        char sep = Path.DirectorySeparatorChar;
        Assert.Equal( "dir" + sep, FileSystemHelper.EnsureTrailingSeparator( "dir" ) );
        Assert.Equal( "dir" + sep, FileSystemHelper.EnsureTrailingSeparator( "dir" + sep ) );
        Assert.Null( FileSystemHelper.EnsureTrailingSeparator( "" ) );

        Assert.True( FileSystemHelper.EndsWithSeparator( "dir" + sep ) );
        Assert.False( FileSystemHelper.EndsWithSeparator( "dir" ) );
        Assert.False( FileSystemHelper.EndsWithSeparator( null ) );

        Assert.True( FileSystemHelper.IsSeparatorAt( "a" + sep + "b", 2 ) );
        Assert.False( FileSystemHelper.IsSeparatorAt( "a" + sep + "b", 1 ) );
        Assert.False( FileSystemHelper.IsSeparatorAt( "a" + sep, 0 ) );
        Assert.False( FileSystemHelper.IsSeparatorAt( "a" + sep, 3 ) );
        Assert.False( FileSystemHelper.IsSeparatorAt( null, 1 ) );
    }

    [Fact]
    public void IsDrivePath_is_true_only_for_a_drive_letter_and_volume_separator()
    {
        string drive = Directory.GetLogicalDrives()[0].Substring( 0, 1 ) + Path.VolumeSeparatorChar;

        Assert.True( FileSystemHelper.IsDrivePath( drive ) );
        Assert.False( FileSystemHelper.IsDrivePath( "abc" ) );
        Assert.False( FileSystemHelper.IsDrivePath( "?" + Path.VolumeSeparatorChar ) );
        Assert.False( FileSystemHelper.IsDrivePath( "/tmp" ) );
    }

    [Fact]
    public void GetFileSize_gives_the_length_and_zero_for_a_missing_file()
    {
        using var temp = new TempFolder();
        string path = temp.File( "five.bin", new byte[5] );

        Assert.Equal( 5, FileSystemHelper.GetFileSize( path ) );
        Assert.Equal( 0, FileSystemHelper.GetFileSize( path + ".missing" ) );
    }

    [Theory]
    [InlineData( true, 127, 255 )]
    [InlineData( false, 255, 127 )]
    public void DrawBorder3D_puts_the_dark_edge_on_the_side_bConvex_chooses( bool bConvex, int left, int right )
    {
        using var bitmap = new Bitmap( 10, 10 );
        using( Graphics g = Graphics.FromImage( bitmap ) )
        {
            FileSystemHelper.DrawBorder3D( g, new Rectangle( 0, 0, 9, 9 ), bConvex );
        }

        Assert.Equal( Color.FromArgb( left, left, left ).ToArgb(), bitmap.GetPixel( 0, 5 ).ToArgb() );
        Assert.Equal( Color.FromArgb( right, right, right ).ToArgb(), bitmap.GetPixel( 9, 5 ).ToArgb() );
        Assert.Equal( Color.FromArgb( left, left, left ).ToArgb(), bitmap.GetPixel( 5, 0 ).ToArgb() );
        Assert.Equal( Color.FromArgb( right, right, right ).ToArgb(), bitmap.GetPixel( 5, 9 ).ToArgb() );
    }
}
