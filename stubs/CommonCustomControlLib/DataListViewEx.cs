// Stand-in for the maker's CommonCustomControlLib library (not available): the event list grid, written from how src uses it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CommonLib;
using CommonLib.Control;
using CommonCustomControlLib.CustomControls.Event;

namespace CommonCustomControlLib
{
    // A grid of event rows; each row's Tag is the EventLogTagObj it shows.
    public class DataListViewEx : DataGridView
    {
        public interface DataListViewExInterface { }
        public enum DATALISTVIEW_STYLE { SINGLE_COLORLINE }

        public DATALISTVIEW_STYLE DataListViewStyle;
        public DATE_FORMAT_TYPE DateFormatType;
        public TIME_FORMAT_TYPE TimeFormatType;
        public bool AbleSelectEmptyCell, IsAbleSelect = true, UseColumnSelectForm, ScrollLock;
        public List<int> m_lstChoiceSelect = new List<int>();
        bool m_bFederation;
        bool m_bChoiceSelect;

        public event EventHandler ListItemDoubleClick;
        public event EventHandler ListItemCallInstantViewer;

        public DataListViewEx()
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            ReadOnly = true;
            RowHeadersVisible = false;
            MultiSelect = true;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            CellFormatting += FormatCell;
            CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) ListItemDoubleClick?.Invoke(this, EventArgs.Empty); };
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter && SelectedTag != null) { e.Handled = true; ListItemCallInstantViewer?.Invoke(this, EventArgs.Empty); } };
            SelectionChanged += (s, e) =>
            {
                if (!IsAbleSelect) { ClearSelection(); return; }
                if (!m_bChoiceSelect) return;
                m_lstChoiceSelect.Clear();
                foreach (DataGridViewRow row in SelectedRows) m_lstChoiceSelect.Add(row.Index);
                m_lstChoiceSelect.Sort();
            };
        }

        public bool IsAbleChoiceSelect { get { return m_bChoiceSelect; } set { m_bChoiceSelect = value; } }

        // a right-click on a selected row keeps the selection for the row menu to act on; on another row it selects that row
        protected override void OnMouseDown(MouseEventArgs e)
        {
            int nRow = HitTest(e.X, e.Y).RowIndex;
            if (e.Button != MouseButtons.Right || nRow < 0 || !Rows[nRow].Selected) base.OnMouseDown(e);
        }

        // a grid being disposed raises no selection change, as on Windows (Mono's grid clears its selection first)
        bool m_bDisposing;
        protected override void Dispose(bool disposing) { m_bDisposing = true; base.Dispose(disposing); }
        protected override void OnSelectionChanged(EventArgs e) { if (!m_bDisposing) base.OnSelectionChanged(e); }
        public float FontSize { get { return Font.Size; } set { Font = new Font(Font.FontFamily, value); } }
        public int ItemHeight { get { return RowTemplate.Height; } set { RowTemplate.Height = value; } }
        public object SelectedTag { get { return SelectedRows.Count > 0 ? SelectedRows[0].Tag : null; } }

        public void InsertTextBoxColumn(string strHeader, int nWidth, bool bVisible) { AddColumn(new DataGridViewTextBoxColumn(), strHeader, nWidth, bVisible); }
        public void InsertImageBoxColumn(string strHeader, int nWidth, bool bVisible) { AddColumn(new DataGridViewTextBoxColumn(), strHeader, nWidth, bVisible); }
        public void EndInsertColumn() { ApplyFederation(); }

        void AddColumn(DataGridViewColumn col, string strHeader, int nWidth, bool bVisible)
        {
            col.Name = "COLUMN_" + Columns.Count;
            col.HeaderText = strHeader;
            col.Width = nWidth;
            col.Visible = bVisible;
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            Columns.Add(col);
        }

        // Sets the headers in order, creating the columns a list does not have yet.
        public void Update_Language(List<string> lstColumns)
        {
            for (int i = 0; i < lstColumns.Count; i++)
            {
                if (i >= Columns.Count) InsertTextBoxColumn(lstColumns[i], 100, true);
                Columns[i].HeaderText = lstColumns[i];
            }
            ApplyFederation();
        }

        // The system column (1) is shown only for a federation.
        public void SetFederationConfiguration(bool bFederation) { m_bFederation = bFederation; ApplyFederation(); }
        void ApplyFederation() { if (Columns.Count > 1) Columns[1].Visible = m_bFederation; }

        public int GetColumnCount() { return Columns.Count; }
        public string GetColumnHeaderTag(int nCol) { return Columns[nCol].Name; }
        public int GetColumnWidth(int nCol) { return Columns[nCol].Width; }
        public DataGridViewRow GetRowByIndex(int nRow) { return Rows[nRow]; }
        // the row shown with this number in its first cell (the sequence keeps rows by their numbers)
        public object GetTagByStringIndex(int nRow) { return RowOfNumber(nRow)?.Tag; }
        DataGridViewRow RowOfNumber(int n) { foreach (DataGridViewRow r in Rows) if (Convert.ToString(r.Cells[0].Value) == n.ToString()) return r; return null; }
        public void SelectAllRows() { if (MultiSelect) SelectAll(); }
        public void Clear() { Rows.Clear(); m_lstChoiceSelect.Clear(); }

        public void Insert(object[] cells, EventLogTagObj tag, bool bLast, Color textColor) { AddRow(Rows.Count, cells, tag, textColor); }

        internal void AddRow(int nIndex, object[] cells, EventLogTagObj tag, Color textColor)
        {
            while (Columns.Count < cells.Length) InsertTextBoxColumn("", 100, true);
            Rows.Insert(nIndex, cells);
            DataGridViewRow row = Rows[nIndex];
            row.Tag = tag;
            row.DefaultCellStyle.ForeColor = textColor;
            if (ScrollLock || !IsHandleCreated || DisplayedRowCount(false) == 0) return;
            FirstDisplayedScrollingRowIndex = nIndex;
            // Mono's grid stays where its scroll bar was moved whatever FirstDisplayedScrollingRowIndex says: the wheel
            // brings a row added on top (the live list's newest) into view
            for (int nLast = -1; nIndex == 0 && VerticalScrollBar.Value > 0 && VerticalScrollBar.Value != nLast; )
            {
                nLast = VerticalScrollBar.Value;
                OnMouseWheel(new MouseEventArgs(MouseButtons.None, 0, 0, 0, SystemInformation.MouseWheelScrollDelta));
            }
        }

        // Times show in the list's date and time formats, log types as their event names.
        void FormatCell(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value is LOG_TYPE)
            {
                EventInfo info = DataCenter.GetInstance().EvtTable.Get((LOG_TYPE)e.Value);
                e.Value = info != null ? info.m_strName : e.Value.ToString();
                e.FormattingApplied = true;
            }
            if (!(e.Value is DateTime)) return;
            DateTime t = (DateTime)e.Value;
            e.FormattingApplied = true;
            if (t == DateTime.MinValue) { e.Value = ""; return; }
            e.Value = SystemControl.ConvertDateTimeFormat(t, DateFormatType, TimeFormatType);
        }

        public void SetRowColor(Color color, List<int> lstRow)
        {
            foreach (int n in lstRow) { DataGridViewRow r = RowOfNumber(n); if (r != null) r.DefaultCellStyle.BackColor = color; }
            Invalidate();
        }

        public void ResetRowColor()
        {
            foreach (DataGridViewRow row in Rows) row.DefaultCellStyle.BackColor = Color.Empty;
            Invalidate();
        }

        // Applies a confirmation to the row of the same log; the given tag gets the row's confirm count.
        public bool Update(DataListViewExInterface item)
        {
            EventLogTagObj src = item as EventLogTagObj;
            if (src == null) return false;
            foreach (DataGridViewRow row in Rows)
            {
                EventLogTagObj tag = row.Tag as EventLogTagObj;
                if (tag == null || tag.LogUid != src.LogUid) continue;
                tag.m_strStatus = src.m_strStatus;
                tag.m_strStatusText = src.m_strStatusText;
                tag.m_strUser = src.m_strUser;
                tag.DtConfirmTime = src.DtConfirmTime;
                tag.m_strConFirmDescription = src.m_strConFirmDescription;
                if (src.m_strKeyword != null) tag.m_strKeyword = src.m_strKeyword;
                src.nConfirmCount = ++tag.nConfirmCount;
                src.m_nType = tag.m_nType;
                if (tag.CurrentLog != null) { tag.CurrentLog.m_nStatus = CONFIRM_STATUS.CONFIRMED; tag.CurrentLog.m_tConfirmTime = src.DtConfirmTime; }
                int[] cols = { 2, 6, 9, 10, 11 };
                object[] values = { tag.m_strStatusText, tag.m_strUser, tag.DtConfirmTime, tag.m_strConFirmDescription, tag.m_strKeyword };
                for (int i = 0; i < cols.Length; i++) if (cols[i] < Columns.Count) row.Cells[cols[i]].Value = values[i];
                return true;
            }
            return false;
        }
    }
}
