/*
 * Reads an image file's pixel dimensions from its header bytes without decoding the image.
 * TryReadSize resets the shared state and asks DetectFormat for a format code taken from the first
 * four bytes. If those bytes match nothing, metafile probes reopen the file to check further.
 * TryReadSize then calls at most one per-format reader, and each reader opens its own stream. On
 * success a reader fills the size field, appends an ImageInfo to the sizes list and sets exists;
 * the TIFF reader appends one entry per directory. Read Size, Exists, Retry and Sizes after
 * TryReadSize, because the next call clears them.
 */
namespace EncodedStrings {
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Text;
    
    
    internal sealed class ImageSizeReader {
        
        /// <summary>
        /// Format codes that DetectFormat returns and TryReadSize switches on; 0 means the file was
        /// unreadable or unrecognised, and no case in TryReadSize handles it.
        /// </summary>
        private const int FormatBitmap = 1;
        
        private const int FormatJpeg = 2;
        
        private const int FormatGif = 3;
        
        private const int FormatTiff = 4;
        
        private const int FormatPng = 5;
        
        private const int FormatMetafile = 6;
        
        private const int FormatPlaceableMetafile = 7;
        
        private const int FormatEnhancedMetafile = 8;
        
        /// <summary>
        /// Key that opens a placeable metafile header.
        /// </summary>
        private const uint PlaceableMetafileKey = 0x9AC6CDD7;
        
        /// <summary>
        /// Dimensions of the last image read. Most formats treat Size.Empty (0 by 0) left after
        /// TryReadSize as a failure; for TIFF this ends up holding the first directory's size.
        /// </summary>
        private Size size;
        
        /// <summary>
        /// Set true when a reader succeeds or catches an argument exception, and false on
        /// FileNotFoundException. It stays false for the GIF and plain metafile branches, which
        /// call no reader.
        /// </summary>
        private bool exists;
        
        /// <summary>
        /// Set only by the GIF branch of TryReadSize, which returns true without reading any
        /// dimensions.
        /// </summary>
        private bool retry;
        /// <summary>
        /// One entry per image found: readers for single-image formats add one, and ReadTiff adds
        /// one per directory.
        /// </summary>
        private List<ImageInfo> sizes = new();
        
        internal Size Size {
            get {
                return this.size;
            }
        }
        
        internal bool Exists {
            get {
                return this.exists;
            }
        }
        
        internal bool Retry {
            get {
                return this.retry;
            }
        }
        
        /// <summary>
        /// Returns the live list rather than a copy, so a caller keeping it sees it emptied by the
        /// next TryReadSize.
        /// </summary>
        internal List<ImageInfo> Sizes {
            get {
                return this.sizes;
            }
        }
        
        internal ImageSizeReader() {
            this.size = Size.Empty;
            this.exists = false;
            this.retry = false;
            this.sizes = new List<ImageInfo>();
        }
        
        ~ImageSizeReader() {
            this.sizes.Clear();
            this.sizes.TrimExcess();
        }
        
        /// <summary>
        /// Returns true when a size was found, or when the format needs no size here (GIF, plain
        /// metafile). All four state fields are reset first so that nothing from an earlier file
        /// leaks into this result.
        /// </summary>
        internal bool TryReadSize(string path) {
            int format;
            bool result = false;

            this.size = System.Drawing.Size.Empty;
            this.sizes.Clear();
            this.exists = false;
            this.retry = false;

            format = this.DetectFormat(path);
            switch (format) {
                case FormatBitmap:
                    result = this.ReadBitmap(path);
                    break;
                case FormatJpeg:
                    result = this.ReadJpeg(path);
                    break;
                case FormatGif:
                    // GIF is not parsed here: the call succeeds with an empty size and Retry set,
                    // leaving the caller to measure it another way.
                    result = true;
                    this.retry = true;
                    break;
                case FormatPng:
                    result = this.ReadPng(path);
                    break;
                case FormatTiff:
                    result = this.ReadTiff(path);
                    break;
                case FormatMetafile:
                    // A plain Windows metafile carries no size in the header checked here, so
                    // success is reported with an empty size.
                    result = true;
                    break;
                    
                case FormatPlaceableMetafile:
                    result = this.ReadPlaceableMetafile(path);
                    break;
                case FormatEnhancedMetafile:
                    result = this.ReadEnhancedMetafile(path);
                    break;
            }

            // A reader that returned true but left the size at 0 by 0 is turned into a failure,
            // except for the GIF and plain metafile cases. For example, a PNG whose header gives
            // width 0 and height 0 returns false, though Sizes still holds its entry.
            if (result && !this.retry && format != FormatMetafile && this.size == System.Drawing.Size.Empty) {
                result = false;
            }
            return result;
        }
        
