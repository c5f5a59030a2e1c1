/*
 * Builds the event viewer form in a fixed order. The Designer's controls come first. Then the
 * shared DataCenter and Language objects and the empty lists, queues and dictionary are set up,
 * and the player, timeline, side menu, log manager, context menus, sequential playback and both
 * calendar forms are created. Only after all of that are the handlers subscribed, so each
 * handler's target already exists. The live tab is opened, and m_bComponentInitialized is set as
 * the very last step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CommonCustomControlLib;
using CommonCustomControlLib.CustomControls.CustomTimeLine;
using CommonCustomControlLib.CustomControls.Event;
using CommonLib;
using DllEventViewMan.CustomCalendarControl;
using Microsoft.Win32;
using XScreenCtrl;

namespace DllEventViewMan
{
    public partial class EventViewMan
    {
        /// <summary>
        /// Builds the form: the Designer's controls, then the parts the Designer does not hold (player, timeline,
        /// side menu, context menus, managers, lists), and attaches the handlers that Res_ShowViewer detaches.
        /// </summary>
        public EventViewMan()
        {
            // Must come first: the steps below add controls to, and subscribe on,
            // m_EvtInfoBoxPanel, m_LiveSideMenuPanel, the two list views, EventMenu and LiveTab,
            // and this constructor never creates any of them itself.
            InitializeComponent();

            m_DataCenter = DataCenter.GetInstance();
            m_CommonLanguage = Language.GetInstance();
            LangStrings = InsertLog.LangStrings;
            m_ObjSrollEvtTree = new object();
            m_LinkedCamList = new List<string>();
            m_ListAlaramCam = new List<Guid>();
            m_listAddUID = new List<string>();
            m_lstUnCheckedDeviceID = new List<string>();
            m_lstEventLogTag = new List<EventLogTagObj>();
            m_PlaybackQueryQueue = new Queue<EventLogTagObj>();
            m_lstKeywordList = new Dictionary<int, string>();
            m_LiveEventShowInfo = new EventShowInfo();
            m_SearchEventShowInfo = new EventShowInfo();
            m_CountEventreport = new CountEventValue();
            SearchEvtCount = new CountingEvent();
            m_DisabledDataListView = new DataListViewEx();
            m_PropertyManager = new ShowProperty();
            m_formEventPreset = new FormEventPresetCondi();
            // playback runs at x1 until a control changes it (repeat play loops only at a positive speed)
            m_nSpeed = 1;

            // The player (screen id 20 is what the media answers are checked against), its timeline and the
            // overlap-track combo sit in the event info panel, where RelocateControls and InitControlLocation move them.
            m_xScreen = new XScreen();
            m_xScreen.nScreenID = 20;
            m_xScreen.Location = new Point(6, 10);
            m_xScreen.Size = new Size(404, 290);
            // The timeline starts one pixel below the player, which covers y 10 to 300 (10 + 290).
            // At 54 high it ends at 355, and both span x 6 to 410 (6 + 404).
            PlayerTimeLine = new CustomTimeLineEx();
            PlayerTimeLine.Location = new Point(6, 301);
            PlayerTimeLine.Size = new Size(404, 54);
            combo_Overlap = new CustomComboBoxEx();
            // The combo sits to the right of that column at x 415, clear of the 410 edge, and
            // starts hidden.
            combo_Overlap.Location = new Point(415, 70);
            combo_Overlap.Size = new Size(120, 22);
            combo_Overlap.Visible = false;
            m_EvtInfoBoxPanel.Controls.Add(m_xScreen);
            m_EvtInfoBoxPanel.Controls.Add(PlayerTimeLine);
            m_EvtInfoBoxPanel.Controls.Add(combo_Overlap);

            m_LiveSideMenu = new CommonModuleLib.MenuComponent();
            m_LiveSideMenu.Dock = DockStyle.Fill;
            m_LiveSideMenuPanel.Controls.Add(m_LiveSideMenu);
            // Created after m_LiveSideMenu because it takes the side menu's event-type tree along
            // with the live list.
            m_LogManager = new InsertLog(m_LiveEventListView, m_LiveSideMenu.m_EvtTypeScrollTree, 1000);

            m_ContextMenu = new ContextMenuStrip();
            // Each item's text comes from a language id looked up here, and its handler is bound
            // as the item is added.
            m_ContextMenu.Items.Add(m_CommonLanguage.GetText("IDS_CMS_INSTANT_VIEWER"), null, LiveEventListView_ListItemCallInstantViewer);
            m_ContextMenu.Items.Add(m_CommonLanguage.GetText("IDS_CMS_PLAYBACK"), null, ShowInstantPlayer);
            m_ContextMenu.Items.Add(m_CommonLanguage.GetText("IDS_CMS_SEQ_EVENT_PLAYBACK"), null, SequentialPlayback);
            // This second menu is created empty here.
            m_ContextMenuEventPreset = new ContextMenuStrip();
            SIProjectUIInit();

            // StartSeqPlay is passed in both the first and the third place.
            m_seqPlayBack = new SeqPlayBack(StartSeqPlay, Req_GetEventAction, StartSeqPlay);
            // The start and end dates get separate pop-ups. Each reports to its own handler, so a
            // date picked in one never reaches the other's handler.
            CalForm = new CalendarForm();
            EndCalForm = new CalendarForm();

            CalForm.m_calendar.CalendarEvent += new EventHandler(m_calendar_CalendarEvent);
            EndCalForm.m_calendar.CalendarEvent += new EventHandler(EndCalendarEvent);
            EventMenu.ControlEvent += new CommonMenuControlLib.CommonUpperViewMenu.EventHandler(ViewMenu_ControlEvent);
            EventMenu.UiLockEvent += new CommonMenuControlLib.CommonUpperViewMenu.EventHandler(MenuLock_Event);
            m_LiveSideMenu.EvtSearchPanel.ShowCalendarEvent += new EventHandler(EvtSearchPanel_ShowCalendarEvent);
            m_xScreen.OnNotifyPlaybackTime += new NotifyPlaybackTime(m_xScreen_OnNotifyPlaybackTime);
            m_xScreen.OnNotifyMenuFunction += new NotifyMenuFunction(m_xScreen_OnNotifyMenuFunction);
            m_xScreen.OnNotifySelectedTileStatus += new NotifySelectedTile(m_xScreen_OnNotifySelectedTileStatus);
            m_xScreen.DeleTilePlayBackCtrl += new XScreen.ReqTilePlaybackCtrl(PlaybackCtrl);
            m_LiveSideMenu.m_EvtTypeScrollTree.treeView.AfterCheck += new TreeViewEventHandler(treeView_AfterCheck);
            // DisplaySettingsChanged is a static event, so it keeps a reference to this form for
            // as long as the handler stays subscribed.
            SystemEvents.DisplaySettingsChanged += new EventHandler(SystemEvents_DisplaySettingsChanged);
            PlayerTimeLine.TimeLineCtrl.DeleAddCurTimeSelectedItemEventHander += new TimeLineControl.AddCurTimeSelectedItemEventHander(setCurTimeSelectedItem);
            combo_Overlap.SelectionChanged += combo_Overlap_SelectedIndexChanged;

            // Both lists share these four handlers, which receive the list that raised the event
            // as sender.
            foreach (DataListViewEx list in new[] { m_LiveEventListView, m_EventSearchListView })
            {
                list.ListItemDoubleClick += LiveEventListView_ListItemDoubleClick;
                list.CellMouseUp += ShowContextMenu;
                list.KeyUp += _customlistview_KeyUp;
                list.SelectionChanged += EventListSelectionChange;
            }
            // Only the instant-viewer handler differs per list, and only the search list listens
            // to MouseUp.
            m_LiveEventListView.ListItemCallInstantViewer += LiveEventListView_ListItemCallInstantViewer;
            m_EventSearchListView.ListItemCallInstantViewer += EventSearchListView_ListItemCallInstantViewer;
            m_EventSearchListView.MouseUp += EventSearchListView_MouseUp;

            // The window opens on the live tab.
            LiveTab_BtnClick(LiveTab, EventArgs.Empty);
            // Set only at the very end, so it is still false while LiveTab_BtnClick runs just
            // above and during every earlier step.
            m_bComponentInitialized = true;
        }
    }
}
