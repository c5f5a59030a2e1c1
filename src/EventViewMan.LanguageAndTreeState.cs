/*
 * Applies the current UI language to the event viewer's buttons, tabs, labels, list columns, menus
 * and cached message strings, and re-measures the translated text to resize and reposition
 * controls. It also keeps the device, sensor, alarm and EPOS tree check marks in step with per-tab
 * UID lists. SetComponentLanguage always does its work on the UI thread, and it fills the
 * LangStrings cache before the confirm combo box reads from it. The checked UIDs live in two
 * holders, m_LiveEventShowInfo and m_SearchEventShowInfo: the Get methods copy tree check marks
 * into them, and the Set methods push them back onto the tree, removing each matched UID from the
 * list as they go. SetAddedUID(EventObj) collects channel GUIDs from site-table add and remove
 * events into m_listAddUID, and the parameterless SetAddedUID later appends them to every list of
 * both holders and then empties the pending list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Timers;
using System.Windows.Forms;
using System.Linq;
using System.Media;
using CommonCustomControlLib;
using CommonLib;
using CommonLib.Control;
using XScreenCtrl;
using XTile;
using System.Diagnostics.Eventing.Reader;
using ReportLib;
using XmlLib;
using DllGoogleMapViewerMan;

namespace DllEventViewMan
{
    public partial class EventViewMan : DockingCustomForm
    {
        /// <summary>
        /// Localizes captions, tooltips, column headers and menu entries from m_CommonLanguage,
        /// then lays controls out again because translated text changes their widths. Widths are
        /// measured through m_lblWidthTest: its Text is set to the translated string and its Width
        /// is read back, so each such block must set the label before reading it.
        /// </summary>
        private void SetComponentLanguage()
        {
            // When called off the UI thread, the method re-invokes itself synchronously through
            // Invoke and returns, so every control update below runs on the thread that owns the
            // form.
            if (m_btConfirm.InvokeRequired)
            {
                Invoke(new DelegateSetText(SetComponentLanguage));
                return;
            }
            string strFont = CommUtil.GetDefaultFont();
            // Rebuilds the form font at 9 points from the configured default family; the LiveTab
            // text measurement further down uses this font.
            this.Font = new Font(strFont, 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));

            CloseButton.ToolTipText = m_CommonLanguage.GetText("IDS_CMS_CLOSE");
            MinimizeButton.ToolTipText = m_CommonLanguage.GetText("IDS_CMS_MINIMIZE");
            MaximizeButton.ToolTipText = m_CommonLanguage.GetText("IDS_CMS_MAXIMIZE");
            RestoreButton.ToolTipText = m_CommonLanguage.GetText("IDS_CMS_MAXIMIZE");
            m_btnThumbnailList.ToolTipText = m_CommonLanguage.GetText("IDS_CMS_VIEW_THUMBNAIL");

            //Event  -  확인 상태 변경
            m_lblWidthTest.Text = m_CommonLanguage.GetText("IDS_CMS_EVENT_CONFRIM");
            m_btConfirm.TextBounds = new Rectangle(-10, 5, 70, 14);
            m_btConfirm.Text = m_lblWidthTest.Text;
            // The button width is the measured caption width plus 10 px.
            m_btConfirm.Width = m_lblWidthTest.Width + 10;
            // Right-aligns the confirm button inside m_EvtInfoBoxPanel with a 3 px margin. For
            // example, a 400 px panel and a 60 px label give a width of 70 and X = 397 - 70 = 327.
            m_btConfirm.Location = new Point((m_EvtInfoBoxPanel.Width - 3) - m_btConfirm.Width, m_btConfirm.Location.Y);

            m_lblWidthTest.Text = m_CommonLanguage.GetText("IDS_CMS_BTN_LOGHISTORY");
            m_btnHistory.TextBounds = new Rectangle(-10, 5, 70, 14);
            m_btnHistory.Text = m_lblWidthTest.Text;
            m_btnHistory.Width = m_lblWidthTest.Width + 10;
            // The history button sits 3 px left of the confirm button on the same row, so the
            // confirm button must be placed first. With the confirm button at 327 and a history
            // width of 50, X = 327 - 3 - 50 = 274.
            m_btnHistory.Location = new Point(m_btConfirm.Location.X - 3 - m_btnHistory.Width, m_btConfirm.Location.Y);
            m_lbListPageTotal.Text = m_CommonLanguage.GetText("IDS_CMS_TOTAL");
            MakeListPageCount("", "", "");

            //박스플레이어
            m_btnGoto.ToolTipText = m_CommonLanguage.GetText("IDS_CMS_GOTO_PALY");

            //tooltip Text는 현재 줌 비율 화면에 보여지는 Zoom비율이 String으로 바뀐후에 처리되어야함
            TileStatus zoomRate = m_xScreen.GetSelectedTileStatus();  //화면에 보여지는 Zoom비율
            if (zoomRate != null)
            {
                // With a selected tile, the zoom text joins the translated prefix and the tile
                // ratio shown to one decimal place; for example, a ratio of 2 gives the prefix
                // followed by 2.0. Without a selected tile, it falls back to the bare string 1.0.
                m_strCurrentZoomRate = string.Format("{0} {1:0.0}", m_CommonLanguage.GetText("IDS_CMS_SCRREN_NOWPECENT"), zoomRate.m_fDzRatio);
            }
            else
            {
                m_strCurrentZoomRate = "1.0";
            }
            // Both zoom tooltips embed the zoom text computed just above, so that text must be
            // refreshed first.
            m_btnZoomIn.ToolTipText = string.Format("[{0}]  {1}", m_CommonLanguage.GetText("IDS_CMS_SCREEN_ZOOMIN"), m_strCurrentZoomRate);
            m_btnZoomOut.ToolTipText = string.Format("[{0}]  {1}", m_CommonLanguage.GetText("IDS_CMS_SCREEN_ZOOMOUT"), m_strCurrentZoomRate);
            m_btnZoomBackToBasic.ToolTipText = m_CommonLanguage.GetText("IDS_CMS_SCREEN_ORIGINALSIZE");

            m_btnScrollLock.ToolTipText = m_CommonLanguage.GetText("IDS_CMS_SCROLL_LOCK");

            m_btnSearchDataDelete.ToolTipText = m_CommonLanguage.GetText("IDS_CMS_LIST_CLEARALL");
            m_btnEventSearch.ToolTipText = m_CommonLanguage.GetText("IDS_CMS_SEARCH");

            /// Event 확인 처리 Bar
            m_btConfirm.Text = m_CommonLanguage.GetText("IDS_CMS_EVENT_CONFRIM");
            m_lbDeviceInfo.Text = string.Format("{0} :", m_CommonLanguage.GetText("IDS_CMS_DEVICE"));  // "장치 : ";
            m_lbConfirm.Text = string.Format("{0} : ", m_CommonLanguage.GetText("IDS_CMS_ALARMSTATUS_MESSAGE"));   // "- 상황내용 : ";
            m_lbConfimMessage.Text = string.Format("{0} : ", m_CommonLanguage.GetText("IDS_CMS_STATUSACTION_MESSAGE")); // "- 조치내용 : ";               
            m_lbStatus.Text = string.Format("{0} : ", m_CommonLanguage.GetText("IDS_CMS_STATUS"));  // "상태 : ";
            m_lbTime.Text = string.Format("{0} : ", m_CommonLanguage.GetText("IDS_CMS_EVENT_OCCURTIME"));  // "이벤트 발생시간 : ";
            m_lbUserName.Text = string.Format("{0} : ", m_CommonLanguage.GetText("IDS_CMS_USER"));   // "사용자 : ";
            m_lbEvtType.Text = string.Format("{0} : ", m_CommonLanguage.GetText("IDS_CMS_EVENT_TYPE"));  // "유형 : ";
            // This translated live-tab caption is kept in str because LiveTab is sized from its
            // measured width before the text is assigned.
            string str = m_CommonLanguage.GetText("IDS_CMS_LIVE_EVENT");
            m_lbLinkedCam.Text = string.Format("{0} : ", m_CommonLanguage.GetText("IDS_CMS_INSTANT_LINKEDCAM"));  // "연계카메라 : ";

            
            // Both branches give LiveTab the measured width of its translated text plus 10 px and
            // place LogSearchTab right after it with a 1 px overlap. The tab therefore follows the
            // text length whether it grows or shrinks.
            if (CommUtil.MeasureString(str, this.Font).Width > LiveTab.Width)
            {
                LiveTab.Size = new Size(CommUtil.MeasureString(str, this.Font).Width + 10, LiveTab.Height);
                LogSearchTab.Location = new Point(LiveTab.Location.X + LiveTab.Width - 1, LogSearchTab.Location.Y);
            }
            else
            {
                LiveTab.Size = new Size(CommUtil.MeasureString(str, this.Font).Width + 10, LiveTab.Height);
                LogSearchTab.Location = new Point(LiveTab.Location.X + LiveTab.Width - 1, LogSearchTab.Location.Y);
            }

            LiveTab.Text = str;

            m_lblWidthTest.Text = m_CommonLanguage.GetText("IDS_CMS_EVENT_SEARCH");
            LogSearchTab.Text = m_lblWidthTest.Text;
            // The LogSearchTab width follows the measured label width plus 5 px; its X position
            // was already set from LiveTab above.
            LogSearchTab.Width = m_lblWidthTest.Width + 5;

            // The surrounding spaces widen the measured label, and through it the manual report
            // button.
            m_lblWidthTest.Text = " " + m_CommonLanguage.GetText("IDS_CMS_MANUAL_REPORT") + " ";
            m_btnManualReport.Text = m_lblWidthTest.Text;
            m_btnManualReport.Width = m_lblWidthTest.Width + 10;
            // The manual report button sits 3 px left of the event search button, on that button's
            // row.
            m_btnManualReport.Location = new Point(m_btnEventSearch.Location.X - 3 - m_btnManualReport.Width, m_btnEventSearch.Location.Y);

            if (m_bIsInit)
            {
                m_bIsInit = false;
            }

            // EventListView Column 부분 고정
            List<string> lstColumns = new List<string>();
            // Thirteen headers in a fixed order; the same list instance is handed to both the live
            // and the search list views.
            lstColumns.Add(m_CommonLanguage.GetText("IDS_CMS_NO"));  // "번호"
            lstColumns.Add(m_CommonLanguage.GetText("IDS_CMS_SYSTEM")); //"시스템"
            lstColumns.Add(m_CommonLanguage.GetText("IDS_CMS_STATUS"));  // "상태"
            lstColumns.Add(m_CommonLanguage.GetText("IDS_CMS_TYPE2"));  // "유형"
            lstColumns.Add(m_CommonLanguage.GetText("IDS_CMS_PRIORITY"));  // "우선순위"
            lstColumns.Add(m_CommonLanguage.GetText("IDS_CMS_DEVICE"));  // "장치"
            lstColumns.Add(m_CommonLanguage.GetText("IDS_CMS_USER"));  // "사용자"
            lstColumns.Add(m_CommonLanguage.GetText("IDS_CMS_EVENT_OCCURTIME"));  // "이벤트 발생시간"
            lstColumns.Add(m_CommonLanguage.GetText("IDS_CMS_EVENT_DEVICEOCCURTIME"));  // "장치 발생시간"
            lstColumns.Add(m_CommonLanguage.GetText("IDS_CMS_EVENT_CONFIRMTIME"));  // "확인 시간"
            lstColumns.Add(m_CommonLanguage.GetText("IDS_CMS_STATUSACTION_MESSAGE"));  // "조치내용"
            lstColumns.Add(m_CommonLanguage.GetText("IDS_CMS_ALARMSTATUS_MESSAGE"));  // "상황내용"                       
            lstColumns.Add(m_CommonLanguage.GetText("IDS_CMS_DESCRIPTION"));  // "상세 정보"

            //실시간 이벤트 리스트 컬럼 업데이트
            m_LiveEventListView.Update_Language(lstColumns);

            //이벤트 검색 리스트뷰 컬럼 업데이트
            m_EventSearchListView.Update_Language(lstColumns);
            // On the realtime tab, the search list view stays hidden after its columns are
            // updated.
            if (m_bSeclectedRealtimeTab)
            {
                m_EventSearchListView.Visible = false;
            }
            // 이벤트 관련 문자열들
            LangStrings.Str_VideoLoss = m_CommonLanguage.GetText("IDS_CMS_VIDEO_LOSS");                 //"비디오 손실";
            // LangStrings is a shared cache of translated messages. Str_Normal, str_AbNormal and
            // str_Etc must be assigned here before the confirm combo box further down is filled
            // from them.
            LangStrings.Str_DeviceConnectDescription = m_CommonLanguage.GetText("IDS_CMS_LOG_CONNECT"); //"장치 연결 로그";               
            LangStrings.Str_Normal = m_CommonLanguage.GetText("IDS_CMS_EVENT_NORMAL");                  //"정상 상태";
            LangStrings.str_AbNormal = m_CommonLanguage.GetText("IDS_CMS_EVENT_ABNORMAL");               //"이상 상황 조치완료";
            LangStrings.str_Etc = m_CommonLanguage.GetText("IDS_CMS_EVENT_ETC");                        //"기타";
            LangStrings.Str_PrintInfoForm = m_CommonLanguage.GetText("IDS_CMS_SCREENPRINT_INFO");       //"화면 인쇄 정보";
            LangStrings.Str_ScreenCapture = m_CommonLanguage.GetText("IDS_CMS_SCREEN_CAPTURE");         //"화면캡쳐";

            LangStrings.Str_WrongPath = m_CommonLanguage.GetText("IDS_CMS_WRONG_PATH");                 //"잘못된 경로입니다.  디렉토리를 다시 지정해 주세요.";
            LangStrings.Str_NotEnoughStorage = m_CommonLanguage.GetText("IDS_CMS_NOTENOUGH_STORAGE");   //"선택된 디렉토리에 저장공간이 충분하지 않습니다. 다시 지정해 주시기 바랍니다.";
            LangStrings.Str_ScreenCaptureCompleted = m_CommonLanguage.GetText("IDS_CMS_SCREENSAVE_COMPLETED"); //" 번째 화면캡쳐 완료, 화면저장 완료";
            LangStrings.Str_ScreenCaptureSucceed = m_CommonLanguage.GetText("IDS_CMS_SUCCEED_SCREENSAVE"); //"님이 화면 저장을 성공하였습니다.";

            LangStrings.Str_IV = m_CommonLanguage.GetText("IDS_CMS_IV");                                 //"IV";                
            LangStrings.Str_Start = m_CommonLanguage.GetText("IDS_CMS_START");                           //"시작");
            LangStrings.Str_Exit = m_CommonLanguage.GetText("STRING_EXIT");                              //"종료"

            LangStrings.Str_RecordFiltering = m_CommonLanguage.GetText("IDS_CMS_RECORD_FILTERING");  // "레코딩 필터링"
            LangStrings.Str_OverWriteDecoding = m_CommonLanguage.GetText("IDS_CMS_OVERWRITE_DECODING"); //"덮어쓰기 완료"

            LangStrings.Str_None = m_CommonLanguage.GetText("IDS_CMS_NONE");                                //"없음";
            LangStrings.Str_NetWorkTrafficRecovered = m_CommonLanguage.GetText("IDS_CMS_NETWORK_TRAFFIC_RECOVERED");   // "네트워크 트래픽 복구"
            LangStrings.Str_BatteryFail = m_CommonLanguage.GetText("IDS_CMS_BATTERY_FAIL");                  // "배터리 장애"
            LangStrings.Str_FanStatusChanged = m_CommonLanguage.GetText("IDS_CMS_FAN_STATUS_CHANGED");       // "팬 상태 변경"
            LangStrings.Str_NetWorkTrafficOverFlow = m_CommonLanguage.GetText("IDS_CMS_NETWORK_TRAFFIC_OVERFLOW"); //  "네트워크 트래픽 오버플로우",
            LangStrings.Str_Fan = m_CommonLanguage.GetText("IDS_CMS_STR_FAN");                                           //"팬";    
            LangStrings.Str_Fail = m_CommonLanguage.GetText("IDS_CMS_STR_FAIL");                                         //"장애";               
            LangStrings.Str_Restore = m_CommonLanguage.GetText("IDS_CMS_STR_RESTORE");                                   //"복구";
            LangStrings.Str_BeingUpdate = m_CommonLanguage.GetText("IDS_CMS_BEING_UPDATE");                              //"업데이트 중";

            // 컨텍스트 메뉴 다국어 변경
            if (m_ContextMenu.Items[0] != null)
            {
                // Context menu entries are addressed by position. Item 0 gets the instant viewer
                // text with the live label, item 1 the same text with the playback label, and item
                // 2 the sequential event playback text; reordering the menu means changing these
                // indexes.
                m_ContextMenu.Items[0].Text = string.Format("{0}({1})", m_CommonLanguage.GetText("IDS_CMS_INSTANT_VIEWER"), m_CommonLanguage.GetText("IDS_CMS_LIVE_MENU_TEXT"));                  //"실시간 뷰어(실시간"
            }

            if (m_ContextMenu.Items[1] != null)
            {
                m_ContextMenu.Items[1].Text = string.Format("{0}({1})", m_CommonLanguage.GetText("IDS_CMS_INSTANT_VIEWER"), m_CommonLanguage.GetText("IDS_CMS_PLAYBACK"));                //"실시간 뷰어(재생"
            }
            if (m_ContextMenu.Items[2] != null)
            {
                m_ContextMenu.Items[2].Text = m_CommonLanguage.GetText("IDS_CMS_SEQ_EVENT_PLAYBACK");
                
            }
            // 컨펌 팝업 콤보박스 내용 다국어 변경
            if (!bConfrimMenuItem)
            {
                // Unless bConfrimMenuItem is set, the confirm message combo is rebuilt from
                // scratch with the three cached strings and reset to the first one, so any
                // previous selection is lost on each language change.
                if (m_cbConfirmMsgKind.Count != 0)
                {
                    m_cbConfirmMsgKind.Clear();
                }
                m_cbConfirmMsgKind.Add(LangStrings.Str_Normal);
                m_cbConfirmMsgKind.Add(LangStrings.str_AbNormal);
                m_cbConfirmMsgKind.Add(LangStrings.str_Etc);
                m_cbConfirmMsgKind.SelectedIndex = 0;
            }               

            // The sequence playback tooltip shows the stop text while m_seqPlayBack is playing and
            // the start text otherwise.
            if (m_seqPlayBack.m_bIsSeqPlay)
            {
                m_btnSeqPlayCtrl.ToolTipText = m_CommonLanguage.GetText("IDS_CMS_SEQ_PLAYBACK_STOP");
            }
            else
            {
                m_btnSeqPlayCtrl.ToolTipText = m_CommonLanguage.GetText("IDS_CMS_SEQ_EVENT_PLAYBACK");
            }
            //시스템 검색 트리
            m_LiveSideMenu.ctrlGroupPaneBarEx.groupPane[m_LiveSideMenu.EVENT_EVENTPRESET_TREE_INDEX].Text = m_CommonLanguage.GetText("IDS_CMS_EVNET_PRESET");
            // Event type tree captions come from m_LogManager on the realtime tab and from
            // SetEventTypeTreeText otherwise.
            if (m_bSeclectedRealtimeTab)
            {
                m_LogManager.UpdateEventTypeTreeText();
            }
            else
            {
                SetEventTypeTreeText();
            }
            //이벤트로그리스트 페이징 기능
            m_btRightList.ToolTipText = m_CommonLanguage.GetText("IDS_CMS_NEXT_PAGE");
            m_btLeftList.ToolTipText = m_CommonLanguage.GetText("IDS_CMS_PREVIOUS_PAGE");

            //이벤트로그 백업
            m_btnEventLogBackup.ToolTipText = m_CommonLanguage.GetText("IDS_CMS_BACKUP_EVENT_LOG");

            // 이벤트 프리셋 메뉴
            if (m_ContextMenuEventPreset.Items.Count != 0)
            {
                // Once the preset menu has any items, entries 0, 1 and 2 receive the save, modify
                // and delete texts by position.
                string strMenuText = m_CommonLanguage.GetText("IDS_CMS_SAVE_PRESET");                 //프리셋 저장
                m_ContextMenuEventPreset.Items[0].Text = strMenuText;

                strMenuText = m_CommonLanguage.GetText("IDS_CMS_EVENT_PRSET_MODIFY");          //"프리셋 수정 저장"
                m_ContextMenuEventPreset.Items[1].Text = strMenuText;

                strMenuText = m_CommonLanguage.GetText("IDS_CMS_DELETE_PRESET");               //프리셋 삭제
                m_ContextMenuEventPreset.Items[2].Text = strMenuText;
            }

            // 레이아웃 다국어 간격 보정
            int layoutOffset = 7;

            // 구글 Event 지도
            if (LicenseHandler.CheckActivation(LICENSE_CAP.GOOGLEVIEWER))
            {
                m_lblEventLocation.Text = m_CommonLanguage.GetText("IDS_CMS_GOOGLE_EVENT_LOCATION");

                // m_bGoogleLicensed mirrors the GOOGLEVIEWER license check on every language pass:
                // true in this branch and false in the unlicensed branch.
                m_bGoogleLicensed = true;

                // When the map host exists and is shown, text placement is delegated to
                // SetMultiLanguageTextLocation and the GIS arrows are shown. Otherwise the arrows
                // are hidden and the value labels are placed here.
                if (GoogleMapelementHostCtrl != null && GoogleMapelementHostCtrl.Visible)
                {
                    SetMultiLanguageTextLocation(true);
                    m_btnGISLeft.Visible = true;
                    m_btnGISRight.Visible = true;

                }
                // GIS 보기 모드가 아니면 해당 위젯 not visible 처리
                else
                {
                    m_btnGISLeft.Visible = false;
                    m_btnGISRight.Visible = false;

                    // Each value label starts right after its caption label plus layoutOffset (7
                    // px); for example, a caption at X 10 that is 40 px wide puts the value at 57.
                    // The event type value gets no offset.
                    m_lbDeviceInfoText.Location = new Point(m_lbDeviceInfo.Location.X + m_lbDeviceInfo.Width + layoutOffset, m_lbDeviceInfo.Location.Y);
                    m_lbTimeText.Location = new Point(m_lbTime.Location.X + m_lbTime.Width + layoutOffset, m_lbTime.Location.Y);
                    m_lbEvtTypeText.Location = new Point(m_lbEvtType.Location.X + m_lbEvtType.Width, m_lbEvtType.Location.Y);
                    m_lbStatusText.Location = new Point(m_lbStatus.Location.X + m_lbStatus.Width + layoutOffset, m_lbStatus.Location.Y);
                }
            }
            else
            {
                m_btnGISLeft.Visible = false;
                m_btnGISRight.Visible = false;
                m_bGoogleLicensed = false;
                // Same value-label placement as the licensed case without a visible map, used here
                // when the map license is not active.
                m_lbDeviceInfoText.Location = new Point(m_lbDeviceInfo.Location.X + m_lbDeviceInfo.Width + layoutOffset, m_lbDeviceInfo.Location.Y);
                m_lbTimeText.Location = new Point(m_lbTime.Location.X + m_lbTime.Width + layoutOffset, m_lbTime.Location.Y);
                m_lbEvtTypeText.Location = new Point(m_lbEvtType.Location.X + m_lbEvtType.Width, m_lbEvtType.Location.Y);
                m_lbStatusText.Location = new Point(m_lbStatus.Location.X + m_lbStatus.Width + layoutOffset, m_lbStatus.Location.Y);
            }

            //인스턴트 박스 하단 템포라리 타임피커
            PlayerTimeLine.SetTooltip();

            //인스턴트 박스 하단 반복재생
            m_btnRepeatPlay.ToolTipText = m_CommonLanguage.GetText("IDS_CMS_REPEAT_PLAYBACK");

            //리포트 서버 화면에서 보기
            m_btnReportFromServer.ToolTipText = m_CommonLanguage.GetText("IDS_CMS_VIEW_REPORT");

            // 인스턴트 박스 Footer부문
            m_lbGoto.Text = m_CommonLanguage.GetText("IDS_CMS_GOTO_GOTOPLAY");

            // 다국어 고려
            Size sizeMsg = CommUtil.MeasureString(m_lbGoto.Text, m_lbGoto.Font);
            // Footer controls are chained left to right from the measured goto caption. The picker
            // sits 2 px after the text, the goto button flush against the picker, the separator 2
            // px after that button, and the repeat button 2 px after the separator, so each line
            // depends on the one before it.
            m_GotoTimePicker.Location = new Point(m_lbGoto.Location.X + sizeMsg.Width + 2, m_GotoTimePicker.Location.Y);
            m_btnGoto.Location = new Point(m_GotoTimePicker.Location.X + m_GotoTimePicker.Width, m_btnGoto.Location.Y);
            m_picSeparteIndicator.Location = new Point(m_btnGoto.Location.X + m_btnGoto.Width + 2, m_picSeparteIndicator.Location.Y);
            m_btnRepeatPlay.Location = new Point(m_picSeparteIndicator.Location.X + m_picSeparteIndicator.Width + 2, m_btnRepeatPlay.Location.Y);

            // The event type tree is resized last, after its captions have been replaced.
            m_LiveSideMenu.m_EvtTypeScrollTree.ChangeTreeSize();
        }
       
        /// <summary>
        /// Flushes the pending channel GUIDs gathered by SetAddedUID(EventObj) into the checked
        /// lists of both the live and search holders, adding each GUID to the device, sensor, alarm
        /// and EPOS lists alike. It then empties m_listAddUID so the same batch is not added a
        /// second time.
        /// </summary>
        private void SetAddedUID()
        {
            for (int i = 0; i < m_listAddUID.Count; i++)
            {
                m_LiveEventShowInfo.m_listCheckedUID.Add(m_listAddUID[i]);
                m_LiveEventShowInfo.m_listCheckedSensorUID.Add(m_listAddUID[i]);
                m_LiveEventShowInfo.m_listCheckedAlarmUID.Add(m_listAddUID[i]);
                m_LiveEventShowInfo.m_listCheckedEposUID.Add(m_listAddUID[i]);


                m_SearchEventShowInfo.m_listCheckedUID.Add(m_listAddUID[i]);
                m_SearchEventShowInfo.m_listCheckedSensorUID.Add(m_listAddUID[i]);
                m_SearchEventShowInfo.m_listCheckedAlarmUID.Add(m_listAddUID[i]);
                m_SearchEventShowInfo.m_listCheckedEposUID.Add(m_listAddUID[i]);
            }

            m_listAddUID.Clear();
        }

        /// <summary>
        /// Updates the pending GUID list from a site table change event; only the first entry of
        /// m_lstData is read, and it is treated as a SiteTableInfo.
        /// </summary>
        private void SetAddedUID(EventObj EvtObj)
        {
            // Events with no data leave the pending list unchanged.
            if (EvtObj.m_lstData.Count == 0)
            {
                return;
            }

            SiteTableInfo info = (EvtObj.m_lstData[0]) as SiteTableInfo;
            // ADD appends each channel GUID string that is not already pending, so the list holds
            // no duplicates. For example, two channels where one is already pending grow the list
            // by one.
            if (info.Operation == SiteTableInfo.OPERATION.ADD)
            {
                foreach (SiteTableInfo.ChannelAssignInfo ch in info.ChannelNodeList)
                {
                    if (!m_listAddUID.Contains(ch.ChannelNodeGuid.ToString()))
                    {
                        m_listAddUID.Add(ch.ChannelNodeGuid.ToString());
                    }
                }
            }
            else if (info.Operation == SiteTableInfo.OPERATION.REMOVE)
            {
                // REMOVE drops any listed GUIDs that are pending and ignores those that are not.
                // Operations other than ADD and REMOVE change nothing.
                foreach (SiteTableInfo.ChannelAssignInfo ch in info.ChannelNodeList)
                {
                    if (m_listAddUID.Contains(ch.ChannelNodeGuid.ToString()))
                    {
                        m_listAddUID.Remove(ch.ChannelNodeGuid.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Reads the tree's check marks into the list chosen by tab and tree type: the search
        /// holder when m_bSeclectedRealtimeTab is false, and the live holder when it is true. Tree
        /// types other than DEVICE, SENSOR, ALARM and EPOS do nothing.
        /// </summary>
        public void GetDeviceTreeCheckStatus(TreeNodeCollection TreeNode, TREE_TYPE treeType)
        {
            if (!m_bSeclectedRealtimeTab)
            {
                if (treeType == TREE_TYPE.DEVICE)
                {
                    GetTreeCheckStatus(TreeNode, m_SearchEventShowInfo.m_listCheckedUID, treeType);
                }
                else if (treeType == TREE_TYPE.SENSOR)
                {
                    GetTreeCheckStatus(TreeNode, m_SearchEventShowInfo.m_listCheckedSensorUID, treeType);
                }
                else if (treeType == TREE_TYPE.ALARM)
                {
                    GetTreeCheckStatus(TreeNode, m_SearchEventShowInfo.m_listCheckedAlarmUID, treeType);
                }
                else if (treeType == TREE_TYPE.EPOS)
                {
                    GetTreeCheckStatus(TreeNode, m_SearchEventShowInfo.m_listCheckedEposUID, treeType);
                }
            }
            else
            {
                if (treeType == TREE_TYPE.DEVICE)
                {
                    GetTreeCheckStatus(TreeNode, m_LiveEventShowInfo.m_listCheckedUID, treeType);
                }
                else if (treeType == TREE_TYPE.SENSOR)
                {
                    GetTreeCheckStatus(TreeNode, m_LiveEventShowInfo.m_listCheckedSensorUID, treeType);
                }
                else if (treeType == TREE_TYPE.ALARM)
                {
                    GetTreeCheckStatus(TreeNode, m_LiveEventShowInfo.m_listCheckedAlarmUID, treeType);
                }
                else if (treeType == TREE_TYPE.EPOS)
                {
                    GetTreeCheckStatus(TreeNode, m_LiveEventShowInfo.m_listCheckedEposUID, treeType);
                }
            }
        }

        /// <summary>
        /// Walks the tree in pre-order, adding the UID from each checked node's NodeInfo tag, so
        /// every node's Tag must be a NodeInfo. The list is cleared only on reaching the first
        /// top-level node (level 0 with no previous sibling), so a walk from the root starts empty
        /// while nested calls append.
        /// </summary>
        private void GetTreeCheckStatus(TreeNodeCollection TreeNode, List<string> lstUIDs, TREE_TYPE n)
        {
            CustomTreeView.NodeInfo info;

            foreach (TreeNode node in TreeNode)
            {
                int count = node.GetNodeCount(false);
                if (node.Level == 0 && node.PrevNode == null)
                {
                    if (lstUIDs.Count != 0)
                    {
                        lstUIDs.Clear();
                    }
                }

                if (node.Checked == true)
                {
                    info = (CustomTreeView.NodeInfo)node.Tag;
                    
                    lstUIDs.Add(info.UID);
                }

                if (count > 0)
                {
                    // Children are visited through GetDeviceTreeCheckStatus, which chooses the
                    // list again from the current tab and tree type rather than reusing lstUIDs.
                    // It lands on the same list as long as the tab flag stays unchanged.
                    GetDeviceTreeCheckStatus(node.Nodes, n);
                }
            }
        }

        /// <summary>
        /// Pushes a stored UID list back onto the tree. The list choice is the reverse of
        /// GetDeviceTreeCheckStatus: the live holder's lists when m_bSeclectedRealtimeTab is false,
        /// and the search holder's lists when it is true.
        /// </summary>
        public void SetDeviceTreeCheckStatus(TreeNodeCollection TreeNode, TREE_TYPE n)
        {
            if (!m_bSeclectedRealtimeTab)
            {
                if (n == TREE_TYPE.DEVICE)
                {
                    SetTreeCheckStatus(TreeNode, m_LiveEventShowInfo.m_listCheckedUID, n);
                }
                else if (n == TREE_TYPE.SENSOR)
                {
                    SetTreeCheckStatus(TreeNode, m_LiveEventShowInfo.m_listCheckedSensorUID, n);
                }
                else if (n == TREE_TYPE.ALARM)
                {
                    SetTreeCheckStatus(TreeNode, m_LiveEventShowInfo.m_listCheckedAlarmUID, n);
                }
                else if (n == TREE_TYPE.EPOS)
                {
                    SetTreeCheckStatus(TreeNode, m_LiveEventShowInfo.m_listCheckedEposUID, n);
                }
            }
            else
            {
                if (n == TREE_TYPE.DEVICE)
                {
                    SetTreeCheckStatus(TreeNode, m_SearchEventShowInfo.m_listCheckedUID, n);
                }
                else if (n == TREE_TYPE.SENSOR)
                {
                    SetTreeCheckStatus(TreeNode, m_SearchEventShowInfo.m_listCheckedSensorUID, n);
                }
                else if (n == TREE_TYPE.ALARM)
                {
                    SetTreeCheckStatus(TreeNode, m_SearchEventShowInfo.m_listCheckedAlarmUID, n);
                }
                else if (n == TREE_TYPE.EPOS)
                {
                    SetTreeCheckStatus(TreeNode, m_SearchEventShowInfo.m_listCheckedEposUID, n);
                }
            }
        }

        /// <summary>
        /// Sets tree check marks from lstStrings, hopping to the UI thread through a blocking
        /// Invoke when called from another thread.
        /// </summary>
        private void SetTreeCheckStatus(TreeNodeCollection TreeNode, List<string> lstStrings, TREE_TYPE n)
        {
            if (m_LiveSideMenu.InvokeRequired)
            {
                DeleSetDeivceTreeCheckStatus del = new DeleSetDeivceTreeCheckStatus(SetTreeCheckStatus);
                Invoke(del, new object[] { TreeNode, lstStrings, n });
                return;
            }
            CustomTreeView.NodeInfo info;
            foreach (TreeNode node in TreeNode)
            {
                int count = node.GetNodeCount(false);
                info = (CustomTreeView.NodeInfo)node.Tag;

                // A matched UID is checked and removed from the list, so the caller's stored list
                // is used up as the walk proceeds. For example, the list {A, B} over nodes A, C, B
                // checks A and B, unchecks C, and leaves the list empty. A UID present on two
                // nodes checks only the first one visited.
                if (lstStrings.Contains(info.UID))
                {
                    node.Checked = true;
                    lstStrings.Remove(info.UID);
                }
                else if (info.UID == null || info.UID == "")  //CCTV and Data
                {
                    // Nodes with no UID keep their current state, except the CAMERA_SYSTEM node.
                    // That node is checked when the list holds the NODE_ALLCAMERAS value as a
                    // decimal string, and that value is not removed from the list.
                    if (info.tag == "CAMERA_SYSTEM")
                    {
                        string data_node = ((uint)NODE_TYPE.NODE_ALLCAMERAS).ToString();
                        if (lstStrings.Contains(data_node))
                        {
                            node.Checked = true;
                        }
                    }
                }
                else
                {
                    // Any other node whose UID is not in the list is unchecked.
                    node.Checked = false;
                }

                if (count > 0)
                {
                    // The recursion passes the same list directly, so removals carry down into the
                    // children.
                    SetTreeCheckStatus(node.Nodes, lstStrings, n);
                }
            }
        }

        /// <summary>
        /// Uses the same tab mapping as GetDeviceTreeCheckStatus, taking the search holder when not
        /// on the realtime tab. The separate if tests still match at most one tree type.
        /// </summary>
        public void SetCurrentDeviceTreeCheckStatus(TreeNodeCollection TreeNode, TREE_TYPE n)
        {
            if (!m_bSeclectedRealtimeTab)
            {
                if (n == TREE_TYPE.DEVICE)
                {
                    SetCurrentTreeCheckStatus(TreeNode, m_SearchEventShowInfo.m_listCheckedUID, n);
                }
                if (n == TREE_TYPE.SENSOR)
                {
                    SetCurrentTreeCheckStatus(TreeNode, m_SearchEventShowInfo.m_listCheckedSensorUID, n);
                }
                if (n == TREE_TYPE.ALARM)
                {
                    SetCurrentTreeCheckStatus(TreeNode, m_SearchEventShowInfo.m_listCheckedAlarmUID, n);
                }
                if (n == TREE_TYPE.EPOS)
                {
                    SetCurrentTreeCheckStatus(TreeNode, m_SearchEventShowInfo.m_listCheckedEposUID, n);
                }
            }
            else
            {
                if (n == TREE_TYPE.DEVICE)
                {
                    SetCurrentTreeCheckStatus(TreeNode, m_LiveEventShowInfo.m_listCheckedUID, n);
                }
                if (n == TREE_TYPE.SENSOR)
                {
                    SetCurrentTreeCheckStatus(TreeNode, m_LiveEventShowInfo.m_listCheckedSensorUID, n);
                }
                if (n == TREE_TYPE.ALARM)
                {
                    SetCurrentTreeCheckStatus(TreeNode, m_LiveEventShowInfo.m_listCheckedAlarmUID, n);
                }
                if (n == TREE_TYPE.EPOS)
                {
                    SetCurrentTreeCheckStatus(TreeNode, m_LiveEventShowInfo.m_listCheckedEposUID, n);
                }
            }
        }

        /// <summary>
        /// Variant of SetTreeCheckStatus without the CAMERA_SYSTEM rule. Every node whose UID is
        /// not in lstStrings is unchecked, including nodes with an empty UID, and matched UIDs are
        /// removed from the list.
        /// </summary>
        private void SetCurrentTreeCheckStatus(TreeNodeCollection TreeNode, List<string> lstStrings, TREE_TYPE n)
        {
            if (m_LiveSideMenu.InvokeRequired)
            {
                DeleSetDeivceTreeCheckStatus del = new DeleSetDeivceTreeCheckStatus(SetCurrentTreeCheckStatus);
                Invoke(del, new object[] { TreeNode, lstStrings, n });
                return;
            }
            CustomTreeView.NodeInfo info;
            foreach (TreeNode node in TreeNode)
            {
                int count = node.GetNodeCount(false);
                info = (CustomTreeView.NodeInfo)node.Tag;

                if (lstStrings.Contains(info.UID))
                {
                    node.Checked = true;
                    lstStrings.Remove(info.UID);
                }
                else
                {
                    node.Checked = false;
                }

                if (count > 0)
                {
                    // The recursion goes back through SetCurrentDeviceTreeCheckStatus, which
                    // chooses the list again from the tab and tree type instead of passing
                    // lstStrings on.
                    SetCurrentDeviceTreeCheckStatus(node.Nodes, n);
                }
            }
        }

    }
}
