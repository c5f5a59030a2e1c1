/*
 * Keeps one event-type tree and the event panel in step with the selected tab, realtime or log
 * search, and fills report labels with localized text. Each tab has a show-info object whose check
 * list holds its ticked event types; on a switch the tree's ticks are saved into the leaving tab's
 * object and reloaded from the other. LogSearchTab_BtnClick drives the switch to search: it saves
 * live state, lays out the toolbar, swaps checks and refreshes node labels with search counts. The
 * m_bSeclectedRealtimeTab flag tells these methods which tab the tree reflects, so when it is
 * flipped matters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using CommonCustomControlLib;
using CommonCustomControlLib.CustomControls.Event;
using CommonLib;
using CommonLib.Control;
using CommonMessageForms;
using CommonModuleLib;
using DllGoogleMapViewerMan;
using ReportLib;

namespace DllEventViewMan
{
    public partial class EventViewMan : DockingCustomForm
    {
        #region -SelectEventType-

        /// <summary>
        /// Swaps the event-type tree's checks between the two tabs, reading m_bSeclectedRealtimeTab
        /// as the tab being left. Only the top three levels of the tree are read and written; nodes
        /// nested deeper are neither saved nor restored. Every visited node's Tag is expected to be
        /// a CustomTreeView.NodeInfo, since nType is read straight after an as-cast.
        /// LogSearchTab_BtnClick calls this while the flag is still true, so the else branch runs
        /// there: live ticks are saved and search ticks restored.
        /// </summary>
        public void SetEventTypeTreeCheckStatus()
        {
            // Flag false means the search tab is being left: its ticks go into
            // m_SearchEventShowInfo and the tree is repainted from the live selection.
            if (!m_bSeclectedRealtimeTab)
            {
                // Cleared first so that types unticked since the last save do not linger in the
                // saved selection.
                m_SearchEventShowInfo.m_listCheckStatus.Clear();
                foreach (TreeNode node1 in ((TreeView)m_LiveSideMenu.m_EvtTypeScrollTree.treeView).Nodes)
                {
                    if (node1.Checked)
                    {
                        m_SearchEventShowInfo.m_listCheckStatus.Add((node1.Tag as CustomTreeView.NodeInfo).nType);
                    }

                    if (node1.Nodes.Count == 0) continue;

                    foreach (TreeNode node2 in node1.Nodes)
                    {
                        if (node2.Checked)
                        {
                            m_SearchEventShowInfo.m_listCheckStatus.Add((node2.Tag as CustomTreeView.NodeInfo).nType);
                        }
                        if (node2.Nodes.Count == 0) continue;

                        foreach (TreeNode node3 in node2.Nodes)
                        {
                            if (node3.Checked)
                            {
                                m_SearchEventShowInfo.m_listCheckStatus.Add((node3.Tag as CustomTreeView.NodeInfo).nType);
                            }
                        }
                    }
                }
                // Restoring sets every visited node explicitly to true or false, so no tick from
                // the leaving tab survives on any node within the three levels.
                foreach (TreeNode node1 in ((TreeView)m_LiveSideMenu.m_EvtTypeScrollTree.treeView).Nodes)
                {
                    if (m_LiveEventShowInfo.IsCheckedEvent((node1.Tag as CustomTreeView.NodeInfo).nType))
                    {
                        node1.Checked = true;
                    }
                    else
                    {
                        node1.Checked = false;
                    }

                    if (node1.Nodes.Count == 0) continue;

                    foreach (TreeNode node2 in node1.Nodes)
                    {
                        if (m_LiveEventShowInfo.IsCheckedEvent((node2.Tag as CustomTreeView.NodeInfo).nType))
                        {
                            node2.Checked = true;
                        }
                        else
                        {
                            node2.Checked = false;
                        }
                        if (node2.Nodes.Count == 0) continue;

                        foreach (TreeNode node3 in node2.Nodes)
                        {
                            if (m_LiveEventShowInfo.IsCheckedEvent((node3.Tag as CustomTreeView.NodeInfo).nType))
                            {
                                node3.Checked = true;
                            }
                            else
                            {
                                node3.Checked = false;
                            }
                        }
                    }
                }
            }
            else
            {
                // Leaving the realtime tab: the tree's current ticks become the live selection
                // before the search selection is loaded back onto the tree.
                m_LiveEventShowInfo.m_listCheckStatus.Clear();
                foreach (TreeNode node1 in ((TreeView)m_LiveSideMenu.m_EvtTypeScrollTree.treeView).Nodes)
                {
                    if (node1.Checked)
                    {
                        m_LiveEventShowInfo.m_listCheckStatus.Add((node1.Tag as CustomTreeView.NodeInfo).nType);
                    }

                    if (node1.Nodes.Count == 0) continue;

                    foreach (TreeNode node2 in node1.Nodes)
                    {
                        if (node2.Checked)
                        {
                            m_LiveEventShowInfo.m_listCheckStatus.Add((node2.Tag as CustomTreeView.NodeInfo).nType);
                        }
                        if (node2.Nodes.Count == 0) continue;

                        foreach (TreeNode node3 in node2.Nodes)
                        {
                            if (node3.Checked)
                            {
                                m_LiveEventShowInfo.m_listCheckStatus.Add((node3.Tag as CustomTreeView.NodeInfo).nType);
                            }
                        }
                    }
                }
                // Face Recognition은 대소문자 구분이 없으므로 포함시킨다.
                
                if (m_LiveEventShowInfo.m_listCheckStatus.Contains(LOG_TYPE.LOG_FACE_RECOGNITION))
                {
                    // Ticking the face-recognition node widens the live filter to these 16 related
                    // command, result, license and setting types; the search branch above does no
                    // such expansion, and each type is added without checking whether it is
                    // already present.
                    m_LiveEventShowInfo.m_listCheckStatus.Add(LOG_TYPE.LOG_CMD_FACE_RECOGNITION);
                    m_LiveEventShowInfo.m_listCheckStatus.Add(LOG_TYPE.LOG_RESULT_FACE_RECOGNITION);
                    m_LiveEventShowInfo.m_listCheckStatus.Add(LOG_TYPE.LOG_CMD_FACE_RECOGNITION_RESET);
                    m_LiveEventShowInfo.m_listCheckStatus.Add(LOG_TYPE.LOG_CMD_FACE_RECOGNITION_START);
                    m_LiveEventShowInfo.m_listCheckStatus.Add(LOG_TYPE.LOG_CMD_FACE_RECOGNITION_STOP);
                    m_LiveEventShowInfo.m_listCheckStatus.Add(LOG_TYPE.LOG_RESULT_FACE_RECOGNITION_RESET);
                    m_LiveEventShowInfo.m_listCheckStatus.Add(LOG_TYPE.LOG_RESULT_FACE_RECOGNITION_START);
                    m_LiveEventShowInfo.m_listCheckStatus.Add(LOG_TYPE.LOG_RESULT_FACE_RECOGNITION_STOP);
                    m_LiveEventShowInfo.m_listCheckStatus.Add(LOG_TYPE.LOG_FACE_RECOGNTION_LICENSE_SET);
                    m_LiveEventShowInfo.m_listCheckStatus.Add(LOG_TYPE.LOG_FACE_RECOGNTION_LICENSE_CHECK);
                    m_LiveEventShowInfo.m_listCheckStatus.Add(LOG_TYPE.LOG_CMD_FACE_RECOGNITION_SETTING_WRITE);
                    m_LiveEventShowInfo.m_listCheckStatus.Add(LOG_TYPE.LOG_CMD_FACE_RECOGNITION_SETTING_READ);
                    m_LiveEventShowInfo.m_listCheckStatus.Add(LOG_TYPE.LOG_RESULT_FACE_RECOGNITION_SETTING_WRITE);
                    m_LiveEventShowInfo.m_listCheckStatus.Add(LOG_TYPE.LOG_RESULT_FACE_RECOGNITION_SETTING_READ);
                    m_LiveEventShowInfo.m_listCheckStatus.Add(LOG_TYPE.LOG_CMD_FACE_RECOGNITION_READY_FOR_WORK);
                    m_LiveEventShowInfo.m_listCheckStatus.Add(LOG_TYPE.LOG_CMD_FACE_RECOGNITION_LEARNING);
                }
                
                // The search selection saved when the search tab was last left is written back
                // onto the tree, with IsCheckedEvent on m_SearchEventShowInfo deciding each node's
                // tick.
                foreach (TreeNode node1 in ((TreeView)m_LiveSideMenu.m_EvtTypeScrollTree.treeView).Nodes)
                {
                    if (m_SearchEventShowInfo.IsCheckedEvent((node1.Tag as CustomTreeView.NodeInfo).nType))
                    {
                        node1.Checked = true;
                    }
                    else
                    {
                        node1.Checked = false;
                    }

                    if (node1.Nodes.Count == 0) continue;

                    foreach (TreeNode node2 in node1.Nodes)
                    {
                        if (m_SearchEventShowInfo.IsCheckedEvent((node2.Tag as CustomTreeView.NodeInfo).nType))
                        {
                            node2.Checked = true;
                        }
                        else
                        {
                            node2.Checked = false;
                        }
                        if (node2.Nodes.Count == 0) continue;

                        foreach (TreeNode node3 in node2.Nodes)
                        {
                            if (m_SearchEventShowInfo.IsCheckedEvent((node3.Tag as CustomTreeView.NodeInfo).nType))
                            {
                                node3.Checked = true;
                            }
                            else
                            {
                                node3.Checked = false;
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region -Initialize-

        /// <summary>
        /// Copies localized captions into m_ReportInfo, one GetText lookup per report field keyed
        /// by a resource id such as IDS_CMS_TOTAL, so report headings follow the current UI
        /// language.
        /// </summary>
        private void SetReportLangText()
        {
            m_ReportInfo.Total = m_CommonLanguage.GetText("IDS_CMS_TOTAL");
            m_ReportInfo.Status = m_CommonLanguage.GetText("IDS_CMS_STATUS");
            m_ReportInfo.New = m_CommonLanguage.GetText("IDS_CMS_NEW");
            m_ReportInfo.Confirmed = m_CommonLanguage.GetText("IDS_CMS_EVENT_CONFIRMED");
            m_ReportInfo.Log = m_CommonLanguage.GetText("IDS_CMS_LOG");
            m_ReportInfo.Normal = m_CommonLanguage.GetText("IDS_CMS_EVENT_NORMAL");
            m_ReportInfo.Abnormal = m_CommonLanguage.GetText("IDS_CMS_EVENT_ABNORMAL");
            m_ReportInfo.ETC = m_CommonLanguage.GetText("IDS_CMS_EVENT_ETC");
            m_ReportInfo.TSM = m_CommonLanguage.GetText("IDS_CMS_TSM");
            m_ReportInfo.Device = m_CommonLanguage.GetText("IDS_CMS_DEVICE");
            m_ReportInfo.User = m_CommonLanguage.GetText("IDS_CMS_USER");
            m_ReportInfo.System = m_CommonLanguage.GetText("IDS_CMS_SYSTEM");
            m_ReportInfo.Camera = m_CommonLanguage.GetText("IDS_CMS_CAMERA");
            m_ReportInfo.MotionDetect = m_CommonLanguage.GetText("IDS_CMS_MOTION_DETECT");
            m_ReportInfo.AudioDetect = m_CommonLanguage.GetText("IDS_CMS_AUDIO_DETECT");
            m_ReportInfo.VideoLoss = m_CommonLanguage.GetText("IDS_CMS_VIDEO_LOSS");
            m_ReportInfo.VideoAnalytic = m_CommonLanguage.GetText("IDS_CMS_VIDEO_ANALYSIS");
            m_ReportInfo.Passing = m_CommonLanguage.GetText("IDS_CMS_PASSING");
            m_ReportInfo.Entering = m_CommonLanguage.GetText("IDS_CMS_ENTERING");
            m_ReportInfo.Exiting = m_CommonLanguage.GetText("IDS_CMS_EXTING");
            m_ReportInfo.Appearing = m_CommonLanguage.GetText("IDS_CMS_APPEARING");
            m_ReportInfo.Disappearing = m_CommonLanguage.GetText("IDS_CMS_DISAPPEARING");
            m_ReportInfo.SceneChange = m_CommonLanguage.GetText("IDS_CMS_SCENE_CHANGE");
            m_ReportInfo.Tracking = m_CommonLanguage.GetText("IDS_CMS_TRACKING");
            m_ReportInfo.FaceDetecting = m_CommonLanguage.GetText("IDS_CMS_FACE_DETECTING");
            m_ReportInfo.IVDetect = m_CommonLanguage.GetText("IDS_CMS_IV");
            m_ReportInfo.Sensor = m_CommonLanguage.GetText("IDS_CMS_SENSOR");
            m_ReportInfo.AlarmOut = m_CommonLanguage.GetText("IDS_CMS_ALARM_OUT");
            m_ReportInfo.Type = m_CommonLanguage.GetText("IDS_CMS_TYPE2");
            m_ReportInfo.OccurTimePC = m_CommonLanguage.GetText("IDS_CMS_EVENT_OCCURTIME");
            m_ReportInfo.OccurTimeDev = m_CommonLanguage.GetText("IDS_CMS_EVENT_DEVICEOCCURTIME");
            m_ReportInfo.ConfirmTime = m_CommonLanguage.GetText("IDS_CMS_EVENT_CONFIRMTIME");
            m_ReportInfo.Situation = m_CommonLanguage.GetText("IDS_CMS_ALARMSTATUS_MESSAGE");
            m_ReportInfo.Message = m_CommonLanguage.GetText("IDS_CMS_STATUSACTION_MESSAGE");
            m_ReportInfo.Description = m_CommonLanguage.GetText("IDS_CMS_DESCRIPTION");
        }

        #endregion

        #region -Paint-

        /// <summary>
        /// Draws a one-pixel black frame around the live panel: bottom, left and right edges in
        /// full, and a top edge that starts only at x = LiveTab.Width - 1. The stretch of the top
        /// edge under the tab is left undrawn; with LiveTab 120 wide, the top line runs from x 119
        /// to the panel's width.
        /// </summary>
        private void LivePanel_Paint(object sender, PaintEventArgs e)
        {
            // Height - 1 and Width - 1 keep the bottom and right lines on the last visible pixel
            // row and column of the panel.
            e.Graphics.DrawLine(Pens.Black, new Point(0, m_LivePanel.Height - 1), new Point(m_LivePanel.Width - 1, m_LivePanel.Height - 1));

            e.Graphics.DrawLine(Pens.Black, new Point(0, 0), new Point(0, m_LivePanel.Height));

            e.Graphics.DrawLine(Pens.Black, new Point(LiveTab.Width - 1, 0), new Point(m_LivePanel.Width, 0));

            e.Graphics.DrawLine(Pens.Black, new Point(m_LivePanel.Width - 1, 0), new Point(m_LivePanel.Width - 1, m_LivePanel.Height));
        }
        #endregion

        /// <summary>
        /// Relabels event-type nodes for one unit type with new and confirmed counts from
        /// SearchEvtCount. The list from EvtTable is read by position: entry 0 stands for the whole
        /// unit type and gets counts keyed by unittype, and each later entry gets counts keyed by
        /// its own m_nLogType. Nodes are matched by Name equal to m_nLogType.ToString(), searching
        /// all levels, and only the first match is relabelled; an entry with no matching node, or
        /// an empty list, changes nothing.
        /// </summary>
        public void SetEventTypeCountByUnitType(UNIT_TYPE unittype)
        {
            List<EventInfo> EvtType = m_DataCenter.EvtTable.GetList(unittype);

            TreeNode[] node = null;
            for (int i = 0; i < EvtType.Count; i++)
            {
                node = ((TreeView)m_LiveSideMenu.m_EvtTypeScrollTree.treeView).Nodes.Find(EvtType[i].m_nLogType.ToString(), true);
                if (i == 0)
                {
                    if (node.Length > 0)
                    {
                        // The system group shows the localized system caption rather than the
                        // entry's own m_strName.
                        if (unittype == UNIT_TYPE.EL_EVENTLOG_SYSTEM)
                        {
                            node[0].Text = m_LogManager.MakeNodeText(m_CommonLanguage.GetText("IDS_CMS_SYSTEM"), SearchEvtCount.GetNewCount(unittype), SearchEvtCount.GetConfirmCount(unittype));
                        }
                        else
                        {
                            node[0].Text = m_LogManager.MakeNodeText(EvtType[i].m_strName, SearchEvtCount.GetNewCount(unittype), SearchEvtCount.GetConfirmCount(unittype));
                        }
                    }
                }
                else
                {
                    if (node.Length > 0)
                    {
                        // Example: for a list [group, A, B], B's label becomes
                        // MakeNodeText(B.m_strName, new count for B's log type, confirmed count
                        // for B's log type), independent of the group totals written for entry 0.
                        uint ocnt = SearchEvtCount.GetNewCount(EvtType[i].m_nLogType);
                        uint ccnt = SearchEvtCount.GetConfirmCount(EvtType[i].m_nLogType);
                        node[0].Text = m_LogManager.MakeNodeText(EvtType[i].m_strName, ocnt, ccnt);
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes all event-type node labels with search-side counts. It does nothing while the
        /// realtime tab is selected, so callers must clear m_bSeclectedRealtimeTab first, as
        /// LogSearchTab_BtnClick does just before calling it.
        /// </summary>
        public void SetEventTypeTreeText()
        {
            if (m_bSeclectedRealtimeTab)
            {
                return;
            }

            // Twelve unit types are relabelled in this order; a unit type left out of this list
            // keeps whatever label its nodes already had.
            List<UNIT_TYPE> lstCountUnitType = new List<UNIT_TYPE> 
            { 
                UNIT_TYPE.EL_EVENTLOG_LIVE, 
                UNIT_TYPE.EL_EVENTLOG_RECORDING, 
                UNIT_TYPE.EL_EVENTLOG_TSM, 
                UNIT_TYPE.EL_EVENTLOG_DEVICE, 
                UNIT_TYPE.EL_EVENTLOG_USER, 
                UNIT_TYPE.EL_EVENTLOG_SYSTEM,
                UNIT_TYPE.EL_EVENTLOG_METADATA,
                UNIT_TYPE.EL_EVENTLOG_CAMERA_DETECT_VEHICLE,
                UNIT_TYPE.EL_EVENTLOG_CAMERA_DETECT_FACE,
                UNIT_TYPE.EL_EVENTLOG_CAMERA_DETECT_BARCODE_QRCODE_LPR,
                UNIT_TYPE.EL_EVENTLOG_CAMERA_FACE_RECOGNITION, 
                UNIT_TYPE.EL_EVENTLOG_CATEGORYSEARCH 
            };
            for (int i = 0; i < lstCountUnitType.Count; i++)
            {
                SetEventTypeCountByUnitType(lstCountUnitType[i]);
            }

            // Three group nodes are found by fixed names rather than by log type and take their
            // counts from dedicated SearchEvtCount totals.
            TreeNode[] node = null;

            node = ((TreeView)m_LiveSideMenu.m_EvtTypeScrollTree.treeView).Nodes.Find("SSM", true);
            if (node.Length > 0)
            {
                node[0].Text = m_LogManager.MakeNodeText("SSM", SearchEvtCount.GetTSMSystemCount(), SearchEvtCount.GetTSMConfirmCount());
            }
            node = ((TreeView)m_LiveSideMenu.m_EvtTypeScrollTree.treeView).Nodes.Find("MAIN_DEVICE", true);
            if (node.Length > 0)
            {
                node[0].Text = m_LogManager.MakeNodeText(m_CommonLanguage.GetText("IDS_CMS_DEVICE"), SearchEvtCount.GetSeachTotalDeviceSystemCount(), SearchEvtCount.GetDeviceConfirmCount());
            }

            node = ((TreeView)m_LiveSideMenu.m_EvtTypeScrollTree.treeView).Nodes.Find("CAMERA_SYSTEM", true);
            if (node.Length > 0)
            {
                // The camera system node is given 0 as its confirmed count, whatever
                // SearchEvtCount holds.
                node[0].Text = m_LogManager.MakeNodeText(m_CommonLanguage.GetText("IDS_CMS_SYSTEM"), SearchEvtCount.GetCameraSystemCount(), 0);
            }
        }

        #region -ToggleEvent-
        /// <summary>
        /// Switches the event view from the realtime tab to the log-search tab; a click while the
        /// search tab is already selected does nothing, since all the work sits under
        /// m_bSeclectedRealtimeTab. Order matters here: live state is saved first, the tree checks
        /// are swapped while the flag is still true, and the labels are refreshed only after it is
        /// cleared.
        /// </summary>
        private void LogSearchTab_BtnClick(object sender, EventArgs e)
        {
            if (m_bSeclectedRealtimeTab)
            {
                m_btnThumbnailList.Visible = false;

                // Both are reset inside one hold of waitLocker so code sharing that lock sees them
                // change together; playback requests still queued are dropped before the media is
                // closed.
                lock (waitLocker)
                {
                    m_bWait = false;
                    m_PlaybackQueryQueue.Clear();
                }
                
                MediaCloseByUser(true);
                // The side menu is shortened to the live panel's height less 45 pixels; for
                // example, a 600-pixel panel gives a 555-pixel menu.
                m_LiveSideMenuPanel.Size = new Size(m_LiveSideMenuPanel.Width, m_LivePanel.Height - 45);
                m_btnScrollLock.Enabled = false;
                m_btnScrollLock.ButtonToggled = false;
                m_btnSetFilter.Enabled = true;
                m_btnGetFilter.Enabled = true;
                m_btnEventSearch.Enabled = true;
                ((Control)m_btnManualReport).Visible = false;
                ((Control)m_btnEventLogBackup).Visible = true;
                ((Control)m_btnEventSearch).Visible = true;
                
                // Toolbar buttons are placed right to left from the live panel's right edge:
                // backup flush right, report 1 pixel left of it, delete 7 pixels further left,
                // scroll lock touching delete. With the panel at X 0, width 800, and buttons 100,
                // 80, 60 and 30 wide: backup 700, report 619, delete 552, scroll lock 522. Without
                // the export license the report button is skipped and delete sits 7 pixels left of
                // backup.
                if (LicenseHandler.CheckActivation(LICENSE_CAP.EXPORT_EVENT_LOG))
                {
                    ((Control)m_btnReportFromServer).Visible = true;
                
                    // In docking mode the buttons sit at Y 1; otherwise each keeps its current Y
                    // and only X changes.
                    if (m_DataCenter.SysInfo.m_bUseDocking)
                    {
                        m_btnEventLogBackup.Location = new Point(m_LivePanel.Location.X + m_LivePanel.Width - m_btnEventLogBackup.Width, 1);
                        m_btnReportFromServer.Location = new Point(m_btnEventLogBackup.Location.X - m_btnReportFromServer.Width - 1, 1);
                        m_btnSearchDataDelete.Location = new Point((m_btnReportFromServer.Location.X - m_btnSearchDataDelete.Width) - 7, 1);
                        m_btnScrollLock.Location = new Point(m_btnSearchDataDelete.Location.X - m_btnScrollLock.Width, 1);
                    }
                    else
                    {
                        m_btnEventLogBackup.Location = new Point(m_LivePanel.Location.X + m_LivePanel.Width - m_btnEventLogBackup.Width, m_btnEventLogBackup.Location.Y);
                        m_btnReportFromServer.Location = new Point((m_btnEventLogBackup.Location.X - m_btnReportFromServer.Width) - 1, m_btnEventLogBackup.Location.Y);
                        m_btnSearchDataDelete.Location = new Point((m_btnReportFromServer.Location.X - m_btnSearchDataDelete.Width) - 7, m_btnSearchDataDelete.Location.Y);
                        m_btnScrollLock.Location = new Point(m_btnSearchDataDelete.Location.X - m_btnScrollLock.Width, m_btnSearchDataDelete.Location.Y);
                    }
                }
                else
                {
                    if (m_DataCenter.SysInfo.m_bUseDocking)
                    {
                        m_btnEventLogBackup.Location = new Point(m_LivePanel.Location.X + m_LivePanel.Width - m_btnEventLogBackup.Width, 1);
                        m_btnSearchDataDelete.Location = new Point((m_btnEventLogBackup.Location.X - m_btnSearchDataDelete.Width) - 7, 1);
                        m_btnScrollLock.Location = new Point(m_btnSearchDataDelete.Location.X - m_btnScrollLock.Width, 1);
                    }
                    else
                    {
                        m_btnEventLogBackup.Location = new Point(m_LivePanel.Location.X + m_LivePanel.Width - m_btnEventLogBackup.Width, m_btnEventLogBackup.Location.Y);
                        m_btnSearchDataDelete.Location = new Point((m_btnEventLogBackup.Location.X - m_btnSearchDataDelete.Width) - 7, m_btnSearchDataDelete.Location.Y);
                        m_btnScrollLock.Location = new Point(m_btnSearchDataDelete.Location.X - m_btnScrollLock.Width, m_btnSearchDataDelete.Location.Y);
                    }
                }

                // The live tab's confirmation combo choice and message text are stored in
                // m_LiveEventShowInfo before the search tab's values overwrite these controls
                // further down; the confirm controls are then disabled.
                m_LiveEventShowInfo.m_nComboIndex = m_cbConfirmMsgKind.SelectedIndex;
                m_LiveEventShowInfo.m_strDescription = m_txtConfirmMsg.Text;
                m_txtConfirmMsg.Enabled = false;
                m_txtConfirmMsg.BackColor = EventCommonLib.GetDisableColor();
                m_btConfirm.Enabled = false;
                m_cbConfirmMsgKind.Enabled = false;

                // The event preset and search setting panels are made visible for the search view.
                m_LiveSideMenu.VisiblePanel(m_LiveSideMenu.EVENT_EVENTPRESET_TREE_INDEX, true);
                m_LiveSideMenu.VisiblePanel(m_LiveSideMenu.EVENT_SEARCH_SETTING_TREE_INDEX, true);

                // The four device-side trees go through the same read-then-write sequence as the
                // event-type tree, with SetAddedUID run between the two passes; all of it happens
                // while m_bSeclectedRealtimeTab is still true.
                GetDeviceTreeCheckStatus(((TreeView)m_LiveSideMenu.CustomDeviceTreeview.treeView).Nodes, TREE_TYPE.DEVICE);
                GetDeviceTreeCheckStatus(((TreeView)m_LiveSideMenu.CustomSensorTreeView.treeView).Nodes, TREE_TYPE.SENSOR);
                GetDeviceTreeCheckStatus(((TreeView)m_LiveSideMenu.CustomAlarmTreeview.treeView).Nodes, TREE_TYPE.ALARM);
                GetDeviceTreeCheckStatus(((TreeView)m_LiveSideMenu.CustomPosTreeview.treeView).Nodes, TREE_TYPE.EPOS);

                SetAddedUID();
                SetDeviceTreeCheckStatus(((TreeView)m_LiveSideMenu.CustomDeviceTreeview.treeView).Nodes, TREE_TYPE.DEVICE);
                SetDeviceTreeCheckStatus(((TreeView)m_LiveSideMenu.CustomSensorTreeView.treeView).Nodes, TREE_TYPE.SENSOR);
                SetDeviceTreeCheckStatus(((TreeView)m_LiveSideMenu.CustomAlarmTreeview.treeView).Nodes, TREE_TYPE.ALARM);
                SetDeviceTreeCheckStatus(((TreeView)m_LiveSideMenu.CustomPosTreeview.treeView).Nodes, TREE_TYPE.EPOS);
                // Must run before the flag is cleared below so it takes its realtime branch,
                // saving the live ticks and restoring the search ticks.
                SetEventTypeTreeCheckStatus();

                // InitDeviceSelectionNode runs for all five trees only on the first switch to the
                // search tab; m_bLogSearchFirstClick stays true afterwards.
                if (m_bLogSearchFirstClick == false)
                {
                    this.InitDeviceSelectionNode(((TreeView)m_LiveSideMenu.CustomDeviceTreeview.treeView).Nodes);
                    this.InitDeviceSelectionNode(((TreeView)m_LiveSideMenu.CustomSensorTreeView.treeView).Nodes);
                    this.InitDeviceSelectionNode(((TreeView)m_LiveSideMenu.CustomAlarmTreeview.treeView).Nodes);
                    this.InitDeviceSelectionNode(((TreeView)m_LiveSideMenu.CustomPosTreeview.treeView).Nodes);
                    this.InitDeviceSelectionNode(((TreeView)m_LiveSideMenu.m_EvtTypeScrollTree.treeView).Nodes);
                    m_bLogSearchFirstClick = true;
                }

                // From here on the tree counts as the search tab's; SetEventTypeTreeText below
                // relies on this flag being false to do any work.
                m_bSeclectedRealtimeTab = false;
                m_LogManager.InitEventTypeTreeText();

                // The mode change on m_LogManager and the label refresh are done inside one hold
                // of m_ObjSrollEvtTree, so they are not interleaved with other code locking that
                // object.
                lock (m_ObjSrollEvtTree)
                {
                    m_LogManager.m_bRealTime = false;
                    SetEventTypeTreeText();
                }

                // Tab buttons and views are swapped: the live split container is hidden and the
                // search list with its paging controls is shown.
                LogSearchTab.SetCheck(true);
                LiveTab.SetCheck(false);
                m_LiveSplitContainer.Visible = false;
                m_EventSearchListView.Visible = true;
                m_btLeftList.Visible = true;
                m_btRightList.Visible = true;
                m_lbListPage.Visible = true;
                m_lbListPageTotal.Visible = true;
                m_lbListPageTotalNumber.Visible = true;
                // Detail labels are emptied before the search tab's remembered event, if any, is
                // parsed below.
                m_lbUserNameText.Text = "";
                m_lbEvtTypeText.Text = "";
                m_lbDeviceInfoText.Text = "";
                m_lbTimeText.Text = "";
                m_lbStatusText.Text = "";

                m_lbEvtTypeText.Refresh();

                // The search tab's saved description and combo index are put back; the text is
                // assigned again after ParseEventInfo, so that later assignment is what stays
                // shown.
                m_txtConfirmMsg.Text = m_SearchEventShowInfo.m_strDescription;

                // linked Camera
                if (m_cbLinkedCamera.Count > 0)
                {
                    m_cbLinkedCamera.Clear();
                }
                // Only when the search view has a remembered event is it parsed again to refill
                // the detail fields; linked cameras were cleared just before so earlier entries
                // are not mixed in.
                if (m_SearchEventShowInfo.GetTag() != null)
                {
                    ParseEventInfo(m_SearchEventShowInfo.GetTag());
                }

                m_cbConfirmMsgKind.SelectedIndex = m_SearchEventShowInfo.m_nComboIndex;
                m_txtConfirmMsg.Text = m_SearchEventShowInfo.m_strDescription;
            }
        }

        #endregion
    }   // end class 
}   // end namespace
