// Stand-in for the maker's CommonModuleLib library (not available): the viewer's side menu (a bar of collapsible panes
// holding the device, sensor, alarm-out, POS and event-type trees and the event search settings), written from how
// src uses it. The trees are built from DataCenter.GetInstance().
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CommonCustomControlLib;
using CommonLib;
using CommonLib.Channels;

namespace CommonModuleLib
{
    public class MenuComponent : UserControl
    {
        public readonly int EVENT_SEARCH_SETTING_TREE_INDEX = 5;
        public readonly int EVENT_EVENTPRESET_TREE_INDEX = 6;

        public GroupPaneBar ctrlGroupPaneBarEx = new GroupPaneBar();
        public CustomScrollTree CustomDeviceTreeview = new CustomScrollTree();
        public CustomScrollTree CustomSensorTreeView = new CustomScrollTree();
        public CustomScrollTree CustomAlarmTreeview = new CustomScrollTree();
        public CustomScrollTree CustomPosTreeview = new CustomScrollTree();
        public CustomScrollTree m_EvtTypeScrollTree = new CustomScrollTree();
        public EventSearchPanel EvtSearchPanel = new EventSearchPanel();

        public MenuComponent()
        {
            ctrlGroupPaneBarEx.Dock = DockStyle.Fill;
            Controls.Add(ctrlGroupPaneBarEx);
            ctrlGroupPaneBarEx.AddPane(CustomDeviceTreeview, "Device");
            ctrlGroupPaneBarEx.AddPane(CustomSensorTreeView, "Sensor");
            ctrlGroupPaneBarEx.AddPane(CustomAlarmTreeview, "Alarm out");
            ctrlGroupPaneBarEx.AddPane(CustomPosTreeview, "POS");
            ctrlGroupPaneBarEx.AddPane(m_EvtTypeScrollTree, "Event type");
            ctrlGroupPaneBarEx.AddPane(EvtSearchPanel, "Search");
            ctrlGroupPaneBarEx.groupPane[EVENT_SEARCH_SETTING_TREE_INDEX].MinimumExpandedHeight = 214;
        }

        public void VisiblePanel(int nIndex, bool bVisible)
        {
            if (nIndex < ctrlGroupPaneBarEx.groupPane.Count)
                ctrlGroupPaneBarEx.groupPane[nIndex].Visible = bVisible;
            ctrlGroupPaneBarEx.PerformLayout();   // Mono leaves the scroll range stale when two panes change at once
        }

        public int OnEvent(EventObj EvtObj)
        {
            if (EvtObj.m_nCommand == EVENT_TYPE.ON_BTN_EVENT || EvtObj.m_nCommand == EVENT_TYPE.ON_Update_DB_Command)
                BuildTrees();
            return 0;
        }

        public int OnResponse(RequestObj ResObj)
        {
            if (ResObj.m_nSubCommand == SUB_REQ_TYPE.FIRST_DATA && CustomDeviceTreeview.treeView.Nodes.Count == 0) BuildTrees();
            return 0;
        }

        private void BuildTrees()
        {
            DataCenter dc = DataCenter.GetInstance();
            CustomScrollTree[] trees = { CustomDeviceTreeview, CustomSensorTreeView, CustomAlarmTreeview, CustomPosTreeview };
            foreach (CustomScrollTree tree in trees)
            {
                tree.treeView.BeginUpdate();
                tree.treeView.Nodes.Clear();
            }
            foreach (BaseUnit recorder in dc.GetChannelList(CHANNEL_TYPE.SERVER | CHANNEL_TYPE.DEVICE))
            {
                TreeNode[] recNodes = new TreeNode[trees.Length];
                foreach (BaseUnit unit in dc.GetChannelsByParentUuid(recorder.Uuid))
                {
                    int nTree = unit is Camera ? 0 : unit is Sensor ? 1 : unit is Relay ? 2 : unit is Epos ? 3 : -1;
                    if (nTree < 0)
                        continue;
                    if (recNodes[nTree] == null)
                    {
                        recNodes[nTree] = NewNode(recorder);
                        SiteNode(trees[nTree].treeView.Nodes, dc.GetChannel(recorder.ParentUuid)).Nodes.Add(recNodes[nTree]);
                    }
                    recNodes[nTree].Nodes.Add(NewNode(unit));
                }
            }
            foreach (CustomScrollTree tree in trees)
            {
                tree.treeView.ExpandAll();
                tree.treeView.EndUpdate();
            }
            CommonCustomControlLib.Class.EventType.InsertCustomTreeNode(ref m_EvtTypeScrollTree);
            EvtSearchPanel.FillKeywords(dc.SysInfo);
        }

