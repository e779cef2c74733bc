using System;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraRichEdit;
using Xunit;
using 워드뷰어for워드;

// The forms share the one display and the data folder beside the test host, so no test runs
// beside another.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

public class ViewerTests
{
    // frmMain looks for its data folder beside the executable, which under a test run is the
    // test host.
    static readonly string DataDir = Path.Combine( Application.StartupPath, "data" );

    static void PumpUntil( Func<bool> done )
    {
        Stopwatch watch = Stopwatch.StartNew();
        while( !done() && watch.ElapsedMilliseconds < 5000 )
        {
            Application.DoEvents();
        }
    }

    [Fact]
    public void Start_shows_the_splash_then_the_maximised_window_with_its_menu_bar()
    {
        if( Directory.Exists( DataDir ) )
        {
            Directory.Delete( DataDir, true );
        }

        using var form = new frmMain();
        Assert.Single( Application.OpenForms.OfType<SplashScreen1>() );
        // Read before the window exists: with no window manager on the display, nothing maximises it.
        Assert.Equal( FormWindowState.Maximized, form.WindowState );
        form.Show();
        PumpUntil( () => !Application.OpenForms.OfType<SplashScreen1>().Any() );

        Assert.Empty( Application.OpenForms.OfType<SplashScreen1>() );
        Assert.True( Directory.Exists( DataDir ) );
        Assert.Equal( "talvario 링크 파일뷰어 v1.0", form.Text );
        MenuStrip menu = form.Controls.OfType<RibbonControl>().Single().Controls.OfType<MenuStrip>().Single();
        Assert.Equal( new[] { "파일메뉴", "도움말" }, menu.Items.Cast<ToolStripItem>().Select( item => item.Text ) );
    }

    [Theory]
    [InlineData( true )]
    [InlineData( false )]
    public void Hand_off_file_names_the_document_to_show_and_is_deleted( bool good )
    {
        using var temp = new TempFolder();
        string document = Path.Combine( temp.Path, "letter.rtf" );
        if( good )
        {
            File.WriteAllText( document, @"{\rtf1\ansi Hello {\b hand-off}.\par}" );
        }
        Directory.CreateDirectory( DataDir );
        string handOff = Path.Combine( DataDir, "CommandOption.txt" );
        File.WriteAllText( handOff, document );

        using var form = new frmMain();
        form.Show();
        PumpUntil( () => !Application.OpenForms.OfType<SplashScreen1>().Any() );

        RichEditControl viewer = form.Controls.OfType<RichEditControl>().Single();
        Assert.Equal( good ? "Hello hand-off." : "", viewer.Text.Trim() );
        Assert.True( viewer.ReadOnly );
        Assert.Equal( PaperKind.A4, viewer.Document.Sections[0].Page.PaperKind );
        Assert.False( File.Exists( handOff ) );
    }
}