        /// <summary>
        /// Opens the file once and reads up to four bytes. I/O, access and argument exceptions give
        /// 0; FileNotFoundException is caught because it derives from IOException.
        /// </summary>
        private int DetectFormat(string path) {
            int format = 0;
            bool readOk = true;
            byte[] header = new byte[4];
            try {

                using FileStream stream = new(path, FileMode.Open, FileAccess.Read);
                // An empty file returns 0 before any byte test, so TryReadSize falls through with
                // result false.
                if (stream.Length < 1L) {
                    return 0;
                }

                stream.Read(header, 0, 4);
            }
            catch (System.IO.IOException) {
                format = 0;
                readOk = false;
            }
            catch (System.UnauthorizedAccessException) {
                format = 0;
                readOk = false;
            }
            catch (System.ArgumentNullException) {
                format = 0;
                readOk = false;
            }
            catch (System.ArgumentOutOfRangeException) {
                format = 0;
                readOk = false;
            }


            if (!readOk) {
                return format;
            }

            // The tests run in order and the first match wins. Bitmap, JPEG and GIF need two
            // bytes; TIFF (in either of its two byte orders) and PNG need all four.
            if (header[0] == 66 && header[1] == 77) {
                return FormatBitmap;
            }
            if (((header[0] == 255) && (header[1] == 216))) {
                return FormatJpeg;
            }
            if ((header[0] == 71) && (header[1] == 73)) {
                return FormatGif;
            }
            if ((((header[0] == 73) && (header[1] == 73)) && (header[2] == 42)) && (header[3] == 0)) {
                return FormatTiff;
            }
            if ((((header[0] == 77) && (header[1] == 77)) && (header[2] == 0)) && (header[3] == 42)) {
                return FormatTiff;
            }
            if ((((header[0] == 137) && (header[1] == 80)) && (header[2] == 78)) && (header[3] == 71)) {
                return FormatPng;
            }
            // Only files that match none of the leading-byte tests are probed as metafiles, and
            // each probe reopens the file.
            format = this.DetectMetafileFormat(path);
            if (format == 1) {
                return FormatMetafile;
            }
            if (format == 2) {
                return FormatPlaceableMetafile;
            }
            if (format == 3) {
                return FormatEnhancedMetafile;
            }
            return 0;
        }
        
        /// <summary>
        /// Maps the Windows metafile probe's 1 and 2 straight through and the enhanced probe to 3.
        /// The Windows probe runs first, so a file matching both is reported as a Windows metafile.
        /// </summary>
        private int DetectMetafileFormat(string path) {
            int format = 0;
            int metafileType;

            metafileType = this.DetectWindowsMetafile(path);
            if (metafileType != 0) {
                format = (metafileType == 1) ? 1 : 2;
                return format;
            }

            if (this.DetectEnhancedMetafile(path) != 0) {
                format = 3;
                return format;
            }

            return format;
        }

