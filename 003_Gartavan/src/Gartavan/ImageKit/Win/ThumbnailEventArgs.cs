using System;
using System.Security.Permissions;
using System.Drawing;

namespace Gartavan.ImageKit.Win
{
    /// <summary>
    /// ThumbnailCreating hendler event argument.
    /// </summary>
    public class ThumbnailEventArgs : EventArgs
    {
        /// <summary>
        /// Data for the ThumbnailCreating event: which file and page to draw and where in the
        /// control.
        /// </summary>
        private readonly String directoryName;

        private readonly String fileName;

        private readonly Int32 pageNumber;

        private readonly Int32 imageNumber;

        private readonly Int32 totalImageNumber;

        /// <summary>
        /// Area of the control the thumbnail is painted into.
        /// </summary>
        private readonly Rectangle rect;


        /// <summary>
        /// Initialize a new instance of the ThumbnailEventArgs class.
        /// </summary>
        /// <param name="directoryName">Directory name of thumbnail image.</param>
        /// <param name="fileName">File name to read.</param>
        /// <param name="pageNumber">The number of page to be drawn.</param>
        /// <param name="imageNumber">The number of thumbnail image - 1.</param>
        /// <param name="totalImageNumber">Total number of thumbnail image.</param>
        /// <param name="rect">Paint range in control.</param>
        public ThumbnailEventArgs(String directoryName, String fileName, Int32 pageNumber, Int32 imageNumber, Int32 totalImageNumber, Rectangle rect)
        {
            // The values are stored as given; none is checked here.
            this.directoryName = directoryName;
            this.fileName = fileName;
            this.pageNumber = pageNumber;
            // This value is the thumbnail number minus one, so the first thumbnail is 0 and the
            // last is totalImageNumber - 1.
            this.imageNumber = imageNumber;
            this.totalImageNumber = totalImageNumber;
            this.rect = rect;
        }


        /// <summary>
        /// Gets the directory name of thumbnail image.
        /// </summary>
        public String DirectoryName
        {
            get
            {
                return this.directoryName;
            }
        }

        /// <summary>
        /// Gets the file name to read.
        /// </summary>
        public String FileName
        {
            get
            {
                return this.fileName;
            }
        }

        /// <summary>
        /// Gets the number of thumbnail image - 1.
        /// </summary>
        public Int32 ImageNumber
        {
            get
            {
                return this.imageNumber;
            }
        }

        /// <summary>
        /// Gets the total number of thumbnail image.
        /// </summary>
        public Int32 TotalImageNumber
        {
            get
            {
                return this.totalImageNumber;
            }
        }

        /// <summary>
        /// Gets the paint range in control.
        /// </summary>
        public Rectangle Rect
        {
            get
            {
                return this.rect;
            }
        }

        /// <summary>
        /// Page number to be drawn.
        /// </summary>
        public Int32 PageNumber
        {
            get
            {
                return this.pageNumber;
            }
        }
    }
}
