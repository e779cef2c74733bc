namespace 워드뷰어for워드
{
    partial class frmMain
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(SplashScreen1), true, true);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            this.파일열기 = new System.Windows.Forms.OpenFileDialog();
            this.리치_문서 = new DevExpress.XtraRichEdit.RichEditControl();
            this.ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.파일열기아이템 = new DevExpress.XtraRichEdit.UI.FileOpenItem();
            this.빠른인쇄아이템 = new DevExpress.XtraRichEdit.UI.QuickPrintItem();
            this.인쇄아이템 = new DevExpress.XtraRichEdit.UI.PrintItem();
            this.미리보기아이템 = new DevExpress.XtraRichEdit.UI.PrintPreviewItem();
            this.속성아이템 = new DevExpress.XtraRichEdit.UI.ShowDocumentPropertiesFormItem();
            this.종료버튼 = new DevExpress.XtraBars.BarButtonItem();
            this.정보버튼 = new DevExpress.XtraBars.BarButtonItem();
            this.도움말버튼 = new DevExpress.XtraBars.BarButtonItem();
            this.홈페이지버튼 = new DevExpress.XtraBars.BarButtonItem();
            this.스위치_간단하게보기아이템 = new DevExpress.XtraRichEdit.UI.SwitchToSimpleViewItem();
            this.스위치_초안보기아이템 = new DevExpress.XtraRichEdit.UI.SwitchToDraftViewItem();
            this.스위치_인쇄레이아웃보기아이템 = new DevExpress.XtraRichEdit.UI.SwitchToPrintLayoutViewItem();
            this.보기_가로눈금자버튼 = new DevExpress.XtraRichEdit.UI.ToggleShowHorizontalRulerItem();
            this.보기_세로눈금자버튼 = new DevExpress.XtraRichEdit.UI.ToggleShowVerticalRulerItem();
            this.축소버튼 = new DevExpress.XtraRichEdit.UI.ZoomOutItem();
            this.확대버튼 = new DevExpress.XtraRichEdit.UI.ZoomInItem();
            this.섹션페이지여백변경아이템 = new DevExpress.XtraRichEdit.UI.ChangeSectionPageMarginsItem();
            this.설정표준섹션페이지여백아이템 = new DevExpress.XtraRichEdit.UI.SetNormalSectionPageMarginsItem();
            this.설정좁은섹션페이지여백아이템 = new DevExpress.XtraRichEdit.UI.SetNarrowSectionPageMarginsItem();
            this.설정보통섹션페이지여백아이템 = new DevExpress.XtraRichEdit.UI.SetModerateSectionPageMarginsItem();
            this.설정넓은섹션페이지여백아이템 = new DevExpress.XtraRichEdit.UI.SetWideSectionPageMarginsItem();
            this.용지여백양식보기 = new DevExpress.XtraRichEdit.UI.ShowPageMarginsSetupFormItem();
            this.섹션페이지방향변경아이템 = new DevExpress.XtraRichEdit.UI.ChangeSectionPageOrientationItem();
            this.옵션세로설정 = new DevExpress.XtraRichEdit.UI.SetPortraitPageOrientationItem();
            this.옵션가로설정 = new DevExpress.XtraRichEdit.UI.SetLandscapePageOrientationItem();
            this.섹션용지종류변경아이템 = new DevExpress.XtraRichEdit.UI.ChangeSectionPaperKindItem();
            this.섹션열변경아이템 = new DevExpress.XtraRichEdit.UI.ChangeSectionColumnsItem();
            this.섹션1열설정하기항목 = new DevExpress.XtraRichEdit.UI.SetSectionOneColumnItem();
            this.섹션2열설정하기항목 = new DevExpress.XtraRichEdit.UI.SetSectionTwoColumnsItem();
            this.섹션3열설정하기항목 = new DevExpress.XtraRichEdit.UI.SetSectionThreeColumnsItem();
            this.열설정양식보기항목 = new DevExpress.XtraRichEdit.UI.ShowColumnsSetupFormItem();
            this.나누기삽입 = new DevExpress.XtraRichEdit.UI.InsertBreakItem();
            this.페이지나누기삽입 = new DevExpress.XtraRichEdit.UI.InsertPageBreakItem();
            this.열나누기항목 = new DevExpress.XtraRichEdit.UI.InsertColumnBreakItem();
            this.섹션나누기삽입다음페이지항목 = new DevExpress.XtraRichEdit.UI.InsertSectionBreakNextPageItem();
            this.섹션나누기삽입짝수페이지항목 = new DevExpress.XtraRichEdit.UI.InsertSectionBreakEvenPageItem();
            this.섹션나누기삽입홀수페이지항목 = new DevExpress.XtraRichEdit.UI.InsertSectionBreakOddPageItem();
            this.섹션줄번호항목 = new DevExpress.XtraRichEdit.UI.ChangeSectionLineNumberingItem();
            this.설정섹션행번호사용안항목 = new DevExpress.XtraRichEdit.UI.SetSectionLineNumberingNoneItem();
            this.설정항목섹션행번호연속 = new DevExpress.XtraRichEdit.UI.SetSectionLineNumberingContinuousItem();
            this.설정항목섹션새페이지행번호사용 = new DevExpress.XtraRichEdit.UI.SetSectionLineNumberingRestartNewPageItem();
            this.섹션행번호의섹션항목설정 = new DevExpress.XtraRichEdit.UI.SetSectionLineNumberingRestartNewSectionItem();
            this.단락숨기기줄번호항목 = new DevExpress.XtraRichEdit.UI.ToggleParagraphSuppressLineNumbersItem();
            this.행번호지정형식항목표시 = new DevExpress.XtraRichEdit.UI.ShowLineNumberingFormItem();
            this.항목페이지색상변경 = new DevExpress.XtraRichEdit.UI.ChangePageColorItem();
            this.파일메뉴 = new DevExpress.XtraRichEdit.UI.FileRibbonPage();
            this.그룹 = new DevExpress.XtraRichEdit.UI.CommonRibbonPageGroup();
            this.확대 = new DevExpress.XtraRichEdit.UI.ZoomRibbonPageGroup();
            this.문서보기 = new DevExpress.XtraRichEdit.UI.DocumentViewsRibbonPageGroup();
            this.보기 = new DevExpress.XtraRichEdit.UI.ShowRibbonPageGroup();
            this.프로그램그룹 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.도움말메뉴 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.정보그룹 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.richEditBarController = new DevExpress.XtraRichEdit.UI.RichEditBarController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.richEditBarController)).BeginInit();
            this.SuspendLayout();
            // 
            // splashScreenManager1
            // 
            splashScreenManager1.ClosingDelay = 500;
            // 
            // 파일열기
            // 
            this.파일열기.FileName = "파일열기";
            // 
            // 리치_문서
            // 
            this.리치_문서.Dock = System.Windows.Forms.DockStyle.Fill;
            this.리치_문서.Location = new System.Drawing.Point(0, 145);
            this.리치_문서.MenuManager = this.ribbonControl;
            this.리치_문서.Name = "리치_문서";
            this.리치_문서.ReadOnly = true;
            this.리치_문서.Size = new System.Drawing.Size(1264, 444);
            this.리치_문서.TabIndex = 0;
            // 
            // ribbonControl
            // 
            this.ribbonControl.ExpandCollapseItem.Id = 0;
            this.ribbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl.ExpandCollapseItem,
            this.파일열기아이템,
            this.빠른인쇄아이템,
            this.인쇄아이템,
            this.미리보기아이템,
            this.속성아이템,
            this.종료버튼,
            this.정보버튼,
            this.도움말버튼,
            this.홈페이지버튼,
            this.스위치_간단하게보기아이템,
            this.스위치_초안보기아이템,
            this.스위치_인쇄레이아웃보기아이템,
            this.보기_가로눈금자버튼,
            this.보기_세로눈금자버튼,
            this.축소버튼,
            this.확대버튼,
            this.섹션페이지여백변경아이템,
            this.설정표준섹션페이지여백아이템,
            this.설정좁은섹션페이지여백아이템,
            this.설정보통섹션페이지여백아이템,
            this.설정넓은섹션페이지여백아이템,
            this.용지여백양식보기,
            this.섹션페이지방향변경아이템,
            this.옵션세로설정,
            this.옵션가로설정,
            this.섹션용지종류변경아이템,
            this.섹션열변경아이템,
            this.섹션1열설정하기항목,
            this.섹션2열설정하기항목,
            this.섹션3열설정하기항목,
            this.열설정양식보기항목,
            this.나누기삽입,
            this.페이지나누기삽입,
            this.열나누기항목,
            this.섹션나누기삽입다음페이지항목,
            this.섹션나누기삽입짝수페이지항목,
            this.섹션나누기삽입홀수페이지항목,
            this.섹션줄번호항목,
            this.설정섹션행번호사용안항목,
            this.설정항목섹션행번호연속,
            this.설정항목섹션새페이지행번호사용,
            this.섹션행번호의섹션항목설정,
            this.단락숨기기줄번호항목,
            this.행번호지정형식항목표시,
            this.항목페이지색상변경});
            this.ribbonControl.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl.MaxItemId = 55;
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.파일메뉴,
            this.도움말메뉴});
            this.ribbonControl.Size = new System.Drawing.Size(1264, 145);
            // 
            // 파일열기아이템
            // 
            this.파일열기아이템.Id = 4;
            this.파일열기아이템.Name = "파일열기아이템";
            // 
            // 빠른인쇄아이템
            // 
            this.빠른인쇄아이템.Id = 7;
            this.빠른인쇄아이템.Name = "빠른인쇄아이템";
            // 
            // 인쇄아이템
            // 
            this.인쇄아이템.Id = 8;
            this.인쇄아이템.Name = "인쇄아이템";
            // 
            // 미리보기아이템
            // 
            this.미리보기아이템.Id = 9;
            this.미리보기아이템.Name = "미리보기아이템";
            // 
            // 속성아이템
            // 
            this.속성아이템.Id = 10;
            this.속성아이템.Name = "속성아이템";
            // 
            // 종료버튼
            // 
            this.종료버튼.Caption = "종료";
            this.종료버튼.Id = 11;
            this.종료버튼.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("종료버튼.ImageOptions.Image")));
            this.종료버튼.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("종료버튼.ImageOptions.LargeImage")));
            this.종료버튼.Name = "종료버튼";
            toolTipTitleItem1.Text = "종료";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "프로그램을 종료합니다.";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.종료버튼.SuperTip = superToolTip1;
            this.종료버튼.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.종료버튼_ItemClick);
            // 
            // 정보버튼
            // 
            this.정보버튼.Caption = "정보";
            this.정보버튼.Id = 12;
            this.정보버튼.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("정보버튼.ImageOptions.Image")));
            this.정보버튼.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("정보버튼.ImageOptions.LargeImage")));
            this.정보버튼.Name = "정보버튼";
            toolTipTitleItem2.Text = "정보";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "프로그램 정보를 봅니다.";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.정보버튼.SuperTip = superToolTip2;
            this.정보버튼.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.정보버튼_ItemClick);
            // 
            // 도움말버튼
            // 
            this.도움말버튼.Caption = "도움말";
            this.도움말버튼.Id = 13;
            this.도움말버튼.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("도움말버튼.ImageOptions.Image")));
            this.도움말버튼.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("도움말버튼.ImageOptions.LargeImage")));
            this.도움말버튼.Name = "도움말버튼";
            toolTipTitleItem3.Text = "도움말";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "도움말을 봅니다.";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.도움말버튼.SuperTip = superToolTip3;
            this.도움말버튼.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.도움말버튼_ItemClick);
            // 
            // 홈페이지버튼
            // 
            this.홈페이지버튼.Caption = "홈페이지";
            this.홈페이지버튼.Id = 15;
            this.홈페이지버튼.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("홈페이지버튼.ImageOptions.Image")));
            this.홈페이지버튼.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("홈페이지버튼.ImageOptions.LargeImage")));
            this.홈페이지버튼.Name = "홈페이지버튼";
            toolTipTitleItem4.Text = "홈페이지";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "홈페이지로 이동합니다.";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.홈페이지버튼.SuperTip = superToolTip4;
            this.홈페이지버튼.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.홈페이지버튼_ItemClick);
            // 
            // 스위치_간단하게보기아이템
            // 
            this.스위치_간단하게보기아이템.Id = 16;
            this.스위치_간단하게보기아이템.Name = "스위치_간단하게보기아이템";
            // 
            // 스위치_초안보기아이템
            // 
            this.스위치_초안보기아이템.Id = 17;
            this.스위치_초안보기아이템.Name = "스위치_초안보기아이템";
            // 
            // 스위치_인쇄레이아웃보기아이템
            // 
            this.스위치_인쇄레이아웃보기아이템.Id = 18;
            this.스위치_인쇄레이아웃보기아이템.Name = "스위치_인쇄레이아웃보기아이템";
            // 
            // 보기_가로눈금자버튼
            // 
            this.보기_가로눈금자버튼.Id = 19;
            this.보기_가로눈금자버튼.Name = "보기_가로눈금자버튼";
            // 
            // 보기_세로눈금자버튼
            // 
            this.보기_세로눈금자버튼.Id = 20;
            this.보기_세로눈금자버튼.Name = "보기_세로눈금자버튼";
            // 
            // 축소버튼
            // 
            this.축소버튼.Id = 21;
            this.축소버튼.Name = "축소버튼";
            // 
            // 확대버튼
            // 
            this.확대버튼.Id = 22;
            this.확대버튼.Name = "확대버튼";
            // 
            // 섹션페이지여백변경아이템
            // 
            this.섹션페이지여백변경아이템.Id = 23;
            this.섹션페이지여백변경아이템.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.설정표준섹션페이지여백아이템),
            new DevExpress.XtraBars.LinkPersistInfo(this.설정좁은섹션페이지여백아이템),
            new DevExpress.XtraBars.LinkPersistInfo(this.설정보통섹션페이지여백아이템),
            new DevExpress.XtraBars.LinkPersistInfo(this.설정넓은섹션페이지여백아이템),
            new DevExpress.XtraBars.LinkPersistInfo(this.용지여백양식보기, true)});
            this.섹션페이지여백변경아이템.Name = "섹션페이지여백변경아이템";
            // 
            // 설정표준섹션페이지여백아이템
            // 
            this.설정표준섹션페이지여백아이템.Id = 24;
            this.설정표준섹션페이지여백아이템.Name = "설정표준섹션페이지여백아이템";
            // 
            // 설정좁은섹션페이지여백아이템
            // 
            this.설정좁은섹션페이지여백아이템.Id = 25;
            this.설정좁은섹션페이지여백아이템.Name = "설정좁은섹션페이지여백아이템";
            // 
            // 설정보통섹션페이지여백아이템
            // 
            this.설정보통섹션페이지여백아이템.Id = 26;
            this.설정보통섹션페이지여백아이템.Name = "설정보통섹션페이지여백아이템";
            // 
            // 설정넓은섹션페이지여백아이템
            // 
            this.설정넓은섹션페이지여백아이템.Id = 27;
            this.설정넓은섹션페이지여백아이템.Name = "설정넓은섹션페이지여백아이템";
            // 
            // 용지여백양식보기
            // 
            this.용지여백양식보기.Id = 28;
            this.용지여백양식보기.Name = "용지여백양식보기";
            // 
            // 섹션페이지방향변경아이템
            // 
            this.섹션페이지방향변경아이템.Id = 29;
            this.섹션페이지방향변경아이템.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.옵션세로설정),
            new DevExpress.XtraBars.LinkPersistInfo(this.옵션가로설정)});
            this.섹션페이지방향변경아이템.Name = "섹션페이지방향변경아이템";
            // 
            // 옵션세로설정
            // 
            this.옵션세로설정.Id = 30;
            this.옵션세로설정.Name = "옵션세로설정";
            // 
            // 옵션가로설정
            // 
            this.옵션가로설정.Id = 31;
            this.옵션가로설정.Name = "옵션가로설정";
            // 
            // 섹션용지종류변경아이템
            // 
            this.섹션용지종류변경아이템.Id = 32;
            this.섹션용지종류변경아이템.Name = "섹션용지종류변경아이템";
            // 
            // 섹션열변경아이템
            // 
            this.섹션열변경아이템.Id = 33;
            this.섹션열변경아이템.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.섹션1열설정하기항목),
            new DevExpress.XtraBars.LinkPersistInfo(this.섹션2열설정하기항목),
            new DevExpress.XtraBars.LinkPersistInfo(this.섹션3열설정하기항목),
            new DevExpress.XtraBars.LinkPersistInfo(this.열설정양식보기항목, true)});
            this.섹션열변경아이템.Name = "섹션열변경아이템";
            // 
            // 섹션1열설정하기항목
            // 
            this.섹션1열설정하기항목.Id = 34;
            this.섹션1열설정하기항목.Name = "섹션1열설정하기항목";
            // 
            // 섹션2열설정하기항목
            // 
            this.섹션2열설정하기항목.Id = 35;
            this.섹션2열설정하기항목.Name = "섹션2열설정하기항목";
            // 
            // 섹션3열설정하기항목
            // 
            this.섹션3열설정하기항목.Id = 36;
            this.섹션3열설정하기항목.Name = "섹션3열설정하기항목";
            // 
            // 열설정양식보기항목
            // 
            this.열설정양식보기항목.Id = 37;
            this.열설정양식보기항목.Name = "열설정양식보기항목";
            // 
            // 나누기삽입
            // 
            this.나누기삽입.Id = 38;
            this.나누기삽입.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.페이지나누기삽입, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "B", ""),
            new DevExpress.XtraBars.LinkPersistInfo(this.열나누기항목),
            new DevExpress.XtraBars.LinkPersistInfo(this.섹션나누기삽입다음페이지항목),
            new DevExpress.XtraBars.LinkPersistInfo(this.섹션나누기삽입짝수페이지항목),
            new DevExpress.XtraBars.LinkPersistInfo(this.섹션나누기삽입홀수페이지항목)});
            this.나누기삽입.Name = "나누기삽입";
            // 
            // 페이지나누기삽입
            // 
            this.페이지나누기삽입.Id = 39;
            this.페이지나누기삽입.Name = "페이지나누기삽입";
            // 
            // 열나누기항목
            // 
            this.열나누기항목.Id = 40;
            this.열나누기항목.Name = "열나누기항목";
            // 
            // 섹션나누기삽입다음페이지항목
            // 
            this.섹션나누기삽입다음페이지항목.Id = 41;
            this.섹션나누기삽입다음페이지항목.Name = "섹션나누기삽입다음페이지항목";
            // 
            // 섹션나누기삽입짝수페이지항목
            // 
            this.섹션나누기삽입짝수페이지항목.Id = 42;
            this.섹션나누기삽입짝수페이지항목.Name = "섹션나누기삽입짝수페이지항목";
            // 
            // 섹션나누기삽입홀수페이지항목
            // 
            this.섹션나누기삽입홀수페이지항목.Id = 43;
            this.섹션나누기삽입홀수페이지항목.Name = "섹션나누기삽입홀수페이지항목";
            // 
            // 섹션줄번호항목
            // 
            this.섹션줄번호항목.Id = 44;
            this.섹션줄번호항목.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.설정섹션행번호사용안항목),
            new DevExpress.XtraBars.LinkPersistInfo(this.설정항목섹션행번호연속),
            new DevExpress.XtraBars.LinkPersistInfo(this.설정항목섹션새페이지행번호사용),
            new DevExpress.XtraBars.LinkPersistInfo(this.섹션행번호의섹션항목설정),
            new DevExpress.XtraBars.LinkPersistInfo(this.단락숨기기줄번호항목),
            new DevExpress.XtraBars.LinkPersistInfo(this.행번호지정형식항목표시, true)});
            this.섹션줄번호항목.Name = "섹션줄번호항목";
            // 
            // 설정섹션행번호사용안항목
            // 
            this.설정섹션행번호사용안항목.Id = 45;
            this.설정섹션행번호사용안항목.Name = "설정섹션행번호사용안항목";
            // 
            // 설정항목섹션행번호연속
            // 
            this.설정항목섹션행번호연속.Id = 46;
            this.설정항목섹션행번호연속.Name = "설정항목섹션행번호연속";
            // 
            // 설정항목섹션새페이지행번호사용
            // 
            this.설정항목섹션새페이지행번호사용.Id = 47;
            this.설정항목섹션새페이지행번호사용.Name = "설정항목섹션새페이지행번호사용";
            // 
            // 섹션행번호의섹션항목설정
            // 
            this.섹션행번호의섹션항목설정.Id = 48;
            this.섹션행번호의섹션항목설정.Name = "섹션행번호의섹션항목설정";
            // 
            // 단락숨기기줄번호항목
            // 
            this.단락숨기기줄번호항목.Id = 49;
            this.단락숨기기줄번호항목.Name = "단락숨기기줄번호항목";
            // 
            // 행번호지정형식항목표시
            // 
            this.행번호지정형식항목표시.Id = 50;
            this.행번호지정형식항목표시.Name = "행번호지정형식항목표시";
            // 
            // 항목페이지색상변경
            // 
            this.항목페이지색상변경.Id = 51;
            this.항목페이지색상변경.Name = "항목페이지색상변경";
            // 
            // 파일메뉴
            // 
            this.파일메뉴.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.그룹,
            this.확대,
            this.문서보기,
            this.보기,
            this.프로그램그룹});
            this.파일메뉴.Name = "파일메뉴";
            // 
            // 그룹
            // 
            this.그룹.ItemLinks.Add(this.파일열기아이템, "O");
            this.그룹.ItemLinks.Add(this.빠른인쇄아이템);
            this.그룹.ItemLinks.Add(this.인쇄아이템, "P");
            this.그룹.ItemLinks.Add(this.미리보기아이템);
            this.그룹.Name = "그룹";
            // 
            // 확대
            // 
            this.확대.ItemLinks.Add(this.축소버튼);
            this.확대.ItemLinks.Add(this.확대버튼);
            this.확대.Name = "확대";
            // 
            // 문서보기
            // 
            this.문서보기.ItemLinks.Add(this.스위치_간단하게보기아이템, "L");
            this.문서보기.ItemLinks.Add(this.스위치_초안보기아이템, "D");
            this.문서보기.ItemLinks.Add(this.스위치_인쇄레이아웃보기아이템, "P");
            this.문서보기.Name = "문서보기";
            // 
            // 보기
            // 
            this.보기.ItemLinks.Add(this.보기_가로눈금자버튼);
            this.보기.ItemLinks.Add(this.보기_세로눈금자버튼);
            this.보기.Name = "보기";
            // 
            // 프로그램그룹
            // 
            this.프로그램그룹.ItemLinks.Add(this.홈페이지버튼);
            this.프로그램그룹.ItemLinks.Add(this.종료버튼);
            this.프로그램그룹.Name = "프로그램그룹";
            // 
            // 도움말메뉴
            // 
            this.도움말메뉴.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.정보그룹});
            this.도움말메뉴.Name = "도움말메뉴";
            this.도움말메뉴.Text = "도움말";
            // 
            // 정보그룹
            // 
            this.정보그룹.ItemLinks.Add(this.정보버튼);
            this.정보그룹.ItemLinks.Add(this.도움말버튼);
            this.정보그룹.Name = "정보그룹";
            this.정보그룹.Text = "정보";
            // 
            // richEditBarController
            // 
            this.richEditBarController.BarItems.Add(this.파일열기아이템);
            this.richEditBarController.BarItems.Add(this.빠른인쇄아이템);
            this.richEditBarController.BarItems.Add(this.인쇄아이템);
            this.richEditBarController.BarItems.Add(this.미리보기아이템);
            this.richEditBarController.BarItems.Add(this.속성아이템);
            this.richEditBarController.BarItems.Add(this.스위치_간단하게보기아이템);
            this.richEditBarController.BarItems.Add(this.스위치_초안보기아이템);
            this.richEditBarController.BarItems.Add(this.스위치_인쇄레이아웃보기아이템);
            this.richEditBarController.BarItems.Add(this.보기_가로눈금자버튼);
            this.richEditBarController.BarItems.Add(this.보기_세로눈금자버튼);
            this.richEditBarController.BarItems.Add(this.축소버튼);
            this.richEditBarController.BarItems.Add(this.확대버튼);
            this.richEditBarController.BarItems.Add(this.섹션페이지여백변경아이템);
            this.richEditBarController.BarItems.Add(this.설정표준섹션페이지여백아이템);
            this.richEditBarController.BarItems.Add(this.설정좁은섹션페이지여백아이템);
            this.richEditBarController.BarItems.Add(this.설정보통섹션페이지여백아이템);
            this.richEditBarController.BarItems.Add(this.설정넓은섹션페이지여백아이템);
            this.richEditBarController.BarItems.Add(this.용지여백양식보기);
            this.richEditBarController.BarItems.Add(this.섹션페이지방향변경아이템);
            this.richEditBarController.BarItems.Add(this.옵션세로설정);
            this.richEditBarController.BarItems.Add(this.옵션가로설정);
            this.richEditBarController.BarItems.Add(this.섹션용지종류변경아이템);
            this.richEditBarController.BarItems.Add(this.섹션열변경아이템);
            this.richEditBarController.BarItems.Add(this.섹션1열설정하기항목);
            this.richEditBarController.BarItems.Add(this.섹션2열설정하기항목);
            this.richEditBarController.BarItems.Add(this.섹션3열설정하기항목);
            this.richEditBarController.BarItems.Add(this.열설정양식보기항목);
            this.richEditBarController.BarItems.Add(this.나누기삽입);
            this.richEditBarController.BarItems.Add(this.페이지나누기삽입);
            this.richEditBarController.BarItems.Add(this.열나누기항목);
            this.richEditBarController.BarItems.Add(this.섹션나누기삽입다음페이지항목);
            this.richEditBarController.BarItems.Add(this.섹션나누기삽입짝수페이지항목);
            this.richEditBarController.BarItems.Add(this.섹션나누기삽입홀수페이지항목);
            this.richEditBarController.BarItems.Add(this.섹션줄번호항목);
            this.richEditBarController.BarItems.Add(this.설정섹션행번호사용안항목);
            this.richEditBarController.BarItems.Add(this.설정항목섹션행번호연속);
            this.richEditBarController.BarItems.Add(this.설정항목섹션새페이지행번호사용);
            this.richEditBarController.BarItems.Add(this.섹션행번호의섹션항목설정);
            this.richEditBarController.BarItems.Add(this.단락숨기기줄번호항목);
            this.richEditBarController.BarItems.Add(this.행번호지정형식항목표시);
            this.richEditBarController.BarItems.Add(this.항목페이지색상변경);
            this.richEditBarController.Control = this.리치_문서;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1264, 589);
            this.Controls.Add(this.리치_문서);
            this.Controls.Add(this.ribbonControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "talvario 링크 파일뷰어 v1.0";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.richEditBarController)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.OpenFileDialog 파일열기;
        private DevExpress.XtraRichEdit.RichEditControl 리치_문서;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl;
        private DevExpress.XtraRichEdit.UI.FileOpenItem 파일열기아이템;
        private DevExpress.XtraRichEdit.UI.QuickPrintItem 빠른인쇄아이템;
        private DevExpress.XtraRichEdit.UI.PrintItem 인쇄아이템;
        private DevExpress.XtraRichEdit.UI.PrintPreviewItem 미리보기아이템;
        private DevExpress.XtraRichEdit.UI.ShowDocumentPropertiesFormItem 속성아이템;
        private DevExpress.XtraRichEdit.UI.FileRibbonPage 파일메뉴;
        private DevExpress.XtraRichEdit.UI.CommonRibbonPageGroup 그룹;
        private DevExpress.XtraRichEdit.UI.RichEditBarController richEditBarController;
        private DevExpress.XtraBars.BarButtonItem 종료버튼;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup 프로그램그룹;
        private DevExpress.XtraBars.BarButtonItem 정보버튼;
        private DevExpress.XtraBars.Ribbon.RibbonPage 도움말메뉴;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup 정보그룹;
        private DevExpress.XtraBars.BarButtonItem 도움말버튼;
        private DevExpress.XtraBars.BarButtonItem 홈페이지버튼;
        private DevExpress.XtraRichEdit.UI.SwitchToSimpleViewItem 스위치_간단하게보기아이템;
        private DevExpress.XtraRichEdit.UI.SwitchToDraftViewItem 스위치_초안보기아이템;
        private DevExpress.XtraRichEdit.UI.SwitchToPrintLayoutViewItem 스위치_인쇄레이아웃보기아이템;
        private DevExpress.XtraRichEdit.UI.ToggleShowHorizontalRulerItem 보기_가로눈금자버튼;
        private DevExpress.XtraRichEdit.UI.ToggleShowVerticalRulerItem 보기_세로눈금자버튼;
        private DevExpress.XtraRichEdit.UI.ZoomOutItem 축소버튼;
        private DevExpress.XtraRichEdit.UI.ZoomInItem 확대버튼;
        private DevExpress.XtraRichEdit.UI.DocumentViewsRibbonPageGroup 문서보기;
        private DevExpress.XtraRichEdit.UI.ShowRibbonPageGroup 보기;
        private DevExpress.XtraRichEdit.UI.ZoomRibbonPageGroup 확대;
        private DevExpress.XtraRichEdit.UI.ChangeSectionPageMarginsItem 섹션페이지여백변경아이템;
        private DevExpress.XtraRichEdit.UI.SetNormalSectionPageMarginsItem 설정표준섹션페이지여백아이템;
        private DevExpress.XtraRichEdit.UI.SetNarrowSectionPageMarginsItem 설정좁은섹션페이지여백아이템;
        private DevExpress.XtraRichEdit.UI.SetModerateSectionPageMarginsItem 설정보통섹션페이지여백아이템;
        private DevExpress.XtraRichEdit.UI.SetWideSectionPageMarginsItem 설정넓은섹션페이지여백아이템;
        private DevExpress.XtraRichEdit.UI.ShowPageMarginsSetupFormItem 용지여백양식보기;
        private DevExpress.XtraRichEdit.UI.ChangeSectionPageOrientationItem 섹션페이지방향변경아이템;
        private DevExpress.XtraRichEdit.UI.SetPortraitPageOrientationItem 옵션세로설정;
        private DevExpress.XtraRichEdit.UI.SetLandscapePageOrientationItem 옵션가로설정;
        private DevExpress.XtraRichEdit.UI.ChangeSectionPaperKindItem 섹션용지종류변경아이템;
        private DevExpress.XtraRichEdit.UI.ChangeSectionColumnsItem 섹션열변경아이템;
        private DevExpress.XtraRichEdit.UI.SetSectionOneColumnItem 섹션1열설정하기항목;
        private DevExpress.XtraRichEdit.UI.SetSectionTwoColumnsItem 섹션2열설정하기항목;
        private DevExpress.XtraRichEdit.UI.SetSectionThreeColumnsItem 섹션3열설정하기항목;
        private DevExpress.XtraRichEdit.UI.ShowColumnsSetupFormItem 열설정양식보기항목;
        private DevExpress.XtraRichEdit.UI.InsertBreakItem 나누기삽입;
        private DevExpress.XtraRichEdit.UI.InsertPageBreakItem 페이지나누기삽입;
        private DevExpress.XtraRichEdit.UI.InsertColumnBreakItem 열나누기항목;
        private DevExpress.XtraRichEdit.UI.InsertSectionBreakNextPageItem 섹션나누기삽입다음페이지항목;
        private DevExpress.XtraRichEdit.UI.InsertSectionBreakEvenPageItem 섹션나누기삽입짝수페이지항목;
        private DevExpress.XtraRichEdit.UI.InsertSectionBreakOddPageItem 섹션나누기삽입홀수페이지항목;
        private DevExpress.XtraRichEdit.UI.ChangeSectionLineNumberingItem 섹션줄번호항목;
        private DevExpress.XtraRichEdit.UI.SetSectionLineNumberingNoneItem 설정섹션행번호사용안항목;
        private DevExpress.XtraRichEdit.UI.SetSectionLineNumberingContinuousItem 설정항목섹션행번호연속;
        private DevExpress.XtraRichEdit.UI.SetSectionLineNumberingRestartNewPageItem 설정항목섹션새페이지행번호사용;
        private DevExpress.XtraRichEdit.UI.SetSectionLineNumberingRestartNewSectionItem 섹션행번호의섹션항목설정;
        private DevExpress.XtraRichEdit.UI.ToggleParagraphSuppressLineNumbersItem 단락숨기기줄번호항목;
        private DevExpress.XtraRichEdit.UI.ShowLineNumberingFormItem 행번호지정형식항목표시;
        private DevExpress.XtraRichEdit.UI.ChangePageColorItem 항목페이지색상변경;
    }
}