        /// <summary>
        /// Returns 1 for a plain metafile header, 2 for a placeable one, otherwise 0. Values are
        /// read little-endian from a zero-filled 22-byte buffer.
        /// </summary>
        private int DetectWindowsMetafile(string path) {
            int result = 0;
            byte[] buffer = new byte[22];
            try {

                using var stream = new FileStream(path, FileMode.Open, FileAccess.Read);
                stream.Read(buffer, 0, 6);

                var fileType = BitConverter.ToUInt16(buffer, 0);
                var headerSize = BitConverter.ToUInt16(buffer, 2);
                var version = BitConverter.ToUInt16(buffer, 4);
                // The plain form needs file type 1, header size 9 and version 768 in its first
                // three 16-bit words.
                if (fileType == 1 && headerSize == 9 && version == 768) {
                    return 1;
                }

                // Rereads from the start because the placeable header is tested over 22 bytes: key
                // at 0, a zero 16-bit handle at 4 and a zero 32-bit reserved field at 16.
                stream.Seek(0L, SeekOrigin.Begin);
                stream.Read(buffer, 0, 22);

                var key = BitConverter.ToUInt32(buffer, 0);
                var handle = BitConverter.ToUInt16(buffer, 4);
                var reserved = BitConverter.ToUInt32(buffer, 16);
                if (key == PlaceableMetafileKey && handle == 0 && reserved == 0) {
                    return 2;
                }
            }
            catch (System.IO.FileNotFoundException) {
                result = 0;
            }
            catch (System.ArgumentNullException) {
                result = 0;
            }
            catch (System.ArgumentOutOfRangeException) {
                result = 0;
            }

            return result;
        }
        
        /// <summary>
        /// Returns 1 when the first 32-bit value is record type 1 and the 32-bit value at offset 40
        /// equals the fixed signature, otherwise 0.
        /// </summary>
        private int DetectEnhancedMetafile(string path) {
            int result = 0;
            byte[] buffer = new byte[44];
            try {

                using var stream = new FileStream(path, FileMode.Open, FileAccess.Read);
                stream.Read(buffer, 0, 44);
                var recordType = BitConverter.ToUInt32(buffer, 0);
                var signature = BitConverter.ToUInt32(buffer, 40);
                if (recordType == 1U && signature == 0x464D4520U) {
                    return 1;
                }
            }
            catch (System.IO.FileNotFoundException) {
                result = 0;
            }
            catch (System.ArgumentNullException) {
                result = 0;
            }
            catch (System.ArgumentOutOfRangeException) {
                result = 0;
            }

            return result;
        }
        
        /// <summary>
        /// Reads 18 bytes: a two-character signature compared with a decoded string, and the 32-bit
        /// size of the following header at offset 14. Width and height come from the bytes right
        /// after it.
        /// </summary>
        private bool ReadBitmap(string path) {
            int height;
            bool result = false;
            try {

                ImageInfo info = new ImageInfo();
                using FileStream fileStream = new(path, FileMode.Open, FileAccess.Read);
                var buffer = new byte[19];
                fileStream.Read(buffer, 0, 0x12);
                var signature = Encoding.Default.GetString(buffer, 0, 2);
                if (signature != StringTable.DecodeStringAt16()) {
                    return false;
                }

                var headerSize = BitConverter.ToUInt32(buffer, 14);
                // A 12-byte header stores 16-bit width and height. Any larger header stores 32-bit
                // values, so a height of -480 reads as 480.
                if (headerSize == 12U) {
                    fileStream.Read(buffer, 0, 4);
                    this.size.Width = BitConverter.ToUInt16(buffer, 0);
                    height = BitConverter.ToInt16(buffer, 2);
                    this.size.Height = Math.Abs(height);
                }
                else if (headerSize > 12U) {
                    fileStream.Read(buffer, 0, 8);
                    this.size.Width = BitConverter.ToInt32(buffer, 0);
                    height = BitConverter.ToInt32(buffer, 4);
                    this.size.Height = height < 0 ? -height : height;
                }

                info.IsLoad = true;
                info.Size = this.size;
                this.sizes.Add(info);
                result = true;
                this.exists = true;
            }
            catch (System.IO.FileNotFoundException) {
                result = false;
                this.exists = false;
            }
            catch (System.ArgumentNullException) {
                result = false;
                this.exists = true;
            }
            catch (System.ArgumentOutOfRangeException) {
                result = false;
                this.exists = true;
            }

            return result;
        }
        
