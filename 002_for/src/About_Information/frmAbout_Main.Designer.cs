namespace 워드뷰어for워드.About_Information
{
    partial class frmAbout_Main
    {
        private System.ComponentModel.IContainer components = null;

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
            this.제목 = new System.Windows.Forms.Label();
            this.확인버튼 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // 제목
            // 
            this.제목.Location = new System.Drawing.Point(12, 20);
            this.제목.Name = "제목";
            this.제목.Size = new System.Drawing.Size(296, 24);
            this.제목.TabIndex = 0;
            this.제목.Text = "talvario 링크 파일뷰어 v1.0";
            this.제목.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // 확인버튼
            // 
            this.확인버튼.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.확인버튼.Location = new System.Drawing.Point(122, 60);
            this.확인버튼.Name = "확인버튼";
            this.확인버튼.Size = new System.Drawing.Size(75, 26);
            this.확인버튼.TabIndex = 1;
            this.확인버튼.Text = "확인";
            // 
            // frmAbout_Main
            // 
            this.AcceptButton = this.확인버튼;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 100);
            this.Controls.Add(this.확인버튼);
            this.Controls.Add(this.제목);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout_Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "정보";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label 제목;
        private System.Windows.Forms.Button 확인버튼;
    }
}
