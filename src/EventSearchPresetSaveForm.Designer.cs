namespace DllEventViewMan
{
    partial class EventSearchPresetSaveForm
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 구성 요소 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventSearchPresetSaveForm));
            this.m_lblInfoText = new System.Windows.Forms.Label();
            this.m_btnSave = new CommonCustomControlLib.CustomTextButtonEx();
            this.m_btnCancel = new CommonCustomControlLib.CustomTextButtonEx();
            this.m_txtBoxName = new CommonCustomControlLib.CustomTextBoxEx();
            this.m_lblPresetName = new System.Windows.Forms.Label();
            this.m_lblSearchTime = new System.Windows.Forms.Label();
            this.m_cbBoxStartDay = new CommonCustomControlLib.CustomComboBoxEx();
            this.m_cbBoxEndDay = new CommonCustomControlLib.CustomComboBoxEx();
            this.m_dtPickerStartDate = new CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker();
            this.m_dtPickerEndDate = new CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker();
            this.m_lblBetween = new System.Windows.Forms.Label();
            this.FormHeader.SuspendLayout();
            this.FormBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbBoxStartDay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbBoxEndDay)).BeginInit();
            this.SuspendLayout();
            // 
            // FormHeader
            // 
            this.FormHeader.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("FormHeader.BackgroundImage")));
            this.FormHeader.Location = new System.Drawing.Point(0, 0);
            this.FormHeader.Size = new System.Drawing.Size(437, 29);
            // 
            // FormBody
            // 
            this.FormBody.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            this.FormBody.Controls.Add(this.m_cbBoxEndDay);
            this.FormBody.Controls.Add(this.m_dtPickerEndDate);
            this.FormBody.Controls.Add(this.m_lblBetween);
            this.FormBody.Controls.Add(this.m_dtPickerStartDate);
            this.FormBody.Controls.Add(this.m_cbBoxStartDay);
            this.FormBody.Controls.Add(this.m_lblSearchTime);
            this.FormBody.Controls.Add(this.m_lblPresetName);
            this.FormBody.Controls.Add(this.m_txtBoxName);
            this.FormBody.Controls.Add(this.m_btnCancel);
            this.FormBody.Controls.Add(this.m_btnSave);
            this.FormBody.Controls.Add(this.m_lblInfoText);
            this.FormBody.Location = new System.Drawing.Point(0, 29);
            this.FormBody.Size = new System.Drawing.Size(437, 201);
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new System.Drawing.Point(410, 5);
            // 
            // MaximizeButton
            // 
            this.MaximizeButton.Location = new System.Drawing.Point(389, 5);
            this.MaximizeButton.Size = new System.Drawing.Size(17, 20);
            // 
            // RestoreButton
            // 
            this.RestoreButton.Location = new System.Drawing.Point(389, 5);
            this.RestoreButton.Size = new System.Drawing.Size(17, 21);
            // 
            // MinimizeButton
            // 
            this.MinimizeButton.Location = new System.Drawing.Point(368, 5);
            this.MinimizeButton.Size = new System.Drawing.Size(17, 20);
            // 
            // m_lblInfoText
            // 
            this.m_lblInfoText.AutoSize = true;
            this.m_lblInfoText.Location = new System.Drawing.Point(12, 14);
            this.m_lblInfoText.Name = "m_lblInfoText";
            this.m_lblInfoText.Size = new System.Drawing.Size(179, 14);
            this.m_lblInfoText.TabIndex = 0;
            this.m_lblInfoText.Text = "이벤트 검색 조건을 저장합니다.";
            // 
            // m_btnSave
            // 
            this.m_btnSave.ButtonState = CommonCustomControlLib.CustomTextButton.BTN_STATUS.BTN_NOMAL;
            this.m_btnSave.ButtonToggled = false;
            this.m_btnSave.Location = new System.Drawing.Point(258, 168);
            this.m_btnSave.ManualStateChange = false;
            this.m_btnSave.Name = "m_btnSave";
            this.m_btnSave.Size = new System.Drawing.Size(75, 24);
            this.m_btnSave.Style = CommonCustomControlLib.CustomButton.ButtonStyle.STYLE_2;
            this.m_btnSave.TabIndex = 52;
            this.m_btnSave.Text = "저장";
            this.m_btnSave.TextBounds = new System.Drawing.Rectangle(0, 4, 28, 15);
            this.m_btnSave.TransparentColor = System.Drawing.Color.Empty;
            this.m_btnSave.UseVisualStyleBackColor = true;
            this.m_btnSave.BtnClick += new System.EventHandler(this.btnSave_BtnClick);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.ButtonState = CommonCustomControlLib.CustomTextButton.BTN_STATUS.BTN_NOMAL;
            this.m_btnCancel.ButtonToggled = false;
            this.m_btnCancel.Location = new System.Drawing.Point(347, 168);
            this.m_btnCancel.ManualStateChange = false;
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 24);
            this.m_btnCancel.Style = CommonCustomControlLib.CustomButton.ButtonStyle.STYLE_2;
            this.m_btnCancel.TabIndex = 53;
            this.m_btnCancel.Text = "취소";
            this.m_btnCancel.TextBounds = new System.Drawing.Rectangle(0, 4, 28, 15);
            this.m_btnCancel.TransparentColor = System.Drawing.Color.Empty;
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.BtnClick += new System.EventHandler(this.btnCancel_BtnClick);
            // 
            // m_txtBoxName
            // 
            this.m_txtBoxName.BackAlpha = 10;
            this.m_txtBoxName.CharacterSet = "";
            this.m_txtBoxName.HorizontalMargin = 3;
            this.m_txtBoxName.Location = new System.Drawing.Point(14, 68);
            this.m_txtBoxName.MaxLength = 32767;
            this.m_txtBoxName.MultiLine = false;
            this.m_txtBoxName.Name = "m_txtBoxName";
            this.m_txtBoxName.PasswordChar = '\0';
            this.m_txtBoxName.ReadOnly = false;
            this.m_txtBoxName.ShortcutsEnabled = true;
            this.m_txtBoxName.Size = new System.Drawing.Size(408, 27);
            this.m_txtBoxName.Style = CommonCustomControlLib.CustomTextBox.TextBoxStyle.STYLE_1;
            this.m_txtBoxName.TabIndex = 54;
            this.m_txtBoxName.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_txtBoxName.UpperCaseOnly = false;
            this.m_txtBoxName.UseSystemPasswordChar = false;
            this.m_txtBoxName.MaxLength = 64;
            // 
            // m_lblPresetName
            // 
            this.m_lblPresetName.AutoSize = true;
            this.m_lblPresetName.Location = new System.Drawing.Point(12, 38);
            this.m_lblPresetName.Name = "m_lblPresetName";
            this.m_lblPresetName.Size = new System.Drawing.Size(58, 14);
            this.m_lblPresetName.TabIndex = 55;
            this.m_lblPresetName.Text = "Preset 명";
            // 
            // m_lblSearchTime
            // 
            this.m_lblSearchTime.AutoSize = true;
            this.m_lblSearchTime.Location = new System.Drawing.Point(12, 107);
            this.m_lblSearchTime.Name = "m_lblSearchTime";
            this.m_lblSearchTime.Size = new System.Drawing.Size(55, 14);
            this.m_lblSearchTime.TabIndex = 56;
            this.m_lblSearchTime.Text = "검색시간";
            // 
            // m_cbBoxStartDay
            // 
            this.m_cbBoxStartDay.BackgroundImageSet = new System.Drawing.Image[] {
        ((System.Drawing.Image)(resources.GetObject("m_cbBoxStartDay.BackgroundImageSet"))),
        ((System.Drawing.Image)(resources.GetObject("m_cbBoxStartDay.BackgroundImageSet1")))};
            this.m_cbBoxStartDay.Direction = CommonCustomControlLib.CustomComboBox.VIEWER_DIRECTION.VIEWER_DOWN;
            this.m_cbBoxStartDay.DropDownAreaImageSet = new System.Drawing.Image[] {
        null,
        ((System.Drawing.Image)(resources.GetObject("m_cbBoxStartDay.DropDownAreaImageSet")))};
            this.m_cbBoxStartDay.DropDownListColor = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(94)))), ((int)(((byte)(94)))), ((int)(((byte)(94))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(110)))), ((int)(((byte)(224)))))};
            this.m_cbBoxStartDay.EditAbleIndex = 0;
            this.m_cbBoxStartDay.ForeColorSet = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))))};
            this.m_cbBoxStartDay.HorizontalMargin = 10;
            this.m_cbBoxStartDay.Location = new System.Drawing.Point(15, 136);
            this.m_cbBoxStartDay.Name = "m_cbBoxStartDay";
            this.m_cbBoxStartDay.nMaxDefaultViewer = 0;
            this.m_cbBoxStartDay.ScrollAreaImage = ((System.Drawing.Image)(resources.GetObject("m_cbBoxStartDay.ScrollAreaImage")));
            this.m_cbBoxStartDay.SearchEnabled = true;
            this.m_cbBoxStartDay.SelectedIndex = 0;
            this.m_cbBoxStartDay.Size = new System.Drawing.Size(100, 24);
            this.m_cbBoxStartDay.Style = CommonCustomControlLib.CustomComboBox.ComboBoxStyle.STYLE1;
            this.m_cbBoxStartDay.TabIndex = 57;
            this.m_cbBoxStartDay.TabStop = false;
            this.m_cbBoxStartDay.ThumbBottomImage = ((System.Drawing.Image)(resources.GetObject("m_cbBoxStartDay.ThumbBottomImage")));
            this.m_cbBoxStartDay.ThumbBottomSpanImage = ((System.Drawing.Image)(resources.GetObject("m_cbBoxStartDay.ThumbBottomSpanImage")));
            this.m_cbBoxStartDay.ThumbMiddleImage = ((System.Drawing.Image)(resources.GetObject("m_cbBoxStartDay.ThumbMiddleImage")));
            this.m_cbBoxStartDay.ThumbTopImage = ((System.Drawing.Image)(resources.GetObject("m_cbBoxStartDay.ThumbTopImage")));
            this.m_cbBoxStartDay.ThumbTopSpanImage = ((System.Drawing.Image)(resources.GetObject("m_cbBoxStartDay.ThumbTopSpanImage")));
            // 
            // m_cbBoxEndDay
            // 
            this.m_cbBoxEndDay.BackgroundImageSet = new System.Drawing.Image[] {
        ((System.Drawing.Image)(resources.GetObject("m_cbBoxEndDay.BackgroundImageSet"))),
        ((System.Drawing.Image)(resources.GetObject("m_cbBoxEndDay.BackgroundImageSet1")))};
            this.m_cbBoxEndDay.Direction = CommonCustomControlLib.CustomComboBox.VIEWER_DIRECTION.VIEWER_DOWN;
            this.m_cbBoxEndDay.DropDownAreaImageSet = new System.Drawing.Image[] {
        null,
        ((System.Drawing.Image)(resources.GetObject("m_cbBoxEndDay.DropDownAreaImageSet")))};
            this.m_cbBoxEndDay.DropDownListColor = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(94)))), ((int)(((byte)(94)))), ((int)(((byte)(94))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(110)))), ((int)(((byte)(224)))))};
            this.m_cbBoxEndDay.EditAbleIndex = 0;
            this.m_cbBoxEndDay.ForeColorSet = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))))};
            this.m_cbBoxEndDay.HorizontalMargin = 10;
            this.m_cbBoxEndDay.Location = new System.Drawing.Point(231, 136);
            this.m_cbBoxEndDay.Name = "m_cbBoxEndDay";
            this.m_cbBoxEndDay.nMaxDefaultViewer = 0;
            this.m_cbBoxEndDay.ScrollAreaImage = ((System.Drawing.Image)(resources.GetObject("m_cbBoxEndDay.ScrollAreaImage")));
            this.m_cbBoxEndDay.SearchEnabled = true;
            this.m_cbBoxEndDay.SelectedIndex = 0;
            this.m_cbBoxEndDay.Size = new System.Drawing.Size(100, 24);
            this.m_cbBoxEndDay.Style = CommonCustomControlLib.CustomComboBox.ComboBoxStyle.STYLE1;
            this.m_cbBoxEndDay.TabIndex = 58;
            this.m_cbBoxEndDay.TabStop = false;
            this.m_cbBoxEndDay.ThumbBottomImage = ((System.Drawing.Image)(resources.GetObject("m_cbBoxEndDay.ThumbBottomImage")));
            this.m_cbBoxEndDay.ThumbBottomSpanImage = ((System.Drawing.Image)(resources.GetObject("m_cbBoxEndDay.ThumbBottomSpanImage")));
            this.m_cbBoxEndDay.ThumbMiddleImage = ((System.Drawing.Image)(resources.GetObject("m_cbBoxEndDay.ThumbMiddleImage")));
            this.m_cbBoxEndDay.ThumbTopImage = ((System.Drawing.Image)(resources.GetObject("m_cbBoxEndDay.ThumbTopImage")));
            this.m_cbBoxEndDay.ThumbTopSpanImage = ((System.Drawing.Image)(resources.GetObject("m_cbBoxEndDay.ThumbTopSpanImage")));
            // 
            // m_dtPickerStartDate
            // 
            this.m_dtPickerStartDate.Location = new System.Drawing.Point(121, 136);
            this.m_dtPickerStartDate.Name = "m_dtPickerStartDate";
            this.m_dtPickerStartDate.Size = new System.Drawing.Size(83, 24);
            this.m_dtPickerStartDate.SpinDownBackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        ((System.Drawing.Image)(resources.GetObject("m_dtPickerStartDate.SpinDownBackgroundImageSet")))};
            this.m_dtPickerStartDate.SpinDownLocation = new System.Drawing.Point(59, 11);
            this.m_dtPickerStartDate.SpinUpBackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        ((System.Drawing.Image)(resources.GetObject("m_dtPickerStartDate.SpinUpBackgroundImageSet")))};
            this.m_dtPickerStartDate.SpinUpBtSize = new System.Drawing.Size(23, 11);
            this.m_dtPickerStartDate.Style = CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker.LookStyle.STYLE_5;
            this.m_dtPickerStartDate.TabIndex = 59;
            // 
            // m_dtPickerEndDate
            // 
            this.m_dtPickerEndDate.Location = new System.Drawing.Point(339, 137);
            this.m_dtPickerEndDate.Name = "m_dtPickerEndDate";
            this.m_dtPickerEndDate.Size = new System.Drawing.Size(83, 24);
            this.m_dtPickerEndDate.SpinDownBackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        ((System.Drawing.Image)(resources.GetObject("m_dtPickerEndDate.SpinDownBackgroundImageSet")))};
            this.m_dtPickerEndDate.SpinDownLocation = new System.Drawing.Point(59, 11);
            this.m_dtPickerEndDate.SpinUpBackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        ((System.Drawing.Image)(resources.GetObject("m_dtPickerEndDate.SpinUpBackgroundImageSet")))};
            this.m_dtPickerEndDate.SpinUpBtSize = new System.Drawing.Size(23, 11);
            this.m_dtPickerEndDate.Style = CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker.LookStyle.STYLE_5;
            this.m_dtPickerEndDate.TabIndex = 60;
            // 
            // m_lblBetween
            // 
            this.m_lblBetween.AutoSize = true;
            this.m_lblBetween.Location = new System.Drawing.Point(209, 140);
            this.m_lblBetween.Name = "m_lblBetween";
            this.m_lblBetween.Size = new System.Drawing.Size(16, 14);
            this.m_lblBetween.TabIndex = 61;
            this.m_lblBetween.Text = "~";
            // 
            // EventSearchPresetSaveForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(437, 230);
            this.CloseButtonImageSet = ((System.Drawing.Image)(resources.GetObject("$this.CloseButtonImageSet")));
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EventSearchPresetSaveForm";
            this.Text = "EventSearchPresetSaveForm";
            this.Shown += new System.EventHandler(this.EventSEarchPreset_Shown);
            this.FormHeader.ResumeLayout(false);
            this.FormBody.ResumeLayout(false);
            this.FormBody.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbBoxStartDay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbBoxEndDay)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label m_lblInfoText;
        private CommonCustomControlLib.CustomTextButtonEx m_btnSave;
        private CommonCustomControlLib.CustomTextButtonEx m_btnCancel;
        private CommonCustomControlLib.CustomTextBoxEx m_txtBoxName;
        private System.Windows.Forms.Label m_lblPresetName;
        private System.Windows.Forms.Label m_lblSearchTime;
        private CommonCustomControlLib.CustomComboBoxEx m_cbBoxEndDay;
        private CommonCustomControlLib.CustomComboBoxEx m_cbBoxStartDay;
        private CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker m_dtPickerStartDate;
        private CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker m_dtPickerEndDate;
        private System.Windows.Forms.Label m_lblBetween;
    }
}
