/*
 * Declares two delegate signatures: one carries ThumbnailEventArgs and the other
 * ThumbnailLoadEventArgs.
 */
namespace Gartavan.ImageKit.Win
{
    public delegate void ThumbnailEventHandler(object sender, ThumbnailEventArgs e);

    public delegate void ThumbnailLoadEventHandler(object sender, ThumbnailLoadEventArgs e);
}