        /// <summary>
        /// Walks the marker segments, read big-endian, until it reaches a frame marker, then reads
        /// height and width from that frame header.
        /// </summary>
        private bool ReadJpeg(string path) {
            ushort marker;
            bool result = false;
            try {

                ImageInfo info = new ImageInfo();
                using FileStream fileStream = new(path, FileMode.Open, FileAccess.Read);
                var buffer = new byte[2];
                fileStream.Read(buffer, 0, 2);
                // Multi-byte values in this format are big-endian, so on little-endian hosts each
                // pair of bytes is swapped before converting.
                if (BitConverter.IsLittleEndian) {
                    Array.Reverse(buffer);
                }

                marker = BitConverter.ToUInt16(buffer, 0);
                if (marker != 65496) {
                    return false;
                }

                var fileLength = fileStream.Length;
                // The loop continues while at least two bytes remain; if it ends by running out of
                // data, the checked reads after it return false.
                while (fileLength > (fileStream.Position + 1L)) {
                    fileStream.Read(buffer, 0, 2);
                    if (BitConverter.IsLittleEndian) {
                        Array.Reverse(buffer);
                    }

                    marker = BitConverter.ToUInt16(buffer, 0);
                    // Markers 65472 to 65487 end the walk, except 0xFFC4, 0xFFC8 and 0xFFCC, which
                    // are skipped like any other segment.
                    if (((marker >= 65472) && (marker <= 65487)) && ((marker != 0xffc4) && (marker != 0xffc8) && (marker != 0xffcc))) {
                        break;
                    }

                    // An end marker, or a marker that leaves no room for a length field, ends the
                    // search with no size.
                    if ((marker == 0xffd9) || (fileStream.Position >= (fileLength - 1L))) {
                        return false;
                    }

                    fileStream.Read(buffer, 0, 2);
                    if (BitConverter.IsLittleEndian) {
                        Array.Reverse(buffer);
                    }

                    // The length counts its own two bytes, so a length of 16 skips the 14 bytes of
                    // segment data that follow.
                    var segmentLength = BitConverter.ToUInt16(buffer, 0);
                    _ = fileStream.Seek(segmentLength - 2, SeekOrigin.Current);
                }

                // Skips the frame length and sample precision; the frame header stores height
                // before width. A short read means the file ended before a whole frame header,
                // either because the last segment ran past the end or the header is cut off.
                _ = fileStream.Seek(3L, SeekOrigin.Current);
                if (fileStream.Read(buffer, 0, 2) < 2) {
                    return false;
                }
                if (BitConverter.IsLittleEndian) {
                    Array.Reverse(buffer);
                }

                this.size.Height = BitConverter.ToUInt16(buffer, 0);
                if (fileStream.Read(buffer, 0, 2) < 2) {
                    return false;
                }
                if (BitConverter.IsLittleEndian) {
                    Array.Reverse(buffer);
                }

                this.size.Width = BitConverter.ToUInt16(buffer, 0);
                info.IsLoad = true;
                info.Size = this.size;
                this.sizes.Add(info);
                result = true;
                this.exists = true;
            }
            catch (System.IO.FileNotFoundException) {
                result = false;
                this.exists = false;
            }
            catch (System.ArgumentNullException) {
                result = false;
                this.exists = true;
            }
            catch (System.ArgumentOutOfRangeException) {
                result = false;
                this.exists = true;
            }

            return result;
        }
        
        /// <summary>
        /// XORs the first ten little-endian 16-bit words (bytes 0 to 19). For example, words 0x0001
        /// and 0x0003 alone give 0x0002.
        /// </summary>
        private ushort ComputeChecksum(byte[] header) {
            ushort checksum = 0;
            var offset = 0;
            for (var i = 0; i < 10; i++) {
                var word = BitConverter.ToUInt16(header, offset);
                offset += 2;
                checksum = (ushort)(checksum ^ word);
            }

            return checksum;
        }
        
