/*
 * Dialog that records a named event-search preset: a name plus a start and an end, each made of a
 * day offset (0 to 3 days back, chosen in a combo box) and a time from a date-time picker. Callers
 * set the mode with SetType, supply the preset to edit with SetValues for mode 1, and register a
 * callback with RegCallBackFunc, all before showing the form, because the Shown handler reads
 * them. On Save, the name is checked, both endpoints are computed as picker time plus offset and
 * compared, and only then is a new FormEventPresetCondi passed to the callback before the form
 * closes with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CommonLib;
using CommonMessageForms;

namespace DllEventViewMan
{
    public partial class EventSearchPresetSaveForm : CommonCustomControlLib.CustomForm
    {
        /// <summary>
        /// Signature of the save callback; it receives the new preset built in btnSave_BtnClick.
        /// </summary>
        public delegate void Dele_Callback(FormEventPresetCondi index);

        private Dele_Callback CallBack;
        /// <summary>
        /// Mode 0 seeds the pickers with the last six hours, mode 1 loads the values from
        /// SetValues, and any other value leaves the pickers untouched.
        /// </summary>
        private int m_nFormType = 0;

        private FormEventPresetCondi m_FormEventPresetValue = new FormEventPresetCondi();

        public EventSearchPresetSaveForm()
        {
            InitializeComponent();
            InitControl();
        }

        /// <summary>
        /// Localizes the texts and refills both combo boxes with four entries, where index i means
        /// i days back. It resets both selections to index 0, so it must run before saved values
        /// are restored in the Shown handler.
        /// </summary>
        public void InitControl()
        {
            string sFontName = CommUtil.GetDefaultFont();
            this.Font = new Font(sFontName, 9.0f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            m_lblInfoText.Text = Language.GetInstance().GetText("IDS_CMS_SAVE_EVENT_PRESET");
            m_btnSave.Text = Language.GetInstance().GetText("IDS_CMS_SAVE_AS");
            m_btnCancel.Text = Language.GetInstance().GetText("IDS_CMS_CANCEL");
            m_lblPresetName.Text = Language.GetInstance().GetText("IDS_CMS_PRESET_NAME");
            m_lblSearchTime.Text = Language.GetInstance().GetText("IDS_CMS_EVENT_SEARCH_PERIOD");
            
            m_cbBoxStartDay.Clear();
            m_cbBoxEndDay.Clear();

            for (int  i=0; i < 4; i++)
            {
                string sName = string.Format(Language.GetInstance().GetText("IDS_CMS_BEFORE_DAY"), i.ToString()); 
                m_cbBoxStartDay.Add(sName);
                m_cbBoxEndDay.Add(sName);
            }
            
            m_cbBoxStartDay.SelectedIndex = 0;
            m_cbBoxEndDay.SelectedIndex = 0;
        }

        public void RegCallBackFunc(Dele_Callback d)
        {
            CallBack = d; 
        }

        public void Release()
        {
            CallBack = null; 
        }

        private void btnSave_BtnClick(object sender, EventArgs e)
        {
            // An empty name shows a warning and keeps the dialog open; a name of only spaces
            // passes.
            if (m_txtBoxName.Text == "")
            {
                Screen scrCurrent = Screen.FromControl(this);
                new OneBtnForm(" ", MSG_IMAGE_TYPE.WARNING, scrCurrent, this) { MessageText = Language.GetInstance().GetText("IDS_CMS_MSG_EMPTY_PRESET_NAME") }.ShowDialog();
                return;
            }

            int nStartDay = GetDay(m_cbBoxStartDay.SelectedIndex);
            int nEndDay = GetDay(m_cbBoxEndDay.SelectedIndex);
            DateTime dtStart = m_dtPickerStartDate.GetTime();
            DateTime dtEnd = m_dtPickerEndDate.GetTime();
            
            // If both pickers return the same date, a start of 23:00 at index 1 and an end of
            // 01:00 at index 0 give yesterday 23:00 and today 01:00, which passes the check below.
            dtStart = dtStart.AddDays(nStartDay);
            dtEnd = dtEnd.AddDays(nEndDay);

            if ( dtStart > dtEnd )
            {
                Screen scrCurrent = Screen.FromControl(this);
                new OneBtnForm(" ", MSG_IMAGE_TYPE.WARNING, scrCurrent, this) { MessageText = Language.GetInstance().GetText("IDS_CMS_TIMELIMIT") }.ShowDialog();
                return;
            }

            // The stored values are the raw offsets and picker times, not the shifted dates
            // computed above.
            if (CallBack != null)
            {
                FormEventPresetCondi val = new FormEventPresetCondi();
                val.m_StrName = m_txtBoxName.Text;
                
                val.m_nStartDay = GetDay(m_cbBoxStartDay.SelectedIndex);
                val.m_dtStartDate = m_dtPickerStartDate.GetTime();
                
                val.m_nEndDay = GetDay(m_cbBoxEndDay.SelectedIndex);
                val.m_dtEndDate = m_dtPickerEndDate.GetTime();

                CallBack(val);
            }
            
            // OK is set even when no callback is registered.
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_BtnClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }
        /// <summary>
        /// Converts a combo index to a day offset: index 2 gives -2, and no selection (-1) counts
        /// as today.
        /// </summary>
        private int GetDay(int cbIndex)
        {
            if (cbIndex == 0)
            {
                return 0;
            }
            else if (cbIndex == -1)
            {
                return 0;
            }

            return cbIndex * -1;
        }

        /// <summary>
        /// Reverses GetDay: offset -2 gives index 2, and positive values pass through unchanged.
        /// </summary>
        private int GetIndex(int index)
        {
            if (index == 0)
            {
                return 0;
            }
            else if (index < 0)
            {
                return index * -1;
            }

            return index;
        }

        private void EventSEarchPreset_Shown(object sender, EventArgs e)
        {
            // Rebuilding the combos resets both to index 0 before the mode branch applies its
            // values.
            InitControl(); 

            if (m_nFormType == 0)
            {
                m_dtPickerEndDate.SetCurrentTime(DateTime.Now);
                m_dtPickerStartDate.SetCurrentTime(DateTime.Now.AddHours(-6));
            }
            else if ( m_nFormType == 1)
            {
                m_cbBoxEndDay.SelectedIndex = GetIndex(m_FormEventPresetValue.m_nEndDay);
                m_cbBoxStartDay.SelectedIndex = GetIndex(m_FormEventPresetValue.m_nStartDay);

                m_dtPickerStartDate.SetCurrentTime(m_FormEventPresetValue.m_dtStartDate);
                m_dtPickerEndDate.SetCurrentTime(m_FormEventPresetValue.m_dtEndDate);
                m_txtBoxName.Text = m_FormEventPresetValue.m_StrName; 
            }
        }

        /// <summary>
        /// Must be called before the form is shown, since only the Shown handler reads it.
        /// </summary>
        public void SetType(int type) 
        {
            m_nFormType = type;
        }

        public void SetValues(FormEventPresetCondi values)
        { 
            m_FormEventPresetValue = values; 
        }
    }
}