        // the node of the unit a recorder belongs to (its management server): a tree's root, the recorders below it
        private static TreeNode SiteNode(TreeNodeCollection roots, BaseUnit site)
        {
            TreeNode[] found = roots.Find(site.Uuid.ToString(), false);
            if (found.Length > 0)
                return found[0];
            TreeNode node = NewNode(site);
            roots.Add(node);
            return node;
        }

        private static TreeNode NewNode(BaseUnit unit)
        {
            TreeNode node = new TreeNode(unit.Name);
            node.Name = unit.Uuid.ToString();
            CustomTreeView.NodeInfo info = new CustomTreeView.NodeInfo();
            info.UID = node.Name;
            node.Tag = info;
            return node;
        }
    }

    public class GroupPaneBar : Panel
    {
        public List<GroupPane> groupPane = new List<GroupPane>();

        public GroupPaneBar()
        {
            AutoScroll = true;
        }

        public void AddPane(Control content, string strText)
        {
            GroupPane pane = new GroupPane(content, strText);
            groupPane.Add(pane);
            Controls.Add(pane);
            pane.BringToFront();
        }
    }

    public class GroupPane : Panel
    {
        private readonly Button m_btnHeader = new Button();
        private int m_nMinimumExpandedHeight = 160;
        private bool m_bExpanded = true;

        public int Priority;

        public GroupPane(Control content, string strText)
        {
            Dock = DockStyle.Top;
            m_btnHeader.Dock = DockStyle.Top;
            m_btnHeader.Height = 24;
            m_btnHeader.TextAlign = ContentAlignment.MiddleLeft;
            m_btnHeader.Click += (s, e) => { m_bExpanded = !m_bExpanded; UpdateHeight(); };
            content.Dock = DockStyle.Fill;
            Controls.Add(content);
            Controls.Add(m_btnHeader);
            Text = strText;
            UpdateHeight();
        }

        public override string Text
        {
            get { return m_btnHeader.Text; }
            set { m_btnHeader.Text = value; }
        }

        public int MinimumExpandedHeight
        {
            get { return m_nMinimumExpandedHeight; }
            set { m_nMinimumExpandedHeight = value; UpdateHeight(); }
        }

        private void UpdateHeight()
        {
            Height = m_btnHeader.Height + (m_bExpanded ? m_nMinimumExpandedHeight : 0);
        }
    }

    public class KeyWordComboBox : ComboBox
    {
        public ComboBox lblText
        {
            get { return this; }
        }
    }

    public class EventSearchPanel : Panel
    {
        public event EventHandler ShowCalendarEvent;

        public Button StartCalendar = new Button();
        public Button EndCalendar = new Button();
        public KeyWordComboBox KeyWord = new KeyWordComboBox();

        private readonly DateTimePicker m_StartTime = NewTimePicker();
        private readonly DateTimePicker m_EndTime = NewTimePicker();
        private readonly ComboBox m_cbTimeType = NewCombo("Server time", "Device time", "UTC");
        private readonly ComboBox m_cbStatus = NewCombo("All", "Confirmed", "Marked", "New");
        private readonly TextBox m_txtUser = new TextBox();
        private readonly CheckBox m_chkUserLog = new CheckBox { Text = "User log" };
        private readonly CheckBox m_chkKeyword = new CheckBox { Text = "Keyword" };
        private readonly TextBox m_txtKeyword = new TextBox();
        private DateTime m_dtStart = DateTime.Today;
        private DateTime m_dtEnd = DateTime.Today;

        public EventSearchPanel()
        {
            KeyWord.DropDownStyle = ComboBoxStyle.DropDownList;
            FillKeywords(null);
            StartCalendar.BackColor = EndCalendar.BackColor = SystemColors.Window;
            StartCalendar.ForeColor = EndCalendar.ForeColor = SystemColors.WindowText;
            StartCalendar.Font = EndCalendar.Font = new Font(Font.FontFamily, 8f);
            StartCalendar.Click += (s, e) => ShowCalendarEvent?.Invoke(0, e);
            EndCalendar.Click += (s, e) => ShowCalendarEvent?.Invoke(1, e);
            m_StartTime.Value = DateTime.Today;
            m_EndTime.Value = DateTime.Today.AddDays(1).AddSeconds(-1);
            Control[][] rows =
            {
                new Control[] { new Label { Text = "Start" }, StartCalendar, m_StartTime },
                new Control[] { new Label { Text = "End" }, EndCalendar, m_EndTime },
                new Control[] { new Label { Text = "Time" }, m_cbTimeType },
                new Control[] { new Label { Text = "Status" }, m_cbStatus },
                new Control[] { new Label { Text = "Situation" }, KeyWord },
                new Control[] { m_chkKeyword, m_txtKeyword },
                new Control[] { new Label { Text = "User" }, m_txtUser },
                new Control[] { m_chkUserLog },
            };
            for (int i = 0; i < rows.Length; i++)
            {
                int x = 4;
                foreach (Control ctrl in rows[i])
                {
                    ctrl.SetBounds(x, 4 + i * 26, ctrl is Label || ctrl is CheckBox ? 70 : 86, 22);
                    x += ctrl.Width + 4;
                    Controls.Add(ctrl);
                }
            }
            ShowDates();
        }

