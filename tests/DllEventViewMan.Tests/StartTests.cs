using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CommonCustomControlLib;
using Xunit;

namespace DllEventViewMan.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartsSignedInWithTheSiteInTheSideTrees()
        {
            using (Rig rig = new Rig())
            {
                Assert.Equal(1152, rig.Form.ClientSize.Width);
                CommonModuleLib.MenuComponent menu = rig.Get<CommonModuleLib.MenuComponent>("m_LiveSideMenu");
                Assert.True(menu.CustomDeviceTreeview.treeView.Nodes.Count > 0);

                // the live tab passes itself to its click handlers whether its frame or its text is clicked,
                // and shows its text also when that becomes empty
                CustomTextButtonEx live = rig.Get<CustomTextButtonEx>("LiveTab");
                Label text = live.Controls.OfType<Label>().Single();
                List<object> senders = new List<object>();
                live.BtnClick += (s, e) => senders.Add(s);
                live.PerformClick();
                Rig.Raise(text, "OnClick", EventArgs.Empty);
                Assert.Equal(new object[] { live, live }, senders);
                Assert.Equal(live.Text, text.Text);
                live.Text = "";
                live.Refresh();
                Assert.Equal("", text.Text);
            }
        }
    }
}