        /// <summary>
        /// Accepts the header only when the key matches and the stored checksum at offset 20 equals
        /// ComputeChecksum over the preceding 20 bytes.
        /// </summary>
        private bool ReadPlaceableMetafile(string path) {
            var result = false;
            try {

                ImageInfo info = new ImageInfo();
                using FileStream fileStream = new(path, FileMode.Open, FileAccess.Read);
                var header = new byte[23];
                fileStream.Read(header, 0, 22);
                var key = BitConverter.ToUInt32(header, 0);
                var checksum = BitConverter.ToUInt16(header, 20);
                if ((key != PlaceableMetafileKey) || (ComputeChecksum(header) != checksum)) {
                    return false;
                }

                // The 16-bit bounds sit at offsets 6, 8, 10 and 12, and size is the absolute
                // difference. Left 0 and right 1000 give width 1000, with no +1 as in the enhanced
                // reader.
                this.size.Width = Math.Abs(BitConverter.ToInt16(header, 10) - BitConverter.ToInt16(header, 6));
                this.size.Height = Math.Abs(BitConverter.ToInt16(header, 12) - BitConverter.ToInt16(header, 8));
                info.IsLoad = true;
                info.Size = this.size;
                this.sizes.Add(info);
                result = true;
                this.exists = true;
            }
            catch (System.IO.FileNotFoundException) {
                result = false;
                this.exists = false;
            }
            catch (System.ArgumentNullException) {
                result = false;
                this.exists = true;
            }
            catch (System.ArgumentOutOfRangeException) {
                result = false;
                this.exists = true;
            }

            return result;
        }
        
        /// <summary>
        /// Reads the fixed 44-byte header and requires record type 1 and a four-character signature
        /// at offset 40 equal to a decoded string.
        /// </summary>
        private bool ReadEnhancedMetafile(string path) {
            bool result = false;
            try {

                ImageInfo info = new ImageInfo();
                using FileStream fileStream = new(path, FileMode.Open, FileAccess.Read);
                var header = new byte[44];
                fileStream.Read(header, 0, 44);
                var recordType = BitConverter.ToUInt32(header, 0);
                var signature = Encoding.Default.GetString(header, 40, 4);
                if ((recordType != 1) || signature != StringTable.DecodeStringAt876()) {
                    return false;
                }

                // The bounds are left, top, right and bottom at offsets 8 to 20, and inclusive, so
                // 10 to 109 gives 100.
                this.size.Width = BitConverter.ToInt32(header, 16) - BitConverter.ToInt32(header, 8) + 1;
                this.size.Height = BitConverter.ToInt32(header, 20) - BitConverter.ToInt32(header, 12) + 1;
                info.IsLoad = true;
                info.Size = this.size;
                this.sizes.Add(info);
                result = true;
                this.exists = true;
            }
            catch (System.IO.FileNotFoundException) {
                result = false;
                this.exists = false;
            }
            catch (System.ArgumentNullException) {
                result = false;
                this.exists = true;
            }
            catch (System.ArgumentOutOfRangeException) {
                result = false;
                this.exists = true;
            }

            return result;
        }
        
        /// <summary>
        /// Reads a 10-byte header: a three-character tag, then a three-character version that must
        /// equal one of two decoded strings. Width and height follow as little-endian 16-bit values
        /// at offsets 6 and 8.
        /// </summary>
        private bool ReadGif(string path) {
            var result = false;
            try {

                ImageInfo info = new ImageInfo();
                using FileStream fileStream = new(path, FileMode.Open, FileAccess.Read);
                var header = new byte[10];
                fileStream.Read(header, 0, 10);
                var text = Encoding.Default.GetString(header, 0, 3);
                if (text != StringTable.DecodeStringAt392()) {
                    return false;
                }

                text = Encoding.Default.GetString(header, 3, 3);
                if (text != StringTable.DecodeStringAt398()
                    && text != StringTable.DecodeStringAt222()) {
                    return false;
                }

                this.size.Width = BitConverter.ToUInt16(header, 6);
                this.size.Height = BitConverter.ToUInt16(header, 8);
                info.IsLoad = true;
                info.Size = this.size;
                this.sizes.Add(info);
                result = true;
                this.exists = true;
            }
            catch (System.IO.FileNotFoundException) {
                result = false;
                this.exists = false;
            }
            catch (System.ArgumentNullException) {
                result = false;
                this.exists = true;
            }
            catch (System.ArgumentOutOfRangeException) {
                result = false;
                this.exists = true;
            }

            return result;
        }
        
