namespace Gartavan.ImageKit.Win
{
}
