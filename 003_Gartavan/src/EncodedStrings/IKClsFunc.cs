/*
 * Provides helpers for a thumbnail control: drawing a two-pixel bevelled border, reading file
 * sizes, testing drive roots and separator positions, and turning ';'-separated directory and key
 * lists into file name lists with duplicates removed. ExpandFileList is the entry point for the
 * lists. It walks each directory and passes the key string to AddMatchingFiles, or to AddKeys when
 * no directory is given, and both append into one shared List<string>. ThumbnailComparer builds a
 * text sort key for each item from its directory, date, file name and page, plus the extension
 * that MatchFileExtension finds in the extension modes, and compares those keys ignoring case. The
 * license classes plug into the component licensing model: run-time use always gets a license,
 * while design-time use needs a registry value that matches a stored string.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Text;


namespace EncodedStrings
{
    /// <summary>
    /// IKThumbnail内部共通関数モジュールです。
    /// </summary>
    internal sealed class FileSystemHelper
    {
        /// <summary>
        /// ファイル拡張子のデリミタ文字です。
        /// </summary>
        private const char Delimiter = ';';

        /// <summary>
        /// ある矩形の枠を、Bevel（半立体枠）付きで描画します。
        /// </summary>
        /// <param name="g">描画を行うためのGraphics</param>
        /// <param name="rect">描画矩形</param>
        /// <param name="bConvex">true:凹型 false:凸型</param>
        internal static void DrawBorder3D( Graphics g, Rectangle rect, bool bConvex )
        {
            // The DrawLine coordinates below are meant as device pixels, so PageUnit is set to
            // Pixel while drawing and the caller's unit is put back at the end.
            GraphicsUnit pageUnit = g.PageUnit;
            if( g.PageUnit != GraphicsUnit.Pixel )
            {
                g.PageUnit = GraphicsUnit.Pixel;	// 念のため一時的にPixelモードにする
            }

            // The outer ring uses this mid-gray pen and white; pen2, a lighter gray, and black are
            // used for the inner ring one pixel inside it.
            using( Pen pen1 = new Pen( Color.FromArgb( 127, 127, 127 ) ) )
            {
                pen1.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

                using( Pen pen2 = new Pen( Color.FromArgb( 219, 219, 219 ) ) )
                {
                    pen2.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

                    // With bConvex true, the outer left and top edges are gray and the right and
                    // bottom edges white, and the inner ring adds black on the left and top and
                    // light gray on the right and bottom, so the shading darkens towards the
                    // top-left; false swaps both pairs.
                    if( bConvex == true )
                    {
                        g.DrawLine( pen1, rect.Left, rect.Bottom, rect.Left, rect.Top );		// left
                        g.DrawLine( pen1, rect.Left, rect.Top, rect.Right, rect.Top );		// top

                        g.DrawLine( Pens.White, rect.Right, rect.Top, rect.Right, rect.Bottom );		// right
                        g.DrawLine( Pens.White, rect.Right, rect.Bottom, rect.Left, rect.Bottom );		// bottom
                    }
                    else
                    {
                        g.DrawLine( Pens.White, rect.Left, rect.Bottom, rect.Left, rect.Top );
                        g.DrawLine( Pens.White, rect.Left, rect.Top, rect.Right, rect.Top );

                        g.DrawLine( pen1, rect.Right, rect.Top, rect.Right, rect.Bottom );
                        g.DrawLine( pen1, rect.Right, rect.Bottom, rect.Left, rect.Bottom );
                    }

                    // Insets the rectangle by one pixel on every side so the second ring sits just
                    // inside the first; a 10x10 rectangle at (0,0) becomes 8x8 at (1,1).
                    rect = new Rectangle( rect.Left + 1, rect.Top + 1, rect.Width - 2, rect.Height - 2 );

                    if( bConvex == true )
                    {
                        g.DrawLine( Pens.Black, rect.Left, rect.Bottom, rect.Left, rect.Top );		// left
                        g.DrawLine( Pens.Black, rect.Left, rect.Top, rect.Right, rect.Top );		// top

                        g.DrawLine( pen2, rect.Right, rect.Top, rect.Right, rect.Bottom );
                        g.DrawLine( pen2, rect.Right, rect.Bottom, rect.Left, rect.Bottom );
                    }
                    else
                    {
                        g.DrawLine( pen2, rect.Left, rect.Bottom, rect.Left, rect.Top );
                        g.DrawLine( pen2, rect.Left, rect.Top, rect.Right, rect.Top );

                        g.DrawLine( Pens.Black, rect.Right, rect.Top, rect.Right, rect.Bottom );
                        g.DrawLine( Pens.Black, rect.Right, rect.Bottom, rect.Left, rect.Bottom );
                    }
                }
            }
            // Restores the unit saved before drawing, so the caller's later drawing uses its own
            // unit again.
            g.PageUnit = pageUnit;
        }

        /// <summary>
        /// ファイルサイズを取得します。
        /// </summary>
        /// <param name="fname">ファイルパス</param>
        /// <returns>ファイルサイズ(byte)</returns>
        internal static long GetFileSize( string fname )
        {
            // Any failure from FileInfo, such as an invalid path, becomes a result of 0, so
            // callers cannot tell a missing or unreadable file from an empty one.
            try
            {
                FileInfo info = new FileInfo( fname );
                if( info.Exists == false )
                {
                    return ( 0 );
                }
                else
                {
                    return ( info.Length );
                }
            }
            catch
            {
                return ( 0 );
            }
        }

        /// <summary>
        /// パスがドライブのルートディレクトリかどうか
        /// </summary>
        /// <param name="path">ディレクトリ</param>
        /// <returns>ドライブのルートディレクトリならtrue</returns>
        internal static bool IsDrivePath( string path )
        {
            // 1文字目、2文字目
            bool ret = false;
            // Any path whose second character is not the volume separator is no drive root. The
            // path must have at least 2 characters, or indexing throws IndexOutOfRangeException.
            if( path[1] != Path.VolumeSeparatorChar )
            {
                return ( false );
            }

            // ドライブ文字チェック
            string[] drives = Directory.GetLogicalDrives();
            for( int i = 0; i < drives.Length; i++ )
            {
                // Only the first character of path is compared, ignoring case, with the first
                // character of each logical drive string, so "c:\temp" returns true whenever drive
                // C exists; the rest of the path is not checked.
                if( string.Compare( path, 0, drives[i], 0, 1, true ) == 0 )
                {
                    ret = true;
                    break;
                }
            }

            return ( ret );
        }

        /// <summary>
        /// 拡張子をキーに分割し配列に格納します
        /// </summary>
        /// <param name="sKey">キー</param>
        /// <returns>拡張子配列</returns>
        internal static string[] SplitList( string sKey )
        {
            string[] ret;

            // An empty key yields null rather than an empty array; a null key throws on the Length
            // access.
            if( sKey.Length < 1 )
            {
                return null;
            }

            // With no ';' the whole key becomes a one-element array, so "jpg" gives {"jpg"}.
            if( sKey.IndexOf( FileSystemHelper.Delimiter ) == -1 )
            {
                ret = new string[1];
                ret[0] = sKey;
                return ( ret );
            }

            string[] wk;
            wk = sKey.Split( FileSystemHelper.Delimiter );
            // A trailing ';' leaves an empty last element, which is dropped: "jpg;bmp;" splits to
            // {"jpg","bmp",""} and {"jpg","bmp"} is returned. Only the last element is checked, so
            // "jpg;;" still returns {"jpg",""}.
            int idx = wk.Length - 1;
            if( wk[idx].Length < 1 )
            {
                string[] retCopy = new string[idx];
                Array.Copy( wk, retCopy, idx );
                return ( retCopy );
            }
            else
            {
                return ( wk );
            }
        }

        /// <summary>
        /// ファイルから拡張子を検出
        /// </summary>
        /// <param name="sPath">ファイル</param>
        /// <param name="pbuf">拡張子</param>
        /// <param name="fileExtArray">拡張子検出キー</param>
        /// <returns>true:見つかった</returns>
        internal static bool MatchFileExtension( string sPath, ref StringBuilder pbuf, string[] fileExtArray )
        {
            bool ret = false;
            // pbuf is cleared first, so after a false result it is empty and after a true result
            // it holds only the matched extension; ThumbnailComparer depends on this when it
            // reuses one buffer for both items.
            pbuf.Length = 0;	// clear

            for( int i = 0; i < fileExtArray.Length; i++ )
            {
                // Empty entries, such as those SplitList can leave, are skipped.
                if( fileExtArray[i].Length < 1 )
                {
                    continue;
                }

                // The extension is the text after the first '.', or the whole entry when it has
                // none: "*.jpg" and "jpg" both give "JPG", and an entry ending in '.' gives "".
                int idx = fileExtArray[i].IndexOf( '.' );
                string sFileExt;
                if( idx == -1 )
                {
                    sFileExt = fileExtArray[i].ToUpper();
                }
                else
                {
                    try
                    {
                        sFileExt = fileExtArray[i].Substring( idx + 1 ).ToUpper();
                    }
                    catch
                    {
                        sFileExt = "";
                    }
                }

                // Path.GetExtension returns the extension with its leading period; the candidate
                // is the string from StringTable.DecodeStringAt20 followed by the upper-cased
                // extension, and the two are compared ignoring case.
                string sCheck = StringTable.DecodeStringAt20() + sFileExt;
                string sWk = System.IO.Path.GetExtension( sPath );
                if( string.Compare( sWk, sCheck, true ) == 0 )
                {
                    // The first matching entry wins, and its upper-cased form is what the caller
                    // finds in pbuf.
                    pbuf.Append( sFileExt );
                    ret = true;
                    break;
                }
            }
            return ( ret );
        }

        /// <summary>
        /// 拡張子による選択情報をファイルリストへ取得します
        /// </summary>
        /// <param name="dirs">ディレクトリ名(分割文字列)</param>
        /// <param name="sKey">検索キー(分割文字列)</param>
        /// <returns>ファイル名リスト</returns>
        internal static string[] ExpandFileList( string dirs, string sKey )
        {
            int nKeyLength;								// ディレクトリ指定の長さ
            System.Text.StringBuilder sKeyWk = new StringBuilder();			// ディレクトリテンポラリ
            int idx, i, iWk;
            List<string> flist = new List<string>();			// ファイルリスト(自動拡張)

            // nKeyLength is assigned inside the condition; with no directories, the keys
            // themselves become the list.
            if( dirs == null || ( nKeyLength = dirs.Length ) < 1 )
            {
                // 指定が無い場合
                FileSystemHelper.AddKeys( sKey, ref flist );						// 検索キーをそのまま取得
            }
            else
            {
                // Directories are split by hand: the inner loop copies characters up to the next
                // ';', and iWk counts them plus one for the delimiter, so idx jumps to the start
                // of the next segment. For "C:\a;D:\b" the first pass reads "C:\a", iWk is 5 and
                // idx becomes 5.
                iWk = 0;
                for( idx = 0; idx < nKeyLength; )
                {
                    sKeyWk.Length = 0;	// clear
                    iWk = 0;
                    for( i = idx; i < nKeyLength; i++ )
                    {
                        if( dirs[i] == FileSystemHelper.Delimiter )
                        {
                            break;
                        }
                        sKeyWk.Append( dirs[i] );
                        iWk++;
                    }
                    iWk++;

                    // DIR名+拡張子検索
                    FileSystemHelper.AddMatchingFiles( sKeyWk.ToString(), sKey, ref flist );
                    // Every directory adds into the same flist, so a name found for one directory
                    // is not added again for another. An empty segment, as from ";;", reaches
                    // AddMatchingFiles as an empty directory name.
                    idx += iWk;
                }
            }
            // An empty result is returned as null, never as an empty array.
            if( flist.Count < 1 )
            {
                return ( null );
            }
            else
            {
                return ( flist.ToArray() );
            }
        }

        /// <summary>
        /// ファイル名取得
        /// </summary>
        /// <param name="dir">ディレクトリ名</param>
        /// <param name="sKey">検索キー</param>
        /// <param name="fList">ファイル名リスト</param>
        /// <returns>追加数</returns>
        private static int AddMatchingFiles( string dir, string sKey, ref List<string> fList )
        {
            // The return value is fList.Count, the total size of the list including entries from
            // earlier calls, not only the entries added here.
            if( string.IsNullOrEmpty( sKey ) )
            {
                return ( 0 );
            }
            int idx;
            // ディレクトリの有無
            DirectoryInfo dirInfo;
            // A directory that does not exist, or a name DirectoryInfo rejects such as an empty
            // string, adds nothing; files are never enumerated, only names are built.
            try
            {
                dirInfo = new DirectoryInfo( dir );
                if( dirInfo.Exists == false )
                {
                    return ( 0 );
                }
            }
            catch
            {
                return ( 0 );
            }

            idx = sKey.IndexOf( FileSystemHelper.Delimiter );
            int j = 0, lCount;
            // Keys are taken from the front: for "a.jpg;b.jpg" the first pass takes "a.jpg" and
            // Remove drops it with its ';'. The second pass takes "b.jpg" with idx -1, after which
            // sKey becomes "" and the loop ends.
            while( idx != -1 || sKey.Length > 0 )
            {
                bool isRedundant = false;
                bool isValid = true;
                string fResult;
                if( idx != -1 )
                {
                    fResult = sKey.Substring( 0, idx );
                }
                else
                {
                    fResult = sKey;
                }

                string chkName = FileSystemHelper.EnsureTrailingSeparator( dir ) + fResult;

                try
                {
                    // Keys without wildcards are resolved against dir and reduced to
                    // FileInfo.Name, which strips any path part inside the key, so "sub\x.jpg"
                    // becomes "x.jpg". Wildcard keys such as "*.jpg" are kept as written, and the
                    // file does not have to exist.
                    if( fResult.IndexOfAny( new char[] { '?', '*' } ) == -1 )
                    {
                        FileInfo fileInfo = new FileInfo( chkName );
                        fResult = fileInfo.Name;
                    }
                }
                catch
                {
                    // If FileInfo throws, for example on characters not allowed in a path, the key
                    // is skipped and the loop still moves on to the next one.
                    isValid = false;
                }

                if( isValid )
                {
                    // リストを重複するか、調べる
                    lCount = fList.Count;
                    // Duplicates are found by a linear scan over the whole list that ignores case,
                    // so "A.JPG" is not added when "a.jpg" is already present.
                    if( lCount > 0 )
                    {
                        j = 0;
                        while( j < lCount )
                        {
                            if( string.Compare( fList[j], fResult, true ) == 0 )
                            {
                                isRedundant = true;
                                break;
                            }
                            j++;
                        }
                    }
                    if( isRedundant == false )
                    {
                        fList.Add( fResult );
                    }
                }

                if( idx != -1 )
                {
                    sKey = sKey.Remove( 0, idx + 1 );
                }
                else
                {
                    sKey = "";
                }
                idx = sKey.IndexOf( FileSystemHelper.Delimiter );
            }
            return ( fList.Count );
        }

        /// <summary>
        /// ファイル名追加取得
        /// </summary>
        /// <param name="sKey">各検索キー</param>
        /// <param name="fList">ファイル名リスト</param>
        /// <returns>追加数</returns>
        private static int AddKeys( string sKey, ref List<string> fList )
        {
            // Unlike AddMatchingFiles, keys are added exactly as written, with no path resolution
            // or validation; only duplicates that differ just in case are skipped.
            if( string.IsNullOrEmpty( sKey ) )
            {
                return ( 0 );
            }
            int idx = sKey.IndexOf( FileSystemHelper.Delimiter );
            int j = 0, lCount;
            // As in AddMatchingFiles, the loop runs while a delimiter remains or text is left, so
            // the last item without a trailing ';' is added too.
            while( idx != -1 || sKey.Length > 0 )
            {
                bool isRedundant = false;
                // The current key is the text before the next ';', or the rest of the string when
                // no ';' is left.
                string fResult = ( idx != -1 ) ? sKey.Substring( 0, idx ) : sKey;

                // リストを重複するか、調べる
                lCount = fList.Count;
                if( lCount > 0 )
                {
                    j = 0;
                    while( j < lCount )
                    {
                        if( string.Compare( fList[j], fResult, true ) == 0 )
                        {
                            isRedundant = true;
                            break;
                        }
                        j++;
                    }
                }
                if( isRedundant == false )
                {
                    fList.Add( fResult );
                }

                // Drops the key just taken plus its ';'; when no ';' remained, the string becomes
                // empty, which ends the loop.
                sKey = ( idx != -1 ) ? sKey.Remove( 0, idx + 1 ) : "";
                idx = sKey.IndexOf( FileSystemHelper.Delimiter );
            }
            return ( fList.Count );
        }

        /// <summary>
        /// ディレクトリ名の最後に￥Or/を付加して返す。
        /// </summary>
        /// <param name="dirName">ディレクトリ名(必ずディレクトリであること)</param>
        /// <returns>戻り値文字列</returns>
        internal static string EnsureTrailingSeparator( string dirName )
        {
            // Null or empty input gives null rather than a lone separator.
            if( string.IsNullOrEmpty( dirName ) )
            {
                return null;
            }
            StringBuilder pbuf = new StringBuilder( dirName );
            // Only Path.DirectorySeparatorChar is recognized, so a name ending in the alternate
            // separator still gets one appended; "C:\dir" becomes "C:\dir\" and "C:\dir\" is
            // returned unchanged.
            if( pbuf[pbuf.Length - 1] != Path.DirectorySeparatorChar )
            {
                pbuf.Append( Path.DirectorySeparatorChar );
            }
            return ( pbuf.ToString() );
        }

        /// <summary>
        /// ディレクトリ名の最後が￥Or/でつかれいているかどうか。
        /// </summary>
        /// <param name="dirName">ディレクトリ名</param>
        /// <returns>戻り値文字列</returns>
        internal static bool EndsWithSeparator( string dirName )
        {
            if( string.IsNullOrEmpty( dirName ) )
            {
                return ( false );
            }
            // Only the last character is checked, and only against Path.DirectorySeparatorChar.
            if( dirName[dirName.Length - 1] == Path.DirectorySeparatorChar )
            {
                return ( true );	// OK
            }
            return ( false );

        }

        /// <summary>
        /// 指定されたパスにディレクトリ区切りがあるかどうか
        /// 引数.pos番目にディレクトリ区切りがあるかどうかであることに注意
        /// </summary>
        /// <param name="path">ディレクトリ再取得を行うディレクトリをフルパスで指定します。</param>
        /// <param name="pos">ディレクトリ区切りの位置</param>
        /// <returns>あるかどうか</returns>
        internal static bool IsSeparatorAt( string path, int pos )
        {
            if( path == null )
            {
                return ( false );
            }

            // pos is 1-based and must lie in 1..path.Length; for "C:\", pos 3 tests path[2], the
            // separator, and returns true, while pos 0 or 4 returns false.
            if( pos < 1 || pos > path.Length )
            {
                return ( false );
            }

            if( path[pos - 1] == Path.DirectorySeparatorChar )
            {
                return ( true );	// OK
            }
            return ( false );
        }

    }

    /// <summary>
    /// ソートの比較を行います。
    /// </summary>
    internal sealed class ThumbnailComparer : System.Collections.IComparer
    {
        /// <summary>
        /// The sort mode, direction and extension list are fixed at construction and used unchanged
        /// by every Compare call.
        /// </summary>
        private Gartavan.ImageKit.Win.ThumbnailSort sort;
        private SortOrder sortOrder;
        private string[] fileExtArray;

        public ThumbnailComparer( Gartavan.ImageKit.Win.ThumbnailSort sort, SortOrder sortOrder, string[] fileExtArray )
        {
            this.sort = sort;
            this.sortOrder = sortOrder;
            this.fileExtArray = fileExtArray;
        }

        /// <summary>
        /// Specialized Quick Sort Library 
        /// コントロールのソートを行います。
        /// </summary>
        /// <param name="x">a IKSORTDATA structure</param>
        /// <param name="y">a IKSORTDATA structure</param>
        /// <returns>-1 or 0 or +1</returns>
        public int Compare( object x, object y )
        {
            // Both arguments must be IKSORTDATA; any other type makes the cast throw.
            Gartavan.ImageKit.Win.IKSORTDATA a = ( Gartavan.ImageKit.Win.IKSORTDATA ) x;
            Gartavan.ImageKit.Win.IKSORTDATA b = ( Gartavan.ImageKit.Win.IKSORTDATA ) y;

            int result = 0;
            string str1, str2;
            StringBuilder pbuf = new StringBuilder();
            // Each item's page number, formatted with the string from
            // StringTable.DecodeStringAt570, is appended to every key, so entries with the same
            // file name still order by page.
            string sz1 = a.Page.ToString( StringTable.DecodeStringAt570() );
            string sz2 = b.Page.ToString( StringTable.DecodeStringAt570() );

            str1 = str2 = "";
            // Each mode builds a key by joining fields in priority order; DirDate, for example,
            // gives directory, then the DateTime member's text, then file name, then page. A mode
            // not listed leaves both keys empty, so they compare equal.
            switch( sort )
            {
                case Gartavan.ImageKit.Win.ThumbnailSort.FileName:
                    str1 = a.pFileName + sz1;
                    str2 = b.pFileName + sz2;
                    break;

                case Gartavan.ImageKit.Win.ThumbnailSort.Date:
                    str1 = a.DateTime + a.pFileName + sz1;
                    str2 = b.DateTime + b.pFileName + sz2;
                    break;

                case Gartavan.ImageKit.Win.ThumbnailSort.FileExtName:
                    // In the extension modes the matched upper-cased extension comes before the
                    // name, so items group by extension first. If either file matches no entry in
                    // fileExtArray, Compare returns 0 and the two items count as equal.
                    if( FileSystemHelper.MatchFileExtension( a.pFileName, ref pbuf, fileExtArray ) == false )
                    {
                        return ( 0 );
                    }
                    // pbuf already holds the extension, so Append yields extension, name and page.
                    // str1 is taken as a string before the next MatchFileExtension call clears the
                    // buffer for b.
                    str1 = pbuf.Append( a.pFileName + sz1 ).ToString();
                    if( FileSystemHelper.MatchFileExtension( b.pFileName, ref pbuf, fileExtArray ) == false )
                    {
                        return ( 0 );
                    }
                    str2 = pbuf.Append( b.pFileName + sz2 ).ToString();
                    break;

                case Gartavan.ImageKit.Win.ThumbnailSort.FileExtDate:
                    if( FileSystemHelper.MatchFileExtension( a.pFileName, ref pbuf, fileExtArray ) == false )
                    {
                        return ( 0 );
                    }
                    str1 = pbuf.Append( a.DateTime + a.pFileName + sz1 ).ToString();
                    if( FileSystemHelper.MatchFileExtension( b.pFileName, ref pbuf, fileExtArray ) == false )
                    {
                        return ( 0 );
                    }
                    str2 = pbuf.Append( b.DateTime + b.pFileName + sz2 ).ToString();
                    break;

                case Gartavan.ImageKit.Win.ThumbnailSort.DirFileName:
                    str1 = a.pDirName + a.pFileName + sz1;
                    str2 = b.pDirName + b.pFileName + sz2;
                    break;

                case Gartavan.ImageKit.Win.ThumbnailSort.DirDate:
                    str1 = a.pDirName + a.DateTime + a.pFileName + sz1;
                    str2 = b.pDirName + b.DateTime + b.pFileName + sz2;
                    break;

                case Gartavan.ImageKit.Win.ThumbnailSort.DirFileExtName:
                    if( FileSystemHelper.MatchFileExtension( a.pFileName, ref pbuf, fileExtArray ) == false )
                    {
                        return ( 0 );
                    }
                    // Here the directory comes before the extension, so items group by directory
                    // first, then by extension.
                    str1 = a.pDirName + pbuf.Append( a.pFileName + sz1 ).ToString();
                    if( FileSystemHelper.MatchFileExtension( b.pFileName, ref pbuf, fileExtArray ) == false )
                    {
                        return ( 0 );
                    }
                    str2 = b.pDirName + pbuf.Append( b.pFileName + sz2 ).ToString();
                    break;

                case Gartavan.ImageKit.Win.ThumbnailSort.DirFileExtDate:
                    if( FileSystemHelper.MatchFileExtension( a.pFileName, ref pbuf, fileExtArray ) == false )
                    {
                        return ( 0 );
                    }
                    str1 = a.pDirName + pbuf.Append( a.DateTime + a.pFileName + sz1 ).ToString();
                    if( FileSystemHelper.MatchFileExtension( b.pFileName, ref pbuf, fileExtArray ) == false )
                    {
                        return ( 0 );
                    }
                    str2 = b.pDirName + pbuf.Append( b.DateTime + b.pFileName + sz2 ).ToString();
                    break;

            }
            // Descending order swaps the operands rather than negating the result; both directions
            // use a culture comparison that ignores case.
            if( sortOrder == SortOrder.Ascending )
            {
                result = string.Compare( str1, str2, true );
            }
            else
            {
                result = string.Compare( str2, str1, true );
            }
            return ( result );
        }

    }

    /// <summary>
    /// 実行時用コントロールライセンス
    /// </summary>
    internal class RuntimeLicense : System.ComponentModel.License
    {
        /// <summary>
        /// LicenseKey is derived from this type's GUID.
        /// </summary>
        private Type type;

        internal RuntimeLicense( Type type )
        {
            // A null type throws at construction, so LicenseKey can always read type.GUID.
            if( type == null )
            {
                throw new System.NullReferenceException( StringTable.DecodeStringAt256() );
            }
            this.type = type;
        }

        public override string LicenseKey
        {
            get
            {
                return ( type.GUID.ToString() );
            }
        }

        /// <summary>
        /// Nothing is held that needs releasing, so Dispose is empty.
        /// </summary>
        public override void Dispose()
        {
        }

    }

    /// <summary>
    /// デザイン時用コントロールライセンス
    /// </summary>
    internal class DesigntimeLicense : System.ComponentModel.License
    {
        private Type type;

        internal DesigntimeLicense( Type type )
        {
            if( type == null )
            {
                throw new System.NullReferenceException( StringTable.DecodeStringAt256() );
            }
            this.type = type;
        }

        public override string LicenseKey
        {
            get
            {
                return ( type.GUID.ToString() );
            }
        }

        public override void Dispose()
        {
        }

    }

    /// <summary>
    /// コントロールライセンスプロバイダ
    /// </summary>
    internal class ImageKitLicenseProvider : System.ComponentModel.LicenseProvider
    {
        /// <summary>
        /// Both values are read from StringTable once, when the class is first used: the
        /// HKEY_CLASSES_ROOT subkey to open and the value a design-time entry must hold.
        /// </summary>
        private static readonly string registryKeyName = StringTable.DecodeStringAt408();
        private static readonly string licenseValue = StringTable.DecodeStringAt204();

        private string licenseMessage;

        /// <summary>
        /// LicenseProviderのコンストラクタです。
        /// </summary>
        public ImageKitLicenseProvider()
        {
            // 国別で処理を変える
            string u = System.Globalization.CultureInfo.CurrentCulture.EnglishName;
            // The first 8 characters of the culture's English name, upper-cased, are compared with
            // a string from StringTable to choose which of two messages a failed design-time check
            // reports.
            u = u.Substring( 0, 8 );
            u = u.ToUpper();
            if( u.CompareTo( StringTable.DecodeStringAt884() ) == 0 )
            {
                licenseMessage = StringTable.DecodeStringAt512();
            }
            else
            {
                licenseMessage = StringTable.DecodeStringAt702();
            }
        }

        public override System.ComponentModel.License GetLicense( System.ComponentModel.LicenseContext context, Type type, object instance, bool allowExceptions )
        {
            // Only the usage mode decides the path; instance is used just for the exception.
            switch( context.UsageMode )
            {
                // Run-time use always gets a license, with no registry check.
                case System.ComponentModel.LicenseUsageMode.Runtime:
                    return ( new RuntimeLicense( type ) );

                case System.ComponentModel.LicenseUsageMode.Designtime:

                    // At design time the subkey must exist under HKEY_CLASSES_ROOT and hold a
                    // value named by the type's GUID string whose text equals licenseValue; if any
                    // piece is missing, control falls through to the failure path.
                    Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey( registryKeyName );
                    if( key != null )
                    {
                        string s;
                        // The cast expects the value to be stored as a string; a value of another
                        // registry type makes it throw.
                        s = ( string ) key.GetValue( type.GUID.ToString() );
                        if( s != null )
                        {
                            if( licenseValue.CompareTo( s ) == 0 )
                            {
                                return ( new DesigntimeLicense( type ) );
                            }
                        }
                    }

                    // With allowExceptions, the failure is a LicenseException carrying the message
                    // chosen by culture; otherwise null is returned, meaning no license is
                    // granted.
                    if( allowExceptions )
                    {
                        throw new System.ComponentModel.LicenseException( type, instance, licenseMessage );
                    }
                    return ( null );

                // Any other usage mode gets no license.
                default:
                    break;
            }

            return ( null );
        }
    }
}
