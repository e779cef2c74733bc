// Stand-in for the control suite's splash screen, which no registry serves: the splash form is
// shown while the main form loads and closed, after ClosingDelay milliseconds, once it is shown.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.XtraSplashScreen
{
    public class SplashScreen : XtraForm
    {
        public SplashScreen()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
        }
    }

    public class SplashScreenManager
    {
        readonly Form splash;

        /// <summary>The fades are not drawn.</summary>
        public SplashScreenManager( Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut )
        {
            splash = ( Form ) Activator.CreateInstance( splashFormType );
            splash.Show();
            Application.DoEvents();
            parentForm.Shown += ( sender, e ) => CloseSplash();
        }

        public int ClosingDelay { get; set; }

        void CloseSplash()
        {
            if( ClosingDelay <= 0 )
            {
                splash.Close();
                return;
            }
            Timer timer = new Timer { Interval = ClosingDelay };
            timer.Tick += ( sender, e ) =>
            {
                timer.Dispose();
                splash.Close();
            };
            timer.Start();
        }
    }
}
