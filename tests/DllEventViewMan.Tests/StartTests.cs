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
            }
        }
    }
}