        public int TimeIndex
        {
            get { return m_cbTimeType.SelectedIndex; }
            set { m_cbTimeType.SelectedIndex = value; }
        }

        public CONFIRM_STATUS GetStatus
        {
            get
            {
                switch (m_cbStatus.SelectedIndex)
                {
                    case 1: return CONFIRM_STATUS.CONFIRM_COMPLETE;
                    case 2: return CONFIRM_STATUS.CONFIRM_MARK;
                    case 3: return CONFIRM_STATUS.CONFIRM_READY;
                    default: return ConfirmStatus.CONFIRM_STATUS_ALL;
                }
            }
        }

        public bool GetUserLogChecked
        {
            get { return m_chkUserLog.Checked; }
        }

        public bool GetKeywordStatusChecked
        {
            get { return m_chkKeyword.Checked; }
        }

        public string GetKeyWordText
        {
            get { return m_txtKeyword.Text; }
        }

        public void SetConfirmStatus(int nIndex)
        {
            m_cbStatus.SelectedIndex = nIndex;
        }

        public string GetUserID()
        {
            return m_txtUser.Text;
        }

        public void SetUserID(string strUser)
        {
            m_txtUser.Text = strUser;
        }

        public DateTime GetStartTime()
        {
            return m_dtStart.Date + m_StartTime.Value.TimeOfDay;
        }

        public DateTime GetEndTime()
        {
            return m_dtEnd.Date + m_EndTime.Value.TimeOfDay;
        }

        public void SetStartTimeCalendar(int nYear, int nMonth, int nDay)
        {
            m_dtStart = new DateTime(nYear, nMonth, nDay);
            ShowDates();
        }

        public void SetEndTimeCalendar(int nYear, int nMonth, int nDay)
        {
            m_dtEnd = new DateTime(nYear, nMonth, nDay);
            ShowDates();
        }

        public void SetStartTimeCalendar(string strDate)
        {
            DateTime dt;
            if (DateTime.TryParse(strDate, out dt))
                m_dtStart = dt;
            ShowDates();
        }

        public void SetEndTimeCalendar(string strDate)
        {
            DateTime dt;
            if (DateTime.TryParse(strDate, out dt))
                m_dtEnd = dt;
            ShowDates();
        }

        public void SetStartTimeDateTime(int nHour, int nMinute, int nSecond)
        {
            m_StartTime.Value = DateTime.Today.Add(new TimeSpan(nHour, nMinute, nSecond));
        }

        public void SetEndTimeDateTime(int nHour, int nMinute, int nSecond)
        {
            m_EndTime.Value = DateTime.Today.Add(new TimeSpan(nHour, nMinute, nSecond));
        }

        internal void FillKeywords(SystemInfo sysInfo)
        {
            int nSelected = KeyWord.SelectedIndex;
            KeyWord.Items.Clear();
            KeyWord.Items.Add("All");
            if (sysInfo != null && sysInfo.m_dicConfirmTypeItem.Count > 0)
                KeyWord.Items.AddRange(new List<string>(sysInfo.m_dicConfirmTypeItem.Values).ToArray());
            else
                KeyWord.Items.AddRange(new object[] { "Normal", "Manual", "Emergency" });
            KeyWord.SelectedIndex = nSelected > 0 && nSelected < KeyWord.Items.Count ? nSelected : 0;
        }

        private void ShowDates()
        {
            StartCalendar.Text = m_dtStart.ToString("yyyy-MM-dd");
            EndCalendar.Text = m_dtEnd.ToString("yyyy-MM-dd");
        }

        private static DateTimePicker NewTimePicker()
        {
            return new DateTimePicker { Format = DateTimePickerFormat.Time, ShowUpDown = true };
        }

        private static ComboBox NewCombo(params object[] items)
        {
            ComboBox cb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            cb.Items.AddRange(items);
            cb.SelectedIndex = 0;
            return cb;
        }
    }
}