        /// <summary>
        /// Checks the 8-byte signature in three parts, then reads width and height as big-endian
        /// 32-bit values from the first chunk that follows.
        /// </summary>
        private bool ReadPng(string path) {
            bool result = false;
            try {

                ImageInfo info = new ImageInfo();
                using FileStream fileStream = new(path, FileMode.Open, FileAccess.Read);
                var buffer = new byte[16];
                fileStream.Read(buffer, 0, 8);
                // Bytes 1 to 5 are compared as text with a decoded string, and bytes 6 and 7 as a
                // big-endian number that must equal 6666.
                var text = Encoding.Default.GetString(buffer, 1, 5);
                if (BitConverter.IsLittleEndian) {
                    Array.Reverse(buffer, 6, 2);
                }

                var signatureEnd = BitConverter.ToUInt16(buffer, 6);
                if ((buffer[0] != 0x89) || text != StringTable.DecodeStringAt900() || (signatureEnd != 6666)) {
                    return false;
                }

                // The next 16 bytes are a length, a four-character type compared with a decoded
                // string, then width at 8 and height at 12.
                fileStream.Read(buffer, 0, 16);
                text = Encoding.Default.GetString(buffer, 4, 4);
                if (text != StringTable.DecodeStringAt606()) {
                    return false;
                }

                if (BitConverter.IsLittleEndian) {
                    Array.Reverse(buffer, 8, 4);
                    Array.Reverse(buffer, 12, 4);
                }

                this.size.Width = BitConverter.ToInt32(buffer, 8);
                this.size.Height = BitConverter.ToInt32(buffer, 12);
                info.IsLoad = true;
                info.Size = this.size;
                this.sizes.Add(info);
                result = true;
                this.exists = true;
            }
            catch (System.IO.FileNotFoundException) {
                result = false;
                this.exists = false;
            }
            catch (System.ArgumentNullException) {
                result = false;
                this.exists = true;
            }
            catch (System.ArgumentOutOfRangeException) {
                result = false;
                this.exists = true;
            }

            return result;
        }
        
        /// <summary>
        /// Walks the chain of directories from the offset in the header and records one ImageInfo
        /// per directory. Size ends as the first directory's size, so a file with 640x480 and
        /// 320x240 images reports 640x480 with two entries in Sizes.
        /// </summary>
        private bool ReadTiff(string path) {
            bool result = false;
            try {

                ImageInfo info = new ImageInfo();
                using FileStream fileStream = new(path, FileMode.Open, FileAccess.Read);
                var buffer = new byte[12];
                fileStream.Read(buffer, 0, 8);
                // The first four bytes are read as one little-endian value and must match one of
                // the two orders DetectFormat also accepts; the match fixes the byte order for the
                // whole file.
                var byteOrder = BitConverter.ToUInt32(buffer, 0);
                var bigEndian = false;
                switch (byteOrder) {
                    case 0x002A4949:
                        bigEndian = false;
                        break;
                    case 0x2A004D4D:
                        bigEndian = true;
                        break;
                    default:
                        return false;
                }

                if (bigEndian) {
                    Array.Reverse(buffer, 4, 4);
                }

                var directoryOffset = BitConverter.ToUInt32(buffer, 4);
                // Offsets already visited are tracked so that a chain pointing back to an earlier
                // directory ends instead of looping forever.
                var visitedOffsets = new HashSet<uint> { directoryOffset };
                _ = fileStream.Seek(directoryOffset, SeekOrigin.Begin);
                int bytesRead;
                while (true) {
                    fileStream.Read(buffer, 0, 2);
                    if (bigEndian) {
                        Array.Reverse(buffer, 0, 2);
                    }

                    var entryCount = BitConverter.ToUInt16(buffer, 0);
                    // Counts down as width, height and compression entries are found; once it
                    // reaches zero, the remaining 12-byte entries are skipped without being read.
                    var remainingTags = 3;
                    for (var i = 0; i < entryCount; i++) {
                        if (remainingTags == 0) {
                            _ = fileStream.Seek(12L, SeekOrigin.Current);
                            continue;
                        }

                        fileStream.Read(buffer, 0, 12);
                        if (bigEndian) {
                            Array.Reverse(buffer, 0, 2);
                        }

                        ushort tag = BitConverter.ToUInt16(buffer, 0);
                        switch (tag) {
                            case 0x100:
                                this.size.Width = this.ReadTagValue(bigEndian, buffer);
                                remainingTags--;
                                break;
                            case 0x101:
                                this.size.Height = this.ReadTagValue(bigEndian, buffer);
                                remainingTags--;
                                break;
                            case 0x103:
                                info.IsLoad = this.IsSupportedCompression(bigEndian, buffer);
                                remainingTags--;
                                break;

                        }
                    }

                    // ImageInfo is a struct, so Add stores a copy; resetting size and IsLoad
                    // afterwards only prepares the next directory. A directory with no compression
                    // entry therefore records IsLoad false.
                    info.Size = this.size;
                    this.sizes.Add(info);
                    this.size = System.Drawing.Size.Empty;
                    info.IsLoad = false;
                    bytesRead = fileStream.Read(buffer, 0, 4);
                    if (bytesRead < 4) {
                        break;
                    }

                    if (bigEndian) {
                        Array.Reverse(buffer, 0, 4);
                    }

                    var nextOffset = BitConverter.ToUInt32(buffer, 0);
                    // Stops at a zero offset or a repeated one. A short read of the offset also
                    // stops the walk, and the directories read so far still count.
                    if (nextOffset == 0 || !visitedOffsets.Add(nextOffset)) {
                        break;
                    }

                    _ = fileStream.Seek(nextOffset, SeekOrigin.Begin);
                }

                result = true;
                this.exists = true;
            }
            catch (System.IO.FileNotFoundException) {
                result = false;
                this.exists = false;
            }
            catch (System.ArgumentNullException) {
                result = false;
                this.exists = true;
            }
            catch (System.ArgumentOutOfRangeException) {
                result = false;
                this.exists = true;
            }

            // A failed read, or a success with no directories, returns without touching size.
            // Otherwise size is set back to the first directory's entry.
            if (!(result && (this.sizes.Count > 0))) {
                return result;
            }

            this.size = this.sizes[0].Size;
            return result;
        }

