namespace 워드뷰어for워드
{
    public partial class SplashScreen1 : DevExpress.XtraSplashScreen.SplashScreen
    {
        public SplashScreen1()
        {
            InitializeComponent();
        }
    }
}
