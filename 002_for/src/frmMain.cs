/*
 * Runs a read-only document viewer: on load it makes sure a data folder beside the executable
 * exists, reads a document path from a command file in that folder, opens that document in the
 * rich edit control, deletes the command file, then sets the first section's paper to A4. Ribbon
 * buttons close the application, show the about dialog modally, or hand a web address to the
 * system to open.
 */
using System;
using System.IO;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraRichEdit.UI;
using DevExpress.XtraPdfViewer;
using 워드뷰어for워드.About_Information;
using System.Diagnostics;

namespace 워드뷰어for워드
{
    public partial class frmMain : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Document path read from the command file; null until LoadDocument reads one.
        /// </summary>
        string strFullName;
        string strTempDir;

        public frmMain()
        {
            InitializeComponent();
            // Set in the constructor so the path exists before Load calls CreateDataDir.
            strTempDir = Application.StartupPath + "\\data";
        }

        void frmMain_Load(object sender, EventArgs e)
        {
            // Order matters: the folder comes first, and the paper size is set only after loading,
            // since it edits section 0 of the loaded document.
            CreateDataDir();
            LoadDocument();
            SetPaperKindForDocument(PaperKind.A4, 0);
            리치_문서.ShowCaretInReadOnly = false;
        }

        private void frmMain_Shown(object sender, EventArgs e)
        {
        }

        private void 종료버튼_ItemClick(object sender, ItemClickEventArgs e)
        {
            Application.Exit();
        }

        private void 정보버튼_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (frmAbout_Main frmAbout = new frmAbout_Main())
            {
                frmAbout.ShowDialog();
            }
        }

        private void 도움말버튼_ItemClick(object sender, ItemClickEventArgs e)
        {
            Process.Start("http://homepage.example/viewer");
        }

        private void 홈페이지버튼_ItemClick(object sender, ItemClickEventArgs e)
        {
            Process.Start("http://homepage.example/viewer");
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        private void pdfViewer1_DocumentChanged(object sender, PdfDocumentChangedEventArgs e)
        {
            string _filename = Path.GetFileName(strFullName);
            this.Text = "* talvario 링크 파일뷰어 v1.0 - " + _filename;
        }

        void CreateDataDir()
        {
            // A failure to create the folder is ignored, so LoadDocument then simply finds no
            // command file.
            if (Directory.Exists(strTempDir)) return;
            try
            {
                Directory.CreateDirectory(strTempDir);  //만들기
            }
            catch { }
        }

        void LoadDocument()
        {
            string _path = Application.StartupPath + @"\data\CommandOption.txt";
            if (File.Exists(_path))
            {
                try
                {
                    // The file's full text is used as the path; a failed read or load is ignored.
                    strFullName = File.ReadAllText(_path);
                    리치_문서.LoadDocument(strFullName);
                }
                catch { }

                try
                {
                    // The command file is deleted even if loading failed, so each path is used
                    // only once.
                    FileInfo finfo = new FileInfo(_path);
                    if (finfo.Exists )
                    {
                        finfo.Delete();
                    }
                }
                catch { }
            }
            
        }

        void SetPaperKindForDocument(PaperKind paperKind, int sectionIndex)
        {
            리치_문서.Document.Sections[sectionIndex].Page.PaperKind = paperKind;
            // Clearing undo stops the paper-size change from being undone like a user edit.
            리치_문서.ClearUndo();
        }

        void Insert(string message)
        {

        }

        void SetMenuEnabled()
        {
            
        }
    }
}
