/*
 * Plain data structs with no methods. Assigning one copies its fields, but the Image and
 * MemoryStream fields still refer to the same objects.
 */
using System;
using System.IO;

namespace Gartavan.ImageKit.Win
{
    struct IKSORTDATA
    {
        public System.Drawing.Image Handle;
        public string pDirName;
        public string pFileName;
        /// <summary>
        /// A string field, not a System.DateTime value.
        /// </summary>
        public string DateTime;
        public int Page;
        public bool Select;
        public System.Drawing.Size Size;
    }

    struct IKTHUMBINDEX_FILE
    {
        public int DirLen;
        public string pDirName;
        public int FileLen;
        public string pFileName;
        public string DateTime;
        public int Page;
        public int BmpLen;

        /// <summary>
        /// Copying this struct shares the stream rather than duplicating it.
        /// </summary>
        public MemoryStream pBmp;
    }

    struct IKTHUMBINDEX_FILE_HEAD
    {
        public int IDLen;
        public string lpID;
        public int ThumbnailSize;
    }

    struct IKTHUMBTILE
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
        public bool Select;
    }
}
