// Stand-in for the maker's CommonCustomControlLib library (not available): the event thumbnail strip, written from how src uses it.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CommonLib;
using CommonLib.Control;
using CommonCustomControlLib.CustomControls.Event;

namespace CommonCustomControlLib
{
    public class ThumbnailObject
    {
        public EventLogTagObj EvtlogTag;
        public string strLogID, strCameraName;
        public DateTime dtEventTime;
    }

    // One event: its camera and time (and its saved image, when one is in the list's folder).
    public class CustomThumbnail : Control
    {
        public ThumbnailObject ThumbnailObj;

        public CustomThumbnail(ThumbnailObject obj, string strFolder)
        {
            ThumbnailObj = obj;
            Size = new Size(120, 72);
            Margin = new Padding(2);
            BackColor = Color.Black;
            ForeColor = Color.White;
            string file = Path.Combine(strFolder, obj.strLogID + ".jpg");
            if (File.Exists(file)) { BackgroundImage = Image.FromFile(file); BackgroundImageLayout = ImageLayout.Stretch; }
        }

        // Only events with video can be played back: not plain logs, not user or system events.
        public static bool IsAbleToPlayBackEvent(string strStatus, LOG_TYPE nType)
        {
            if (strStatus == "Log" || strStatus == "LOG") return false;
            return !EventViewerEventMap.IsUserType(nType) && !EventViewerEventMap.IsSystemType(nType);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, ThumbnailObj.strCameraName + "\n" + ThumbnailObj.dtEventTime.ToString("yyyy-MM-dd HH:mm:ss"), Font, ClientRectangle, ForeColor, TextFormatFlags.Bottom | TextFormatFlags.WordBreak);
        }
    }

    // A horizontal strip of the latest playable events, newest first.
    public class CustomThumbnailList : FlowLayoutPanel
    {
        const int MAX_THUMBNAIL = 50;
        public bool IsFixScroll, bHover;
        public string ThumbnailSaveFolder = Path.Combine(CommUtil.GetDBPath(), "Thumbnail");
        public event EventHandler ThumbnailDoubleClick, ViewThumbnailClick, HideViewThumnail;

        public CustomThumbnailList()
        {
            FlowDirection = FlowDirection.LeftToRight;
            WrapContents = false;
            AutoScroll = true;
        }

        public void DeleteAllThumbnail()
        {
            while (Controls.Count > 0) Controls[0].Dispose();
        }

        void AddLog(Log log)
        {
            EventLogTagObj tag = InsertEvents.GetEventLogTagObj(log, 0, true);
            if (!CustomThumbnail.IsAbleToPlayBackEvent(tag.m_strStatus, tag.m_nType)) return;
            CustomThumbnail tbn = new CustomThumbnail(new ThumbnailObject { EvtlogTag = tag, strLogID = log.m_nLogID, strCameraName = tag.DeviceName, dtEventTime = tag.DtOccurrencePCTime }, ThumbnailSaveFolder);
            tbn.DoubleClick += (s, e) => ThumbnailDoubleClick?.Invoke(s, e);
            tbn.MouseHover += (s, e) => ViewThumbnailClick?.Invoke(s, e);
            tbn.MouseLeave += (s, e) => HideViewThumnail?.Invoke(s, e);
            Controls.Add(tbn);
            Controls.SetChildIndex(tbn, 0);
            while (Controls.Count > MAX_THUMBNAIL) Controls[Controls.Count - 1].Dispose();
            if (!IsFixScroll) ScrollControlIntoView(tbn);
        }

        public int OnEvent(EventObj EvtObj)
        {
            if (EvtObj.m_nSubCommand != SUB_EVENT_TYPE.RES_SUB_EVENT_BROWSE_REALTIME && EvtObj.m_lstData.Count > 0 && EvtObj.m_lstData[0] is Log)
                AddLog((Log)EvtObj.m_lstData[0]);
            return 0;
        }

        // A thumbnail page replaces the strip.
        public int OnResponse(RequestObj ResObj)
        {
            DeleteAllThumbnail();
            for (int i = ResObj.m_lstData.Count - 1; i >= 0; i--) if (ResObj.m_lstData[i] is Log) AddLog((Log)ResObj.m_lstData[i]);
            return 0;
        }
    }
}
