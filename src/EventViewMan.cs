/*
 * Event-viewer form logic that embeds a WPF map viewer, points it at event sources, loads saved
 * favorite shapes from disk and lays out the list, player and detail controls. SetGoogleUI builds
 * the map host once, but only when the MAP license capability is active. It routes the viewer's
 * requests through GoogleRequest and subscribes googleMapViewerWPF1_eGMapLoadCompleted, which uses
 * bIsFirst to choose between an initial LoadMap and a favorites reload. The state shared across
 * methods is m_winGoogleControl, GoogleMapelementHostCtrl, bIsFirst and m_bListsEnlarged.
 * MoveToGoogleMapIcon and Load_Favorite_MultiSelect only act once SetGoogleUI has created the
 * viewer, and RelocateControls hides the map host that a later SetGoogleUI call shows again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.InteropServices;
using System.Collections;
using System.Threading;

using CommonCustomControlLib;
using CommonCustomControlLib.CustomControls.Event;
using CommonCustomControlLib.CustomControls.CustomTimeLine;

using CommonModuleLib;

using CommonLib;
using CommonLib.Channels;
using CommonLib.Control;
using CommonLib.IManager;

using CommonMenuControlLib;
using CommonMessageForms;

using DllEventViewMan.CustomCalendarControl;
using DllGoogleMapViewerMan;
using DllGoogleMapViewerMan.Controls;
using DllGoogleMapViewerMan.Common;
using DllGoogleMapViewerMan.EventArguments;
using ReportLib;

using XScreenCtrl;

namespace DllEventViewMan
{
	/// <summary>
	/// EventViewMan 에 대한 요약 설명입니다.
	/// </summary>
	public partial class EventViewMan : DockingCustomForm
	{
        private const int COUNT_LOG_BACKUP = 500;
        /// <summary>
        /// RelocateControls uses this value as a pixel offset: the page-total label is placed this
        /// many pixels below the bottom of the search list.
        /// </summary>
        public const int CATEGORYSEARCH_CNT = 18;
		/// <summary>
		/// Hosts the WPF map inside the WinForms panel. It stays null until SetGoogleUI runs with
		/// the MAP capability active, so every use checks for null first.
		/// </summary>
		private System.Windows.Forms.Integration.ElementHost GoogleMapelementHostCtrl;
		/// <summary>
		/// WPF map viewer created together with its host in SetGoogleUI. MoveToGoogleMapIcon skips
		/// all work while this is null, and Load_Favorite_MultiSelect relies on it being set.
		/// </summary>
		private DllGoogleMapViewerMan.GoogleMapViewerWPF m_winGoogleControl;
		private DllGoogleMapViewerMan.GoogleMapFileManagemenet m_FileManage;
		private List<string> m_strSearchGISList;
		/// <summary>
		/// True until the first map load-completed event arrives. That event loads the map, and
		/// every later one clears the selection and reloads favorites instead.
		/// </summary>
		private bool bIsFirst = true;
		/// <summary>
		/// Makes the list height increase in RelocateControls happen once per form. Calling it
		/// twice adds 105 pixels to each list, not 210.
		/// </summary>
		private bool m_bListsEnlarged = false;

		private System.Windows.Forms.ContextMenuStrip m_ContextMenu;
		/// <summary>
		/// EventViewMan 사이드 메뉴
		/// </summary>
		public CommonModuleLib.MenuComponent m_LiveSideMenu = null;
        private ReportForm m_ReportForm;
        private ReportLib.ScheduledReportMan m_ScheduledReportMan;

        private bool m_bisTimerOn = false;

        /// <summary>
        /// Layout 모드와 달리 모든 화면 화면을 띄우기 위해. 
        /// </summary>
        public List<XScreenCtrl.XScreen> m_lstscreen;
        public List<string> m_LinkedCamList;
        public List<Guid> m_ListAlaramCam;

        /// <summary>
        /// 이벤트 로그의 데이터를 입력하기 위한 매니저
        /// </summary>
        private InsertLog m_LogManager = null;

        /// <summary>
        /// 속성 관리자
        /// </summary>
        private ShowProperty m_PropertyManager = null;

        /// <summary>
        /// 장치명 표시 유형
        /// 0 : 장치명/카메라명
        /// 1 : 카메라명/장치명
        /// 2 : 장치명
        /// 3 : 카메라명
        /// </summary>
        public int m_nViewCameraNameOfDevice = 0;

        CustomTreeView.NODETYPE[] EvtImgStatusNodeType;

        private ReportLib.ScheduledReportMan m_ReportMan = null;
        private Language m_CommonLanguage = null;
        private SeqPlayBack m_seqPlayBack = null;
        public EventLIstLanguage LangStrings = null;

        private LANGUAGE_TYPE m_nCurLanguageType = LANGUAGE_TYPE.LANG_KOREAN;
        private DATE_FORMAT_TYPE m_nDateFormat = 0;
        private TIME_FORMAT_TYPE m_nTimeFormat = 0;

        public LOG_TYPE Search_Log_Type;

        private bool m_bIsLock = false;
        private CalendarForm CalForm;
        private CalendarForm EndCalForm;       // 검색 종료시각을 위한 달력폼

        private bool m_bSeclectedRealtimeTab = false;

        public Image[] ConFirmMsgImageset;

        private uint m_nPage = 0;
        private uint m_nTotalCount = 0;
        private short m_nLogQueryCount = 50;
        private int m_nLastGetLogCount = 0;     // 마지막에 가져간 갯수를 저장해 두는 장소 (ConFirmation message등을 등록을 했을 경우 Local List에서 삭제되지 않고 파라미터만 변경이 되면서, 카운트가 변경되면 않되므로 마지막에 가져간 갯수를 참조해야 함)

        private XmlDocument ReportXml;

        // 이벤트 검색 관련
        public SYSTEM_TIME m_InitialPlayTime;      // 초기 재생 시각 (재생 시작시에 입력해 두어, 뒤로감기와 앞으로감기를 시에 입력된 값을 기준으로 재생한다.)
        public SYSTEM_TIME m_PlayBackRecTime;      // 역재생시에 재생을 위한 녹화오브젝트.
        public SYSTEM_TIME m_PausedTime;           // 일시 중지 시각

        private CountEventValue m_CountEventreport = null;

        /// <summary>
        /// 이벤트 검색에서 카운팅 이벤트 검색 컨트롤
        /// </summary>
        private CountingEvent SearchEvtCount;
        private string m_strCurrentZoomRate = "";

        // Component가 초기화가 올바로 되었는지를 체크함.
        private bool m_bComponentInitialized = false;
        // 이벤트 검색이 완료되었는지를 나타냄. (이벤트 검색 확인시마다 검색 목록을 초기화하여 서버에서 재 호출한다.) 
        private bool m_bEvtSearched = false;
        // 상단의 Tile장치 핸들러를 활성화 시키기 위한..(0.8.1.2와는 다르게 설정으로만 사용한다.)
        private CommonLib.Control.TileStatus m_CurrentTileStatus = null;

        private bool m_bEntrance = true;

        private DisplayInfoForm m_PrintInformationForm;
        private DisplayInfoForm m_CaputureInformationForm;
        private TwoBtnForm m_OpenCaptureFolderForm;
        #region SEARCH
        public bool m_bCheckLoginState = false;

        private Guid m_nAlreadyGetPid;

        private OneBtnForm m_SearchFailPopup = null;

        public EventViewMan.PlayerInfo m_CurrentPlayerInfo = new PlayerInfo();
        #endregion

        private object m_SearchAuthLock = new object();
        private bool m_bRequierdRelease;
        private bool m_bConfirmPermission;
        private object m_ObjSrollEvtTree;
        private bool m_bLogSearchFirstClick;
        private List<string> m_listAddUID;
        public List<string> m_lstUnCheckedDeviceID;
        public int m_nSpeed;
        private UserGroup m_CurrentUserGroup;
        public bool m_bIsPaused;
        private bool m_bRightPageSearch;
        private FormWindowState mLastState;
        private ReportInfo m_ReportInfo;
        private List<EventLogTagObj> m_lstEventLogTag;
        private LogQuery m_LogQueryBefore;
        private Guid m_nReqId;
        private bool m_bNeedtoGetAuth;
        private DataCenter m_DataCenter;
        private bool m_bEventViewerAuth;
        private LogHistoryForm HistoryForm;
        private bool m_bIsInit;
        private LogQueryResultOverForm m_frmLogQueryResultOver;
        private bool m_bBackFard;
        private bool m_bInstantPlayerAuth;
        private LogQueryXmlItem m_XmlLogQueryItem;
        private XScreenCtrl.XScreen m_xScreen;
        private bool bConfrimMenuItem;
        private CustomTimeLineEx PlayerTimeLine;
        public CommonCustomControlLib.CustomComboBoxEx combo_Overlap;
        /// <summary>
        /// When false, MoveToGoogleMapIcon returns at once without touching the map.
        /// </summary>
        private bool m_bGoogleLicensed;
        private bool m_bPlaybackSelectedTab;
        private bool m_bWait;
        private object waitLocker = new object();
        private Queue<EventLogTagObj> m_PlaybackQueryQueue;
        private MultiPasswordForm multipwForm;
        private System.Windows.Forms.ContextMenuStrip m_ContextMenuEventPreset;
        private CommonCustomControlLib.CustomScrollTree m_EventPresetTree;
        private EventSearchPresetSaveForm m_frmSave;
        private FormEventPresetCondi m_formEventPreset;
        private int m_nEventPresetIndex;
        private bool m_bVisibleMsgBox;
        private bool m_bIsLoadPreset;
        private EventLogBackup m_frmEventLogBackup;
        private object currentCountLocker = new object();
        private LogQuery m_LogQueryTemp;
        private CommonCustomControlLib.DataListViewEx m_DisabledDataListView;
        private CsvWriter m_csvWriter;
        private int m_nCurrentCount;
        private object locker = new object();
        private bool m_bIsPlaySeqEnter;
        private Dictionary<int, string> m_lstKeywordList;
        private object _handleLock = new object();
        private ManualResetEvent m_MediaCloseHandle;
        private bool isMediaCloseByUser;
        private bool m_bGooglePermission;
        private bool m_bIsSearch;
        private bool m_bIsFirstReceivedResult;
        private EventShowInfo m_LiveEventShowInfo;
        private EventShowInfo m_SearchEventShowInfo;
        private CommonLib.Control.Log m_HistoryLog;
        private CommonLib.XMLManager m_DbMan;
        private ThumbnailViewForm m_ThumbnailPreviewForm;

        #region Controls
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PrintDialog m_SnapShotPrintDlg;
        private System.Drawing.Printing.PrintDocument m_SnapShotPrintDoc;
        private CommonUpperViewMenu EventMenu;
        private DoubleBufferPanel FormUpper;
        private CommonCustomControlLib.CustomScrollTree m_RealTimeEvtScrollTree;
        private System.Windows.Forms.SaveFileDialog m_LogSaveFileDialog;
        private CommonCustomControlLib.DataListViewEx m_LiveEventListView;
        private CommonCustomControlLib.DataListViewEx m_EventSearchListView;
        private CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker m_GotoTimePicker;
        private DoubleBufferPanel m_EvtInfoBoxPanel;
        public DoubleBufferPanel m_LivePanel;
        private DoubleBufferPanel m_LiveSideMenuPanel;
        private DoubleBufferPanel m_EvtSearchSideMenuPanel;
        private DoubleBufferLabel m_lbListPage;
        private CommonCustomControlLib.CustomCheckBoxEx m_ckAutoMonthlyReport;
        private DoubleBufferLabel m_lbConfimMessage;
        private DoubleBufferLabel m_lbConfirm;
        private CommonCustomControlLib.CustomButtonEx m_btRightList;
        private CommonCustomControlLib.CustomButtonEx m_btLeftList;
        private DoubleBufferLabel m_lbStatus;
        private DoubleBufferLabel m_lbStatusText;
        private DoubleBufferLabel m_lbTime;
        private DoubleBufferLabel m_lbTimeText;
        private DoubleBufferLabel m_lbEvtType;
        private DoubleBufferLabel m_lbEvtTypeText;
        private DoubleBufferLabel m_lbUserName;
        private DoubleBufferLabel m_lbUserNameText;
        private DoubleBufferLabel m_lbDeviceInfo;
        private DoubleBufferLabel m_lbDeviceInfoText;
        private CustomTextButtonEx LogSearchTab;
        private CustomTextButtonEx LiveTab;
        private System.Windows.Forms.Label m_lbGoto;
        private CommonCustomControlLib.CustomComboBoxEx m_cbConfirmMsgKind;
        private CommonCustomControlLib.CustomTextButtonEx m_btConfirm;
        private CommonCustomControlLib.CustomButtonEx m_btnEventSearch;
        private CustomTextButtonEx m_btnGetFilter;
        private CustomTextButtonEx m_btnSetFilter;
        private CommonCustomControlLib.CustomTextButtonEx m_btnHistory;
        private CommonCustomControlLib.CustomTextButtonEx m_btnManualReport;
        private CommonCustomControlLib.CustomButtonEx m_btnGoto;
        private CommonCustomControlLib.CustomButtonEx m_btnZoomIn;
        private CommonCustomControlLib.CustomButtonEx m_btnZoomOut;
        private CommonCustomControlLib.CustomButtonEx m_btnZoomBackToBasic;
        private CommonCustomControlLib.CustomButtonEx m_btnScrollLock;
        private CommonCustomControlLib.CustomButtonEx m_btnThumbnailList;
        private CommonCustomControlLib.CustomButtonEx m_btnSearchDataDelete;
        private CommonCustomControlLib.CustomComboBoxEx m_cbLinkedCamera;
        private System.Windows.Forms.Label m_lbLinkedCam;
        private System.Windows.Forms.TextBox m_txtConfirmMsg;
        private System.Windows.Forms.Label m_lblWidthTest;
        private DoubleBufferLabel m_lbListPageTotalNumber;
        private DoubleBufferLabel m_lbListPageTotal;
        private CommonCustomControlLib.CustomButtonEx m_btnSeqPlayCtrl;
        private CommonCustomControlLib.CustomButtonEx m_btnEventLogBackup;
        private CommonCustomControlLib.CustomTextButtonEx m_btnGISLeft;
        private CommonCustomControlLib.CustomTextButtonEx m_btnGISRight;
        private CommonCustomControlLib.CustomButtonEx m_btnReportFromServer;
        private CommonCustomControlLib.CustomThumbnailList m_ThumbnailList;
        private System.Windows.Forms.SplitContainer m_LiveSplitContainer;
        private CommonCustomControlLib.CustomButtonEx m_btnRepeatPlay;
        private System.Windows.Forms.PictureBox m_picSeparteIndicator;
        private System.Windows.Forms.Label m_lblEventLocation;
        private System.Windows.Forms.Label m_lblGoogleSearch;
        private CommonCustomControlLib.CustomButtonEx m_btnGoogleReFresh;
        #endregion

        #region 이벤트 검색 관련

        #region 로그정보를 Form에 표시한다.
        /// <summary>
        /// 이벤트검색 Request Guid
        /// </summary>
        public List<int> m_lstTrackID = new List<int>();

        /// <summary>
        /// 이벤트검색 SearchTime List
        /// </summary>
        public List<SearchTime> m_lstSearchTime = new List<SearchTime>();

        /// <summary>
        /// 현재 Time Line에 로딩 중인 검색 시작시간
        /// </summary>
        private SYSTEM_TIME m_CurStartTime;

        /// <summary>
        /// 현재 Time Line에 로딩 중인 검색 끝 시간
        /// </summary>
        private SYSTEM_TIME m_CurEndTime;
        #endregion

        /// <summary>
        /// Event Preview에서 현재 재생중인 Track Id
        /// </summary>
        private int m_nCurTrackId;

        #region 반복 재생 flg
        /// <summary>
        /// 반복 재생 시에 한번만 호출 
        /// </summary>
        private bool m_bRepeatPlayBack = false;

        private SYSTEM_TIME m_EndRepeatTime;

        private SYSTEM_TIME m_StartRepeatTime;

        #endregion



        /// <summary>
        /// Overlap 콤보박스의 변경 처리가 들어왔을때 플래그 체크...
        /// 
        /// 즉, 자동 선택에 의해 변경지에 OverlapRequest() 에서 루틴이 타지 않도록 함.
        /// </summary>
        private bool bChangedOverlapID = false;

        /// <summary>
        /// 콤보박스의 선택에 의해 처리가 넘겨 왔을때 처리.
        /// </summary>
        private bool bSelectedOvelapCombo = false;

        #endregion





        /// <summary>
        /// Shows the map area for event viewing. It does nothing at all unless the MAP capability
        /// is activated, and in that case the GIS buttons keep their visibility too. The first
        /// licensed call creates and wires the viewer, and later calls only make the existing host
        /// visible again after RelocateControls has hidden it.
        /// </summary>
        private void SetGoogleUI()
        {
            if (!LicenseHandler.CheckActivation(CommonLib.LICENSE_CAP.MAP))
                return;
			
			// Both GIS buttons are hidden on every licensed call, whether or not the viewer
			// already exists.
			m_btnGISRight.Visible = false;
			m_btnGISLeft.Visible = false;

			// The viewer, its host and the load-completed subscription are created only on this
			// branch, so repeated calls never add a second host or a second handler from this
			// form.
			if (null == m_winGoogleControl)
			{
				// The viewer type is given to the constructor and assigned again through
				// nViewerType below, and both use EVENT.
				m_winGoogleControl = new DllGoogleMapViewerMan.GoogleMapViewerWPF(DllGoogleMapViewerMan.Common.GMapViewerType.EVENT);
				GoogleMapelementHostCtrl = new System.Windows.Forms.Integration.ElementHost();
                GoogleMapelementHostCtrl.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top  | AnchorStyles.Bottom;
                GoogleMapelementHostCtrl.Name = "GoogleMapelementHostCtrl";
				GoogleMapelementHostCtrl.Child = m_winGoogleControl;
				// The host goes into the event info panel, so the map shares that panel's area
				// with the event details.
				m_EvtInfoBoxPanel.Controls.Add(GoogleMapelementHostCtrl);

		        m_winGoogleControl.GMapApplicationType = DllGoogleMapViewerMan.Common.GMapApplicationType.CONSOLE;
		        m_winGoogleControl.nViewerType = DllGoogleMapViewerMan.Common.GMapViewerType.EVENT;
				m_winGoogleControl.LoadGMapContainer();
				// Map-side requests are passed on to GoogleRequest, which hands them to this
				// form's Request.
				m_winGoogleControl.SetRequestForXScreen(new DllGoogleMapViewerMan.GoogleMapViewerWPF.Dele_Request(GoogleRequest));
				// The handler is attached to the shared GMapMessenger instance, not to this
				// viewer, and it decides what to load each time a map load finishes.
				GMapMessenger.Instance.eGMapLoadCompleted += new EventHandler<GMapLoadCompletedEventArgs>(googleMapViewerWPF1_eGMapLoadCompleted);
			}
			else if ( GoogleMapelementHostCtrl != null )
			{
				GoogleMapelementHostCtrl.Visible = true;
			}
        }

		/// <summary>
		/// Enables or disables the hosted map. It is a no-op until SetGoogleUI has created the
		/// host.
		/// </summary>
		private void EnabledGoogleUI(bool bEnabled)
		{
			if ( GoogleMapelementHostCtrl != null )
			{
				GoogleMapelementHostCtrl.Enabled = bEnabled;
			}
		}
     
		/// <summary>
		/// Adapts the viewer's delegate, which passes its argument by value, to Request's ref
		/// parameter. If Request replaces ReqObj, only this local variable changes and the map
		/// control never sees the new object.
		/// </summary>
		private void GoogleRequest(RequestObj ReqObj)
		{
			Request(ref ReqObj);
		}

		/// <summary>
		/// Handles completion of a map load. The first event clears bIsFirst before calling
		/// LoadMap(Guid.Empty), so a reentrant event takes the else branch. Each later event drops
		/// the current selection and reloads favorites from disk.
		/// </summary>
		private void googleMapViewerWPF1_eGMapLoadCompleted(object sender, GMapLoadCompletedEventArgs e)
		{
            // Console trace of every load-completed event received by this form.
            Console.WriteLine("googleMapViewerWPF1_eGMapLoadCompleted EventViewer");
			if (bIsFirst)
			{
				bIsFirst = false;
				LoadMap(Guid.Empty);
			}
			else
			{
				// Selection is cleared before the reload so that no previously selected items stay
				// selected over the freshly loaded favorites.
				m_winGoogleControl.UnselectAll();
				Load_Favorite_MultiSelect();
			}
		}

        /// <summary>
        /// Signature matches MoveToGoogleMapIcon so a call from another thread can be re-dispatched
        /// to the UI thread.
        /// </summary>
        private delegate void Dele_FindMapIcon(Guid nSourceUID, Guid nUID);
        /// <summary>
        /// Centers the map on the icon for an event. If the source channel is a Sensor that is
        /// visible on the map, the map moves to the sensor. Otherwise, if camera nUID is visible,
        /// it moves to the camera. If neither is visible, nothing moves. For any source that is not
        /// a Sensor, including an unknown UID whose GetChannel result is null, it moves to nUID
        /// without any visibility check.
        /// </summary>
        private void MoveToGoogleMapIcon(Guid nSourceUID, Guid nUID)
		{
			if ( !m_bGoogleLicensed )
				return;

            // Invoke is synchronous, so a background caller waits until the UI thread has finished
            // the move.
            if (this.InvokeRequired)
            {
                Dele_FindMapIcon fd = new Dele_FindMapIcon(MoveToGoogleMapIcon);
                this.Invoke(fd, nSourceUID, nUID);
            }
            else
            {
                if (m_winGoogleControl != null)
                {
                    bool bIsSourceSensor = false;
                    BaseUnit bu = m_DataCenter.GetChannel(nSourceUID);
                    // An exact type comparison: a channel whose type only derives from Sensor
                    // counts as a non-sensor and takes the direct MoveTo(nUID) path.
                    if (bu != null && bu.GetType() == typeof(Sensor))
                    {
                        bIsSourceSensor = true;
                    }
                    if (bIsSourceSensor)
                    {
                        List<SensorControl> lstSensor = m_winGoogleControl.GetGMapVisibleSensorControlList();

                        bool bIsExistSensor = lstSensor.Exists((sensor) =>
                                {
                                    // Empty IDs are skipped. Any other ID must be valid Guid text,
                                    // because Guid.Parse throws on anything else and the exception
                                    // propagates out of this method.
                                    if (sensor.ID != "" && Guid.Parse(sensor.ID) == nSourceUID)
                                        return true;

                                    return false;
                                });

                        // Example: sensor S with linked camera C. If S is visible the map moves to
                        // S. If S is hidden and C is visible it moves to C. If both are hidden it
                        // does not move.
                        if (bIsExistSensor)
                        {
                            m_winGoogleControl.MoveTo(nSourceUID.ToString());
                        }
                        else
                        {
                            List<CameraIconControl> lstCamera = m_winGoogleControl.GetGMapVisibleCameraIconControlList();

                            bool bIsExistCamera = lstCamera.Exists((cam) =>
                            {
                                if (cam.ID != "" && Guid.Parse(cam.ID) == nUID)
                                    return true;

                                return false;
                            });
                            if (bIsExistCamera)
                            {
                                m_winGoogleControl.MoveTo(nUID.ToString());
                            }
                        }
                    }
                    else
                    {
                        m_winGoogleControl.MoveTo(nUID.ToString());
                    }
                }
            }
		}

		/// <summary>
		/// Reloads saved favorites into the viewer from folders under the DB path at
		/// Console\GoogleMap. Points come from FavoritePoint, routes from FavoriteRoute and areas
		/// from FavoriteRegion, and each file's whole text is passed to LoadFavoritePoint,
		/// LoadRoute or LoadArea. Any exception is swallowed, so a failure on one file silently
		/// ends loading of every file after it, including the remaining folders.
		/// </summary>
		private void Load_Favorite_MultiSelect()
		{
                try
                {
                    string strDBPath = CommonLib.CommUtil.GetDBPath();

                    string xmlLayoutsPath = strDBPath + "\\Console\\GoogleMap";
                    string favoritePoints = xmlLayoutsPath + "\\FavoritePoint";
                    string favoriteObjects = xmlLayoutsPath + "\\FavoriteObjects";
                    string favoriteRoutes = xmlLayoutsPath + "\\FavoriteRoute";
                    string favoriteAreas = xmlLayoutsPath + "\\FavoriteRegion";

                    DirectoryInfo dir = new DirectoryInfo(favoritePoints);
                    FileInfo[] files = null;
                    // A missing folder is skipped without error. Files are processed in GetFiles
                    // order, which is not guaranteed to be sorted.
                    if (dir.Exists)
                    {
                        files = dir.GetFiles();
                        for (int i = 0; i < files.Length; i++)
                        {
                            // The extension check is case-exact for two spellings only: ".xml" and
                            // ".XML" are accepted, while ".Xml" is skipped.
                            if (files[i].Extension == ".xml" || files[i].Extension == ".XML")
                            {
                                m_winGoogleControl.LoadFavoritePoint(GetInnerXML(files[i].FullName));
                            }
                        }
                    }

                    dir = new DirectoryInfo(favoriteRoutes);
                    if (dir.Exists)
                    {
                        files = dir.GetFiles();
                        for (int i = 0; i < files.Length; i++)
                        {
                            if (files[i].Extension == ".xml" || files[i].Extension == ".XML")
                            {
                                string path = files[i].FullName;
                                m_winGoogleControl.LoadRoute(GetInnerXML(path));
                            }
                        }
                    }

                    // Areas are read from the FavoriteRegion folder, even though the local
                    // variable is named favoriteAreas.
                    dir = new DirectoryInfo(favoriteAreas);
                    if (dir.Exists)
                    {
                        files = dir.GetFiles();
                        for (int i = 0; i < files.Length; i++)
                        {
                            if (files[i].Extension == ".xml" || files[i].Extension == ".XML")
                            {
                                m_winGoogleControl.LoadArea(GetInnerXML(files[i].FullName));
                            }
                        }
                    }

                }
                catch (Exception)
                {
                }
            }
			
		/// <summary>
		/// Returns the entire text of the file at location, or an empty string if no file exists
		/// there. An empty string is still passed on to the viewer's loader. Errors from opening or
		/// reading propagate to the caller, and the finally block still releases the reader and the
		/// stream.
		/// </summary>
		private string GetInnerXML(string location)
		{
			string strOutString = "";
			FileStream fs = null;
			StreamReader sr = null;

			try
			{
				if (File.Exists(location))
				{
					fs = File.OpenRead(location);
					sr = new StreamReader(fs);

					strOutString = sr.ReadToEnd();
				}

				// The return value is computed first and the finally block runs afterwards, so the
				// text is fully read before the reader and stream are closed.
				return strOutString;
			}
			finally
			{
				// The reader is closed before its underlying stream, and each reference is checked
				// separately because OpenRead or the StreamReader constructor may have failed
				// before both were set.
				if (sr != null)
				{
					sr.Close();
					sr.Dispose();
					sr = null;
				}

				if (fs != null)
				{
					fs.Close();
					fs.Dispose();
					fs = null;
				}
			}
		}

        /// <summary>
        /// Rearranges the form for its enlarged-list layout. It grows the lists once, hides the map
        /// host, pins the screen near the top, and stacks paging, timeline, player and detail
        /// controls relative to each other. Positions chain from earlier assignments, so moving a
        /// control here shifts everything placed from it afterwards.
        /// </summary>
        private void RelocateControls()
        {
            // Horizontal gap in pixels between most detail labels and their value labels.
            int nGap = 7;

            // Guarded by m_bListsEnlarged so that repeated layout passes do not keep growing the
            // lists and the split container.
            if (!m_bListsEnlarged)
            {
                m_EventSearchListView.Height += 105;
                m_LiveEventListView.Height += 105;
                m_LiveSplitContainer.Height += 90;
                m_bListsEnlarged = true;
            }

            // The map is hidden in this layout. A later SetGoogleUI call makes it visible again.
            if (GoogleMapelementHostCtrl != null)
            {
                GoogleMapelementHostCtrl.Visible = false;
            }

            m_xScreen.Location = new Point(m_xScreen.Location.X, 10);
            // Sending the screen to the back lets controls placed over it later stay on top.
            m_xScreen.SendToBack();

            // 검색 목록 페이지 표시
            int nListBottom = m_EventSearchListView.Location.Y + m_EventSearchListView.Height;
            // Example: if the list has Y = 100 and Height = 400, then nListBottom = 500 and the
            // total label goes to Y = 518.
            m_lbListPageTotal.Location = new Point(m_lbListPageTotal.Location.X, nListBottom + CATEGORYSEARCH_CNT);
            m_lbListPageTotalNumber.Location = new Point(m_lbListPageTotal.Location.X + m_lbListPageTotal.Width, m_lbListPageTotal.Location.Y);

            // Continuing the example with a button height of 20: nPageButtonY = 500 + 20 + 39 =
            // 559. Both page buttons and the page label share this Y.
            int nPageButtonY = nListBottom + m_btRightList.Height + 39;
            m_btRightList.Location = new Point(m_lbListPageTotalNumber.Location.X + m_lbListPageTotalNumber.Width + 21, nPageButtonY);
            m_btLeftList.Location = new Point(m_btLeftList.Location.X, nPageButtonY);
            m_lbListPage.Location = new Point(m_lbListPage.Location.X, nPageButtonY);

            // 이벤트 정보 패널
            m_EvtInfoBoxPanel.Location = new Point(m_LiveSplitContainer.Location.X, m_LiveSplitContainer.Location.Y + m_LiveSplitContainer.Height + 6);
            m_EvtInfoBoxPanel.Height = 439;

            // This label is positioned from the combo box's current location, before the next line
            // moves the combo, and it is then hidden.
            m_lbLinkedCam.Location = new Point(m_cbLinkedCamera.Location.X - m_lbLinkedCam.Width, 4);
            m_lbLinkedCam.Visible = false;
            // The linked-camera combo sits 5 pixels right of the screen and 1 pixel lower. Its X
            // becomes the left edge for all the detail labels below.
            m_cbLinkedCamera.Location = new Point(m_xScreen.Location.X + m_xScreen.Width + 5, m_xScreen.Location.Y + 1);

            m_btnGISLeft.Visible = false;
            m_btnGISRight.Visible = false;

            // 타임라인과 재생 컨트롤
            PlayerTimeLine.Location = new Point(m_xScreen.Location.X, m_xScreen.Location.Y + m_xScreen.Height + 1);

            int nTimeLineBottom = PlayerTimeLine.Location.Y + PlayerTimeLine.Height + 6;
            m_btnZoomBackToBasic.Location = new Point(m_btnZoomBackToBasic.Location.X, nTimeLineBottom);
            m_btnZoomIn.Location = new Point(m_btnZoomIn.Location.X, nTimeLineBottom);
            m_btnZoomOut.Location = new Point(m_btnZoomOut.Location.X, nTimeLineBottom);
            m_btnSeqPlayCtrl.Location = new Point(m_btnSeqPlayCtrl.Location.X, nTimeLineBottom);

            // The goto picker, its label and button, the separator and the repeat button all take
            // the sequence-play button's Y, so they share one row.
            m_GotoTimePicker.Location = new Point(m_GotoTimePicker.Location.X, m_btnSeqPlayCtrl.Location.Y);
            m_lbGoto.Location = new Point(m_lbGoto.Location.X, m_GotoTimePicker.Location.Y);
            m_btnGoto.Location = new Point(m_btnGoto.Location.X, m_GotoTimePicker.Location.Y);
            m_picSeparteIndicator.Location = new Point(m_picSeparteIndicator.Location.X, m_GotoTimePicker.Location.Y);
            m_btnRepeatPlay.Location = new Point(m_btnRepeatPlay.Location.X, m_GotoTimePicker.Location.Y);

            // 이벤트 상세 정보
            m_cbConfirmMsgKind.Width = 140;
            m_lbUserNameText.Width = 236;
            m_lbStatusText.Width = 263;
            m_lbEvtTypeText.Width = 236;
            m_lbDeviceInfoText.Width = 326;
            m_lbTimeText.Width = 231;

            int nInfoLeft = m_cbLinkedCamera.Location.X;

            // Detail rows stack downward from the combo with 6 pixels between rows. Each value
            // label is placed nGap to the right of its caption.
            m_lbDeviceInfo.Location = new Point(nInfoLeft, m_cbLinkedCamera.Location.Y + m_cbLinkedCamera.Height + 6);
            m_lbDeviceInfoText.Location = new Point(m_lbDeviceInfo.Location.X + m_lbDeviceInfo.Width + nGap, m_lbDeviceInfo.Location.Y);

            m_lbUserName.Location = new Point(nInfoLeft, m_lbDeviceInfo.Location.Y + m_lbDeviceInfo.Height + 6);
            m_lbUserNameText.Location = new Point(m_lbUserName.Location.X + m_lbUserName.Width + nGap, m_lbUserName.Location.Y);

            m_lbEvtType.Location = new Point(nInfoLeft, m_lbUserName.Location.Y + m_lbUserName.Height + 6);
            // The event-type value label is placed flush against its caption, with no nGap added.
            m_lbEvtTypeText.Location = new Point(m_lbEvtType.Location.X + m_lbEvtType.Width, m_lbEvtType.Location.Y);

            m_lbTime.Location = new Point(nInfoLeft, m_lbEvtType.Location.Y + m_lbEvtType.Height + 6);
            m_lbTimeText.Location = new Point(m_lbTime.Location.X + m_lbTime.Width + nGap, m_lbTime.Location.Y);

            m_lbStatus.Location = new Point(nInfoLeft, m_lbTime.Location.Y + m_lbTime.Height + 6);
            m_lbStatusText.Location = new Point(m_lbStatus.Location.X + m_lbStatus.Width + nGap, m_lbStatus.Location.Y);

            m_lbConfirm.Location = new Point(nInfoLeft, m_lbStatus.Location.Y + m_lbStatus.Height + 6);
            m_cbConfirmMsgKind.Location = new Point(m_lbConfirm.Location.X + m_lbConfirm.Width + nGap, m_lbConfirm.Location.Y);

            m_lbConfimMessage.Location = new Point(nInfoLeft, m_lbConfirm.Location.Y + m_lbConfirm.Height + 6);
            m_txtConfirmMsg.Location = new Point(nInfoLeft, m_lbConfimMessage.Location.Y + m_lbConfimMessage.Height + 3);
            // The message box fills the panel width minus the screen width and 10 pixels, with a
            // fixed height of 138.
            m_txtConfirmMsg.Size = new Size(m_EvtInfoBoxPanel.Width - m_xScreen.Width - 10, 138);

            // The confirm button is right-aligned under the message box with a 2-pixel gap, and
            // the history button sits 2 pixels to its left.
            m_btConfirm.Location = new Point(m_txtConfirmMsg.Location.X + m_txtConfirmMsg.Width - m_btConfirm.Width, m_txtConfirmMsg.Location.Y + m_txtConfirmMsg.Height + 2);
            m_btnHistory.Location = new Point(m_btConfirm.Location.X - m_btnHistory.Width - 2, m_btConfirm.Location.Y);

            // When maximized, three value labels are anchored Top|Left so they keep the fixed
            // widths set above instead of stretching with the form.
            if (WindowState == FormWindowState.Maximized)
            {
                m_lbStatusText.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                m_lbUserNameText.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                m_lbEvtTypeText.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            }
        }

    }
}
