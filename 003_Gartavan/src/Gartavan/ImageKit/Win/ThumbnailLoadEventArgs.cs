using System;
using System.Security.Permissions;

namespace Gartavan.ImageKit.Win
{
    /// <summary>
    /// ThumbnailLoading hendler event argument.
    /// </summary>
    public class ThumbnailLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Data for the ThumbnailLoading event; unlike ThumbnailEventArgs, it has no paint area and
        /// its image number can change.
        /// </summary>
        private readonly String directoryName;

        private readonly String fileName;

        private readonly Int32 pageNumber;

        /// <summary>
        /// Not readonly, because SetImageNumber replaces it after construction.
        /// </summary>
        private Int32 imageNumber;

        private readonly Int32 totalImageNumber;


        /// <summary>
        /// Initialize a new instance of the ThumbnailLoadEventArgs class.
        /// </summary>
        /// <param name="directoryName">Directory name of thumbnail image.</param>
        /// <param name="fileName">File name to read.</param>
        /// <param name="pageNumber">The number of page to be drawn.</param>
        /// <param name="imageNumber">Paint the thumbnail number.</param>
        /// <param name="totalImageNumber">Total number of thumbnail image.</param>
        public ThumbnailLoadEventArgs(String directoryName, String fileName, Int32 pageNumber, Int32 imageNumber, Int32 totalImageNumber)
        {
            // The values are stored as given; none is checked here.
            this.directoryName = directoryName;
            this.fileName = fileName;
            this.pageNumber = pageNumber;
            this.imageNumber = imageNumber;
            this.totalImageNumber = totalImageNumber;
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
        /// Page number to be drawn.
        /// </summary>
        public Int32 PageNumber
        {
            get
            {
                return this.pageNumber;
            }
        }

        /// <summary>
        /// Sets the number of thumbnail image - 1.
        /// </summary>
        /// <param name="imageNumber">The number of thumbnail image - 1.</param>
        internal void SetImageNumber(Int32 imageNumber)
        {
            // Lets code in this assembly reuse one instance for the next thumbnail without
            // changing its file, page or total.
            this.imageNumber = imageNumber;
        }
    }
}
