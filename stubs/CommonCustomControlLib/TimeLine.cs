// Stand-in for the maker's CommonCustomControlLib library (not available): the playback time line, written from how src uses it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CommonLib;

namespace CommonCustomControlLib
{
    // Draws one camera's recorded segments over a time span around the current time; a click on a segment selects that time.
    public class TimeLineControl : Control
    {
        public delegate void AddCurTimeSelectedItemEventHander(Guid nUID, SYSTEM_TIME curTime, SYSTEM_TIME startRecTime, SYSTEM_TIME endRecTime);
        public event AddCurTimeSelectedItemEventHander DeleAddCurTimeSelectedItemEventHander;

        static readonly double[] s_spanHours = { 24, 12, 6, 3, 1, 0.5, 10 / 60.0, 5 / 60.0 };
        readonly List<SearchTime.Record> m_lstRec = new List<SearchTime.Record>();
        Guid m_uid;
        SYSTEM_TIME m_curTime;
        int m_nScale;
        bool m_bAssigned = true;
        public SYSTEM_TIME m_EventTime;
        public int PRE_TIME = 10, POST_TIME = 30;
        public bool bDrawingRepeatSection, m_bMousePressedOnGraph;

        public TimeLineControl()
        {
            DoubleBuffered = true;
            BackColor = Color.FromArgb(40, 40, 40);
            ForeColor = Color.White;
        }

        // new recordings are those of the screen that plays them: drawn as recorded again after an unassign
        public void SetRecData(List<SearchTime.Record> lstRec, Guid uid) { m_lstRec.Clear(); m_lstRec.AddRange(lstRec); m_uid = uid; m_bAssigned = true; }
        public void ClearRecData() { m_lstRec.Clear(); }
        public bool IsExistRecData() { return m_lstRec.Count > 0; }
        public void SetCurTime(SYSTEM_TIME time) { m_curTime = time; }
        public void ReDrawControl() { Invalidate(); }
        public void SetScreenAssignFlag(bool bAssigned) { m_bAssigned = bAssigned; Invalidate(); }
        public void ResetUI() { m_nScale = 0; bDrawingRepeatSection = false; Invalidate(); }
        public int GetTimeScaleMode() { return m_nScale; }
        public void SetTimeScaleMode(int nMode) { m_nScale = Math.Max(0, Math.Min(s_spanHours.Length - 1, nMode)); Invalidate(); }

        // The time itself when it is recorded, else the start of the next segment, else the end of the last one before it.
        public SYSTEM_TIME GetTimeNearRecord(SYSTEM_TIME time)
        {
            SYSTEM_TIME? before = null;
            foreach (SearchTime.Record r in m_lstRec)
            {
                if (time >= r.m_tStart && time <= r.m_tEnd) return time;
                if (r.m_tStart > time) return r.m_tStart;
                before = r.m_tEnd;
            }
            return before ?? time;
        }

        // The repeat end is cut to the end of the recording that holds it.
        public SYSTEM_TIME GetAvaliableEndRepeatTime(SYSTEM_TIME end)
        {
            SYSTEM_TIME last = end;
            foreach (SearchTime.Record r in m_lstRec)
            {
                if (end >= r.m_tStart && end <= r.m_tEnd) return end;
                if (r.m_tEnd < end) last = r.m_tEnd;
            }
            return last;
        }

        DateTime SpanStart { get { DateTime c = m_curTime.wYear == 0 ? DateTime.Now : m_curTime.ToDateTime(); return c.AddHours(-s_spanHours[m_nScale] / 2); } }
        float X(DateTime t) { return (float)((t - SpanStart).TotalHours / s_spanHours[m_nScale] * Width); }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            int h = Height;
            using (Brush rec = new SolidBrush(m_bAssigned ? Color.SeaGreen : Color.DimGray))
                foreach (SearchTime.Record r in m_lstRec)
                {
                    float x1 = X(r.m_tStart.ToDateTime()), x2 = X(r.m_tEnd.ToDateTime());
                    g.FillRectangle(rec, x1, h / 3f, Math.Max(1, x2 - x1), h / 3f);
                }
            if (bDrawingRepeatSection && m_EventTime.wYear != 0)
            {
                DateTime ev = m_EventTime.ToDateTime();
                float x1 = X(ev.AddSeconds(-PRE_TIME)), x2 = X(ev.AddSeconds(POST_TIME));
                using (Brush b = new SolidBrush(Color.FromArgb(80, Color.Orange))) g.FillRectangle(b, x1, 0, x2 - x1, h);
            }
            if (m_curTime.wYear != 0)
            {
                g.DrawLine(Pens.Red, Width / 2f, 0, Width / 2f, h);
                TextRenderer.DrawText(g, m_curTime.ToDateTime().ToString("yyyy-MM-dd HH:mm:ss"), Font, new Point(Width / 2 + 3, 0), ForeColor);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e) { m_bMousePressedOnGraph = true; base.OnMouseDown(e); }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            m_bMousePressedOnGraph = false;
            SYSTEM_TIME t = new SYSTEM_TIME(SpanStart.AddHours(s_spanHours[m_nScale] * e.X / Math.Max(1, Width)));
            foreach (SearchTime.Record r in m_lstRec)
                if (t >= r.m_tStart && t <= r.m_tEnd)
                {
                    m_curTime = t;
                    Invalidate();
                    DeleAddCurTimeSelectedItemEventHander?.Invoke(m_uid, t, r.m_tStart, r.m_tEnd);
                    break;
                }
            base.OnMouseUp(e);
        }
    }
}

namespace CommonCustomControlLib.CustomControls.CustomTimeLine
{
    // The time line (TimeLineCtrl) in a frame; zooming far in moves it down and shrinks its text.
    public class CustomTimeLineEx : UserControl
    {
        public TimeLineControl TimeLineCtrl = new TimeLineControl { Dock = DockStyle.Fill };
        readonly ToolTip m_toolTip = new ToolTip();

        public CustomTimeLineEx()
        {
            Controls.Add(TimeLineCtrl);
            Height = 60;
        }

        public void SetTooltip() { m_toolTip.SetToolTip(TimeLineCtrl, "Click a recorded segment to play from there"); }
        public void btnLocationDown() { Padding = new Padding(0, 4, 0, 0); }
        public void btnLocationUp() { Padding = Padding.Empty; }
        public void TextFontDown() { TimeLineCtrl.Font = new Font(Font.FontFamily, Font.Size - 1); }
        public void TextFontUp() { TimeLineCtrl.Font = Font; }
        public void ResetUILocation() { btnLocationUp(); TextFontUp(); }
    }
}
