// A borderless pop-up month calendar for the search panel's start and end dates (CalForm/EndCalForm); it reports
// the picked date as a "yyyy-MM-dd" string.
using System;
using System.Windows.Forms;

namespace DllEventViewMan.CustomCalendarControl
{
    public class CustomCalendar : MonthCalendar
    {
        public event EventHandler CalendarEvent;

        protected override void OnDateSelected(DateRangeEventArgs drevent)
        {
            base.OnDateSelected(drevent);
            CalendarEvent?.Invoke(drevent.Start.ToString("yyyy-MM-dd"), EventArgs.Empty);
        }
    }

    public class CalendarForm : Form
    {
        public CustomCalendar m_calendar = new CustomCalendar();
        public bool IsOpenedCalendar;

        public CalendarForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            m_calendar.MaxSelectionCount = 1;
            // Mono draws no day numbers at the default 8.25 pt: they do not fit its day cells.
            m_calendar.Font = new System.Drawing.Font(Font.FontFamily, 8f);
            m_calendar.DateSelected += (s, e) => HideCalendar();
            Deactivate += (s, e) => HideCalendar();
            Controls.Add(m_calendar);
        }

        // The form lives as long as the viewer, so the "today" mark is refreshed each time it opens.
        public void SetCalendarText()
        {
            m_calendar.TodayDate = DateTime.Today;
        }

        private void HideCalendar()
        {
            IsOpenedCalendar = false;
            Hide();
        }
    }
}
