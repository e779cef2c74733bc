using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using EncodedStrings;
using Gartavan.ImageKit.Win;

/// <summary>
/// Lists the files of a folder that match keys such as "*.jpg;*.tif", sorted by name, with the
/// pixel size of each one (and of each page of a multi-page TIFF).
/// </summary>
static class Program
{
    static int Main( string[] args )
    {
        if( args.Length != 2 )
        {
            Console.Error.WriteLine( "usage: Gartavan.Example.exe FOLDER \"*.jpg;*.tif\"" );
            return 2;
        }
        string folder = args[0];

        // ExpandFileList keeps each key once, and only for a folder that exists.
        ArrayList items = new ArrayList();
        HashSet<string> seen = new HashSet<string>();
        foreach( string key in FileSystemHelper.ExpandFileList( folder, args[1] ) ?? new string[0] )
        {
            foreach( string path in Directory.GetFiles( folder, key ) )
            {
                if( seen.Add( path ) )
                {
                    items.Add( new IKSORTDATA { pDirName = folder, pFileName = Path.GetFileName( path ) } );
                }
            }
        }
        items.Sort( new ThumbnailComparer( ThumbnailSort.FileName, SortOrder.Ascending, FileSystemHelper.SplitList( args[1] ) ) );

        foreach( IKSORTDATA item in items )
        {
            ImageSizeReader reader = new ImageSizeReader();
            string size = "size not read";
            if( reader.TryReadSize( Path.Combine( folder, item.pFileName ) ) )
            {
                size = reader.Retry ? "size not in header" : reader.Size.Width + " x " + reader.Size.Height;
                if( reader.Sizes.Count > 1 )
                {
                    size += ", " + reader.Sizes.Count + " pages";
                }
            }
            Console.WriteLine( item.pFileName + "\t" + size );
        }
        return 0;
    }
}
