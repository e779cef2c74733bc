using System;
using System.IO;

/// <summary>
/// A folder under the system's temp folder that is removed with everything in it on Dispose.
/// </summary>
sealed class TempFolder : IDisposable
{
    public string Path { get; } = System.IO.Path.Combine( System.IO.Path.GetTempPath(), Guid.NewGuid().ToString( "N" ) );

    public TempFolder()
    {
        Directory.CreateDirectory( Path );
    }

    public string File( string name, byte[] bytes )
    {
        string path = System.IO.Path.Combine( Path, name );
        Directory.CreateDirectory( System.IO.Path.GetDirectoryName( path ) );
        System.IO.File.WriteAllBytes( path, bytes );
        return path;
    }

    public void Dispose()
    {
        Directory.Delete( Path, true );
    }
}