        /// <summary>
        /// Decodes the value of a 12-byte directory entry whose type and value bytes are still in
        /// file order. Type 3 reads 16 bits at offset 8, type 4 reads 32 bits, and any other type
        /// gives 0. The entry bytes are reversed in place.
        /// </summary>
        private int ReadTagValue(bool bigEndian, byte[] entry) {
            int value;
            if (bigEndian) {
                Array.Reverse(entry, 2, 2);
            }

            ushort fieldType = BitConverter.ToUInt16(entry, 2);
            switch (fieldType) {
                case 3:
                    if (bigEndian) {
                        Array.Reverse(entry, 8, 2);
                    }

                    value = BitConverter.ToUInt16(entry, 8);
                    break;
                case 4:
                    if (bigEndian) {
                        Array.Reverse(entry, 8, 4);
                    }

                    value = (int)BitConverter.ToUInt32(entry, 8);
                    break;
                default:
                    value = 0;
                    break;
            }

            return value;
        }

        /// <summary>
        /// Reads the compression entry's value the same way ReadTagValue does, reversing bytes in
        /// place. It returns true only for the listed codes; a value of 0, including one from an
        /// unhandled field type, gives false.
        /// </summary>
        private bool IsSupportedCompression(bool bigEndian, byte[] entry) {
            int compression;
            if (bigEndian) {
                Array.Reverse(entry, 2, 2);
            }

            ushort fieldType = BitConverter.ToUInt16(entry, 2);
            switch (fieldType) {
                case 3:
                    if (bigEndian) {
                        Array.Reverse(entry, 8, 2);
                    }

                    compression = BitConverter.ToUInt16(entry, 8);
                    break;
                case 4:
                    if (bigEndian) {
                        Array.Reverse(entry, 8, 4);
                    }

                    compression = (int)BitConverter.ToUInt32(entry, 8);
                    break;
                default:
                    compression = 0;
                    break;
            }

            var supported = false;
            switch (compression) {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 32773:
                    supported = true;
                    break;
            }

            return supported;
        }
        /// <summary>
        /// Per-image result. IsLoad is true on every single-image success; for TIFF it reflects the
        /// compression check, and for directories without that entry it stays false.
        /// </summary>
        internal struct ImageInfo {
            internal bool IsLoad;

            internal Size Size;
        }
    }
}
