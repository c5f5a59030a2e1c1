// Stand-in for the maker's CommonCustomControlLib library (not available): the check-box tree and the event type tree builder, written from how src uses them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonLib;
using CommonLib.Control;
using CommonCustomControlLib.CustomControls.Event;

namespace CommonCustomControlLib
{
    // A tree whose nodes carry a NodeInfo in their Tag; checking a node checks its children, and a parent is checked
    // exactly when all its children are. Only the node the user changed raises AfterCheck.
    public class CustomTreeView : TreeView
    {
        // Node kinds; the tree's own kinds and the site's NODE_TYPE values compare as one.
        public struct NODETYPE : IEquatable<NODETYPE>
        {
            readonly uint m_nValue;
            NODETYPE(uint n) { m_nValue = n; }
            public static readonly NODETYPE ROOT = new NODETYPE(100), TYPECAMERA = new NODETYPE(101);
            public static implicit operator NODETYPE(NODE_TYPE t) { return new NODETYPE((uint)t); }
            public static bool operator ==(NODETYPE a, NODETYPE b) { return a.m_nValue == b.m_nValue; }
            public static bool operator !=(NODETYPE a, NODETYPE b) { return a.m_nValue != b.m_nValue; }
            public bool Equals(NODETYPE other) { return m_nValue == other.m_nValue; }
            public override bool Equals(object obj) { return obj is NODETYPE && Equals((NODETYPE)obj); }
            public override int GetHashCode() { return (int)m_nValue; }
        }
        public enum NODESTATUS { NONE }

        public class NodeInfo
        {
            public string UID = "", tag = "";
            public LOG_TYPE nType;
            public NODETYPE NodeType;
            public NODESTATUS NodeStatus;
            public bool NodeOvered;
        }

        bool m_bChecking;

        public CustomTreeView()
        {
            CheckBoxes = true;
            BackColor = Color.FromArgb(48, 48, 48);
            ForeColor = Color.White;
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            if (m_bChecking) return;
            m_bChecking = true;
            SetChecked(e.Node.Nodes, e.Node.Checked);
            for (TreeNode p = e.Node.Parent; p != null; p = p.Parent) p.Checked = p.Nodes.Cast<TreeNode>().All(n => n.Checked);
            m_bChecking = false;
            base.OnAfterCheck(e);
        }

        static void SetChecked(TreeNodeCollection nodes, bool bChecked)
        {
            foreach (TreeNode n in nodes) { n.Checked = bChecked; SetChecked(n.Nodes, bChecked); }
        }
    }

    // A panel holding a CustomTreeView (treeView) that fills it.
    public class CustomScrollTree : Panel
    {
        public CustomTreeView treeView = new CustomTreeView { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None };
        public CustomTreeView.NODETYPE CheckedBoxNode, RadioBtnNode;
        public int SetStyle;
        public bool UseUnCheck = true;

        public CustomScrollTree() { Controls.Add(treeView); }

        public bool bUseHscroll { get { return treeView.Scrollable; } set { treeView.Scrollable = value; } }
        public void ChangeTreeSize() { treeView.Size = ClientSize; }
    }
}

namespace CommonCustomControlLib.Class
{
    public static class EventType
    {
        // Fills the tree from the event table: per unit type, its first event type is the group node and the others its children.
        // A node's key is its log type number; its NodeInfo carries the log type and the group name.
        public static void InsertCustomTreeNode(ref CustomScrollTree tree)
        {
            TreeNodeCollection roots = tree.treeView.Nodes;
            roots.Clear();
            Dictionary<int, TreeNode> groups = new Dictionary<int, TreeNode>();
            foreach (EventInfo info in DataCenter.GetInstance().EvtTable.GetList())
            {
                if (!info.m_bDisplay) continue;
                string key = info.m_nLogType.ToString();
                TreeNode node = new TreeNode(info.m_strName) { Name = key, Checked = true };
                node.Tag = new CustomTreeView.NodeInfo { UID = key, nType = info.m_nLogType, tag = EventViewerEventMap.GroupName(info.m_nLogType) };
                TreeNode group;
                if (groups.TryGetValue(info.m_nUnitType, out group)) group.Nodes.Add(node);
                else { groups[info.m_nUnitType] = node; roots.Add(node); }
            }
        }
    }
}
