namespace DllEventViewMan
{
    using CommonCustomControlLib;
    using CommonLib;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class LogQueryResultOverForm : CustomForm
    {
        private Label m_lblRealEndTime;
        private Label m_lblRealPeriod;
        private Label m_lblRealStartTime;
        private Label m_lblRetrySearch;
        private Label m_lblSearchStop;
        private Label m_lblSetPeriod;
        private Label m_lblSetStartTime;
        private Label m_lblSetEndTime;
        private CustomTextButtonEx m_btnOK;
        private PictureBox pictureBox1;
  

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LogQueryResultOverForm));
            this.m_lblSearchStop = new System.Windows.Forms.Label();
            this.m_lblSetPeriod = new System.Windows.Forms.Label();
            this.m_lblSetStartTime = new System.Windows.Forms.Label();
            this.m_lblSetEndTime = new System.Windows.Forms.Label();
            this.m_lblRealPeriod = new System.Windows.Forms.Label();
            this.m_lblRealStartTime = new System.Windows.Forms.Label();
            this.m_lblRealEndTime = new System.Windows.Forms.Label();
            this.m_lblRetrySearch = new System.Windows.Forms.Label();
            this.m_btnOK = new DllEventViewMan.CustomTextButtonEx();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.FormHeader.SuspendLayout();
            this.FormBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // FormHeader
            // 
            this.FormHeader.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("FormHeader.BackgroundImage")));
            this.FormHeader.Location = new System.Drawing.Point(0, 0);
            this.FormHeader.Size = new System.Drawing.Size(485, 29);
            // 
            // FormBody
            // 
            this.FormBody.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            this.FormBody.Controls.Add(this.pictureBox1);
            this.FormBody.Controls.Add(this.m_btnOK);
            this.FormBody.Controls.Add(this.m_lblRetrySearch);
            this.FormBody.Controls.Add(this.m_lblRealEndTime);
            this.FormBody.Controls.Add(this.m_lblRealStartTime);
            this.FormBody.Controls.Add(this.m_lblRealPeriod);
            this.FormBody.Controls.Add(this.m_lblSetEndTime);
            this.FormBody.Controls.Add(this.m_lblSetStartTime);
            this.FormBody.Controls.Add(this.m_lblSetPeriod);
            this.FormBody.Controls.Add(this.m_lblSearchStop);
            this.FormBody.Location = new System.Drawing.Point(0, 29);
            this.FormBody.Size = new System.Drawing.Size(485, 245);
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new System.Drawing.Point(458, 5);
            // 
            // MaximizeButton
            // 
            this.MaximizeButton.Location = new System.Drawing.Point(437, 5);
            this.MaximizeButton.Size = new System.Drawing.Size(17, 20);
            // 
            // RestoreButton
            // 
            this.RestoreButton.Location = new System.Drawing.Point(437, 5);
            this.RestoreButton.Size = new System.Drawing.Size(17, 21);
            // 
            // MinimizeButton
            // 
            this.MinimizeButton.Location = new System.Drawing.Point(416, 5);
            this.MinimizeButton.Size = new System.Drawing.Size(17, 20);
            // 
            // m_lblSearchStop
            // 
            this.m_lblSearchStop.AutoSize = true;
            this.m_lblSearchStop.Location = new System.Drawing.Point(77, 26);
            this.m_lblSearchStop.Name = "m_lblSearchStop";
            this.m_lblSearchStop.Size = new System.Drawing.Size(250, 14);
            this.m_lblSearchStop.TabIndex = 0;
            this.m_lblSearchStop.Text = "검색 결과가 {0}건을 넘어 검색을 중단합니다";
            // 
            // m_lblSetPeriod
            // 
            this.m_lblSetPeriod.AutoSize = true;
            this.m_lblSetPeriod.Location = new System.Drawing.Point(77, 85);
            this.m_lblSetPeriod.Name = "m_lblSetPeriod";
            this.m_lblSetPeriod.Size = new System.Drawing.Size(99, 14);
            this.m_lblSetPeriod.TabIndex = 1;
            this.m_lblSetPeriod.Text = "설정된 검색 기간";
            // 
            // m_lblSetStartTime
            // 
            this.m_lblSetStartTime.AutoSize = true;
            this.m_lblSetStartTime.Location = new System.Drawing.Point(95, 105);
            this.m_lblSetStartTime.Name = "m_lblSetStartTime";
            this.m_lblSetStartTime.Size = new System.Drawing.Size(71, 14);
            this.m_lblSetStartTime.TabIndex = 2;
            this.m_lblSetStartTime.Text = "시작 시간 : ";
            // 
            // m_lblSetEndTime
            // 
            this.m_lblSetEndTime.AutoSize = true;
            this.m_lblSetEndTime.Location = new System.Drawing.Point(95, 125);
            this.m_lblSetEndTime.Name = "m_lblSetEndTime";
            this.m_lblSetEndTime.Size = new System.Drawing.Size(55, 14);
            this.m_lblSetEndTime.TabIndex = 3;
            this.m_lblSetEndTime.Text = "끝 시간 :";
            // 
            // m_lblRealPeriod
            // 
            this.m_lblRealPeriod.AutoSize = true;
            this.m_lblRealPeriod.Location = new System.Drawing.Point(77, 143);
            this.m_lblRealPeriod.Name = "m_lblRealPeriod";
            this.m_lblRealPeriod.Size = new System.Drawing.Size(99, 14);
            this.m_lblRealPeriod.TabIndex = 4;
            this.m_lblRealPeriod.Text = "실제 검색된 시간";
            // 
            // m_lblRealStartTime
            // 
            this.m_lblRealStartTime.AutoSize = true;
            this.m_lblRealStartTime.Location = new System.Drawing.Point(95, 163);
            this.m_lblRealStartTime.Name = "m_lblRealStartTime";
            this.m_lblRealStartTime.Size = new System.Drawing.Size(67, 14);
            this.m_lblRealStartTime.TabIndex = 5;
            this.m_lblRealStartTime.Text = "시작 시간 :";
            // 
            // m_lblRealEndTime
            // 
            this.m_lblRealEndTime.AutoSize = true;
            this.m_lblRealEndTime.Location = new System.Drawing.Point(96, 183);
            this.m_lblRealEndTime.Name = "m_lblRealEndTime";
            this.m_lblRealEndTime.Size = new System.Drawing.Size(59, 14);
            this.m_lblRealEndTime.TabIndex = 6;
            this.m_lblRealEndTime.Text = "끝 시간 : ";
            // 
            // m_lblRetrySearch
            // 
            this.m_lblRetrySearch.AutoSize = true;
            this.m_lblRetrySearch.Location = new System.Drawing.Point(77, 51);
            this.m_lblRetrySearch.Name = "m_lblRetrySearch";
            this.m_lblRetrySearch.Size = new System.Drawing.Size(315, 14);
            this.m_lblRetrySearch.TabIndex = 7;
            this.m_lblRetrySearch.Text = "검색을 계속 하시려면 시간 조건을 바꾸어 검색해 주세요.";
            // 
            // m_btnOK
            // 
            this.m_btnOK.ButtonState = 0;
            this.m_btnOK.ButtonToggled = false;
            this.m_btnOK.Location = new System.Drawing.Point(203, 212);
            this.m_btnOK.ManualStateChange = false;
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.Style = 0;
            this.m_btnOK.TabIndex = 10;
            this.m_btnOK.Text = "확인";
            this.m_btnOK.TextBounds = new System.Drawing.Rectangle(0, 4, 31, 15);
            this.m_btnOK.TransparentColor = System.Drawing.Color.Empty;
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.BtnClick += new System.EventHandler(this.LogQueryOverForm_BtnClick);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(11, 17);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(60, 60);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 11;
            this.pictureBox1.TabStop = false;
            // 
            // LogQueryResultOverForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(485, 274);
            this.CloseButtonImageSet = ((System.Drawing.Image)(resources.GetObject("$this.CloseButtonImageSet")));
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LogQueryResultOverForm";
            this.Resizable = false;
            this.Text = "LogQueryResultOverForm";
            this.Load += new System.EventHandler(this.LogQueryResult_Load);
            this.FormHeader.ResumeLayout(false);
            this.FormBody.ResumeLayout(false);
            this.FormBody.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
