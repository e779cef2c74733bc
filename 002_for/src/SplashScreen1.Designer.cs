namespace 워드뷰어for워드
{
    partial class SplashScreen1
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
            this.SuspendLayout();
            // 
            // 제목
            // 
            this.제목.Dock = System.Windows.Forms.DockStyle.Fill;
            this.제목.Font = new System.Drawing.Font("Tahoma", 14F);
            this.제목.Name = "제목";
            this.제목.TabIndex = 0;
            this.제목.Text = "talvario 링크 파일뷰어 v1.0";
            this.제목.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SplashScreen1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(400, 160);
            this.Controls.Add(this.제목);
            this.Name = "SplashScreen1";
            this.Text = "talvario 링크 파일뷰어 v1.0";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label 제목;
    }
}
