// Stand-in for the maker's map viewer library (not available; licence-gated, and LicenseHandler.CheckActivation is
// always false): plain types that hold what they are given and do nothing else, written from how src uses them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CommonLib;
using DllGoogleMapViewerMan.Common;
using DllGoogleMapViewerMan.Controls;
using DllGoogleMapViewerMan.EventArguments;

namespace DllGoogleMapViewerMan
{
    public class GoogleMapViewerWPF : Label
    {
        public delegate void Dele_Request(RequestObj ReqObj);

        public GMapApplicationType GMapApplicationType;
        public GMapViewerType nViewerType;

        public GoogleMapViewerWPF(GMapViewerType viewerType)
        {
            nViewerType = viewerType;
            TextAlign = ContentAlignment.MiddleCenter;
            Text = "Map viewer not available";
        }

        public void LoadGMapContainer() { }

        public void SetRequestForXScreen(Dele_Request request) { }

        public void UnselectAll() { }

        public List<SensorControl> GetGMapVisibleSensorControlList() { return new List<SensorControl>(); }

        public List<CameraIconControl> GetGMapVisibleCameraIconControlList() { return new List<CameraIconControl>(); }

        public void MoveTo(string id) { Text = "Map: " + id; }

        public void Load(string path) { }

        public void LoadFavoritePoint(string xml) { }

        public void LoadRoute(string xml) { }

        public void LoadArea(string xml) { }

        public void OnMoveEvent(Point location) { }

        public void NotifyResponse(RequestObj ResObj) { }

        public void OnEvent(EventObj EvtObj) { }

        public void Release() { }
    }

    public class GoogleMapFileManagemenet
    {
        public string m_strGoogleCapFileName = "GoogleMap.cap";
        public string m_strGMapControlXml = "GMapControl.xml";

        public void ClearDirectory() { }

        public RequestObj Get_ReqFileDownload(GMapApplicationType appType) { return new RequestObj(); }

        public void ExtractFiles(string archive, string folder) { }
    }
}

namespace DllGoogleMapViewerMan.Common
{
    public enum GMapViewerType { EVENT }

    public enum GMapApplicationType { CONSOLE, GOOGLE_MAP }

    public static class GMapConstSet
    {
        public static string LicenseKey;
        public static string GMapGoogleMapPath = Path.Combine(Path.GetTempPath(), "gmap") + Path.DirectorySeparatorChar;
        public static string GMapDataPath = Path.Combine(GMapGoogleMapPath, "data") + Path.DirectorySeparatorChar;
    }

    public static class GMapCommonUtil
    {
        public static UserGroup CurrentUserGroup;
    }

    public class GMapMessenger
    {
        public static readonly GMapMessenger Instance = new GMapMessenger();

        // the map never loads here (its licence is refused), so no handler is kept
        public event EventHandler<GMapLoadCompletedEventArgs> eGMapLoadCompleted { add { } remove { } }
    }
}

namespace DllGoogleMapViewerMan.Controls
{
    public class SensorControl
    {
        public string ID = "";
    }

    public class CameraIconControl
    {
        public string ID = "";
    }
}

namespace DllGoogleMapViewerMan.EventArguments
{
    public class GMapLoadCompletedEventArgs : EventArgs
    {
    }
}
