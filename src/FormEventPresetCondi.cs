using System;

namespace DllEventViewMan
{
    /// <summary>
    /// Data for one event-search preset: its name, its day offsets (0 or negative) and its picker
    /// times.
    /// </summary>
    public class FormEventPresetCondi
    {
        public int      m_nStartDay = 0;
        public int      m_nEndDay = 0; 
        public string   m_StrName = "";
        public DateTime m_dtStartDate = DateTime.Now;
        public DateTime m_dtEndDate = DateTime.Now;
    }
}
