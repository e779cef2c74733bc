namespace 워드뷰어for워드.About_Information
{
    public partial class frmAbout_Main : DevExpress.XtraEditors.XtraForm
    {
        public frmAbout_Main()
        {
            InitializeComponent();
        }
    }
}
