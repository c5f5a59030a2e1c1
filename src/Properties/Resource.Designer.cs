// Accessor for Properties/Resource.resx. The original art is not available: every entry is one blank placeholder.
// Written from how src reads Properties.Resource.
using System.Drawing;
using System.Resources;

namespace DllEventViewMan.Properties
{
    internal class Resource
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("DllEventViewMan.Properties.Resource", typeof(Resource).Assembly);
                return resourceMan;
            }
        }

        internal static Image Live_event_repeat => (Image)ResourceManager.GetObject("Live_event_repeat");
        internal static Image Thumbnail => (Image)ResourceManager.GetObject("Thumbnail");
        internal static Image bottomframe_timesearch_playbutton_play1_seq => (Image)ResourceManager.GetObject("bottomframe_timesearch_playbutton_play1_seq");
        internal static Image bottomframe_timesearch_playbutton_stop_seq => (Image)ResourceManager.GetObject("bottomframe_timesearch_playbutton_stop_seq");
        internal static Icon dalbeRex => (Icon)ResourceManager.GetObject("dalbeRex");
        internal static Image line => (Image)ResourceManager.GetObject("line");
        internal static Image popup_close_btn => (Image)ResourceManager.GetObject("popup_close_btn");
        internal static Image popup_folder_load => (Image)ResourceManager.GetObject("popup_folder_load");
        internal static Image popup_header_bg => (Image)ResourceManager.GetObject("popup_header_bg");
        internal static Image top_header_bg => (Image)ResourceManager.GetObject("top_header_bg");
        internal static Image top_header_bg_active => (Image)ResourceManager.GetObject("top_header_bg_active");
        internal static Image top_header_bg_disactive => (Image)ResourceManager.GetObject("top_header_bg_disactive");
        internal static Image top_window_bg => (Image)ResourceManager.GetObject("top_window_bg");
        internal static Image top_window_bg_active => (Image)ResourceManager.GetObject("top_window_bg_active");
        internal static Image top_window_bg_disactive => (Image)ResourceManager.GetObject("top_window_bg_disactive");
        internal static Image window_close => (Image)ResourceManager.GetObject("window_close");
        internal static Image window_close_dis => (Image)ResourceManager.GetObject("window_close_dis");
        internal static Image window_max => (Image)ResourceManager.GetObject("window_max");
        internal static Image window_max_dis => (Image)ResourceManager.GetObject("window_max_dis");
        internal static Image window_mini => (Image)ResourceManager.GetObject("window_mini");
        internal static Image window_mini_dis => (Image)ResourceManager.GetObject("window_mini_dis");
    }
}
