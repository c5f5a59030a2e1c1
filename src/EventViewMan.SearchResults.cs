/*
 * Keeps running counts of events for reports, turns log query results received from the daemon
 * into a paged event list, and opens the history dialog. ReceiveLogResult is the entry point for
 * each result: report queries go to the report form, history queries go to ShowHistory on a worker
 * thread, and ordinary searches update the page labels, the paging buttons and the counters, then
 * fill the list view through SetData. MakeListPageCount lays out the paging labels and buttons
 * beneath the list view from the numbers that ReceiveLogResult computes. CountingReport adds one
 * log at a time to the m_ReportInfo counters, and CombineDeviceUIDList and
 * GetAlarmSensorFromDevice build device UID sets.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using CommonMessageForms;
using CommonLib;
using CommonLib.Control;
using CommonLib.Channels;

using CommonCustomControlLib;
using CommonCustomControlLib.CustomControls.Event;

using ReportLib;

using XmlLib;
using System.Runtime.InteropServices;

namespace DllEventViewMan
{
    public partial class EventViewMan : DockingCustomForm
    {
        #region preInitialize event map
        /// <summary>
        ///  event driven ----> count   ReportXml
        /// </summary>
        /// <param name="LogInfo"></param>
        public void CountingReport(CommonLib.Control.Log LogInfo)
        {
            // 비디오분석
            if ( LogInfo.m_nType == EVENT_TYPE.DEVICE_CAMERA_MOTION_DETECTION )
            {
                // Every camera and sensor branch below follows the same pattern: Total always
                // rises, New rises for NEW logs and Confirm for END_CONFIRM logs, and a log with
                // any other status raises only Total. The else-if chain stops at the first match,
                // so a type handled here never reaches the generic user, system or device checks
                // further down.
                m_ReportInfo.DeviceCameraMotionDetectTotal++;
                if (LogInfo.m_nStatus == CONFIRM_STATUS.NEW)
                {
                    m_ReportInfo.DeviceCameraMotionDetectNew++;
                }
                else if (LogInfo.m_nStatus == CONFIRM_STATUS.END_CONFIRM)
                {
                    m_ReportInfo.DeviceCameraMotionDetectConfirm++;
                    // A confirmed log is split by its keyword: "1" goes to Normal, "2" to Abnor,
                    // and any other value, including an empty keyword, goes to ETC. So for each
                    // type, Confirm equals Normal + Abnor + ETC.
                    if (LogInfo.m_strKeyword == "1")	// "정             상"
                    {
                        m_ReportInfo.DeviceCameraMotionDetectNormal++;
                    }
                    else if (LogInfo.m_strKeyword == "2")	// "이             상"
                    {
                        m_ReportInfo.DeviceCameraMotionDetectAbnor++;
                    }
                    else
                    {
                        m_ReportInfo.DeviceCameraMotionDetectETC++;
                    }
                }
            }
            else if (LogInfo.m_nType == EVENT_TYPE.DEVICE_CAMERA_AUDIO)
            {
                m_ReportInfo.DeviceCameraAudioDetectTotal++;
                if (LogInfo.m_nStatus == CONFIRM_STATUS.NEW)
                {
                    m_ReportInfo.DeviceCameraAudioDetectNew++;
                }
                else if (LogInfo.m_nStatus == CONFIRM_STATUS.END_CONFIRM)
                {
                    m_ReportInfo.DeviceCameraAudioDetectConfirm++;
                    if (LogInfo.m_strKeyword == "1")	// "정             상"
                    {
                        m_ReportInfo.DeviceCameraAudioDetectNormal++;
                    }
                    else if (LogInfo.m_strKeyword == "2")	// "이             상"
                    {
                        m_ReportInfo.DeviceCameraAudioDetectAbnor++;
                    }
                    else
                    {
                        m_ReportInfo.DeviceCameraAudioDetectETC++;
                    }
                }
            }
            else if (LogInfo.m_nType == EVENT_TYPE.DEVICE_CAMERA_VIDEO_LOSS)
            {
                m_ReportInfo.DeviceCameraVideoLossTotal++;
                if (LogInfo.m_nStatus == CONFIRM_STATUS.NEW)
                {
                    m_ReportInfo.DeviceCameraVideoLossNew++;
                }
                else if (LogInfo.m_nStatus == CONFIRM_STATUS.END_CONFIRM)
                {
                    m_ReportInfo.DeviceCameraVideoLossConfirm++;
                    if (LogInfo.m_strKeyword == "1")	// "정             상"
                    {
                        m_ReportInfo.DeviceCameraVideoLossNormal++;
                    }
                    else if (LogInfo.m_strKeyword == "2")	// "이             상"
                    {
                        m_ReportInfo.DeviceCameraVideoLossAbnor++;
                    }
                    else
                    {
                        m_ReportInfo.DeviceCameraVideoLossETC++;
                    }
                }
            }
            else if (LogInfo.m_nType == EVENT_TYPE.DEVICE_CAMERA_VA_PASSING_LINE)
            {
                m_ReportInfo.DeviceCameraVAPassingTotal++;
                if (LogInfo.m_nStatus == CONFIRM_STATUS.NEW)
                {
                    m_ReportInfo.DeviceCameraVAPassingNew++;
                }
                else if (LogInfo.m_nStatus == CONFIRM_STATUS.END_CONFIRM)
                {
                    m_ReportInfo.DeviceCameraVAPassingConfirm++;
                    if (LogInfo.m_strKeyword == "1")	// "정             상"
                    {
                        m_ReportInfo.DeviceCameraVAPassingNormal++;
                    }
                    else if (LogInfo.m_strKeyword == "2")	// "이             상"
                    {
                        m_ReportInfo.DeviceCameraVAPassingAbnor++;
                    }
                    else
                    {
                        m_ReportInfo.DeviceCameraVAPassingETC++;
                    }
                }
            }
            else if (LogInfo.m_nType == EVENT_TYPE.DEVICE_CAMERA_VA_ENTERING)
            {
                m_ReportInfo.DeviceCameraVAEnteringTotal++;
                if (LogInfo.m_nStatus == CONFIRM_STATUS.NEW)
                {
                    m_ReportInfo.DeviceCameraVAEnteringNew++;
                }
                else if (LogInfo.m_nStatus == CONFIRM_STATUS.END_CONFIRM)
                {
                    m_ReportInfo.DeviceCameraVAEnteringConfirm++;
                    if (LogInfo.m_strKeyword == "1")	// "정             상"
                    {
                        m_ReportInfo.DeviceCameraVAEnteringNormal++;
                    }
                    else if (LogInfo.m_strKeyword == "2")	// "이             상"
                    {
                        m_ReportInfo.DeviceCameraVAEnteringAbnor++;
                    }
                    else
                    {
                        m_ReportInfo.DeviceCameraVAEnteringETC++;
                    }
                }
            }
            else if (LogInfo.m_nType == EVENT_TYPE.DEVICE_CAMERA_VA_EXITING)
            {
                m_ReportInfo.DeviceCameraVAExitingTotal++;
                if (LogInfo.m_nStatus == CONFIRM_STATUS.NEW)
                {
                    m_ReportInfo.DeviceCameraVAExitingNew++;
                }
                else if (LogInfo.m_nStatus == CONFIRM_STATUS.END_CONFIRM)
                {
                    m_ReportInfo.DeviceCameraVAExitingConfirm++;
                    if (LogInfo.m_strKeyword == "1")	// "정             상"
                    {
                        m_ReportInfo.DeviceCameraVAExitingNormal++;
                    }
                    else if (LogInfo.m_strKeyword == "2")	// "이             상"
                    {
                        m_ReportInfo.DeviceCameraVAExitingAbnor++;
                    }
                    else
                    {
                        m_ReportInfo.DeviceCameraVAExitingETC++;
                    }
                }
            }
            else if (LogInfo.m_nType == EVENT_TYPE.DEVICE_CAMERA_VA_APPEARING)
            {
                m_ReportInfo.DeviceCameraVAAppearingTotal++;
                if (LogInfo.m_nStatus == CONFIRM_STATUS.NEW)
                {
                    m_ReportInfo.DeviceCameraVAAppearingNew++;
                }
                else if (LogInfo.m_nStatus == CONFIRM_STATUS.END_CONFIRM)
                {
                    m_ReportInfo.DeviceCameraVAAppearingConfirm++;
                    if (LogInfo.m_strKeyword == "1")	// "정             상"
                    {
                        m_ReportInfo.DeviceCameraVAAppearingNormal++;
                    }
                    else if (LogInfo.m_strKeyword == "2")	// "이             상"
                    {
                        m_ReportInfo.DeviceCameraVAAppearingAbnor++;
                    }
                    else
                    {
                        m_ReportInfo.DeviceCameraVAAppearingETC++;
                    }
                }
            }
            else if (LogInfo.m_nType == EVENT_TYPE.DEVICE_CAMERA_VA_DISAPPEAR)
            {
                m_ReportInfo.DeviceCameraVADisappearTotal++;
                if (LogInfo.m_nStatus == CONFIRM_STATUS.NEW)
                {
                    m_ReportInfo.DeviceCameraVADisappearNew++;
                }
                else if (LogInfo.m_nStatus == CONFIRM_STATUS.END_CONFIRM)
                {
                    m_ReportInfo.DeviceCameraVADisappearConfirm++;
                    if (LogInfo.m_strKeyword == "1")	// "정             상"
                    {
                        m_ReportInfo.DeviceCameraVADisappearNormal++;
                    }
                    else if (LogInfo.m_strKeyword == "2")	// "이             상"
                    {
                        m_ReportInfo.DeviceCameraVADisappearAbnor++;
                    }
                    else
                    {
                        m_ReportInfo.DeviceCameraVADisappearETC++;
                    }
                }
            }
            else if (LogInfo.m_nType == EVENT_TYPE.DEVICE_CAMERA_VA_SUDDEN_CHANGE)
            {
                m_ReportInfo.DeviceCameraVASCTotal++;
                if (LogInfo.m_nStatus == CONFIRM_STATUS.NEW)
                {
                    m_ReportInfo.DeviceCameraVASCNew++;
                }
                else if (LogInfo.m_nStatus == CONFIRM_STATUS.END_CONFIRM)
                {
                    m_ReportInfo.DeviceCameraVASCConfirm++;
                    if (LogInfo.m_strKeyword == "1")	// "정             상"
                    {
                        m_ReportInfo.DeviceCameraVASCNormal++;
                    }
                    else if (LogInfo.m_strKeyword == "2")	// "이             상"
                    {
                        m_ReportInfo.DeviceCameraVASCAbnor++;
                    }
                    else
                    {
                        m_ReportInfo.DeviceCameraVASCETC++;
                    }
                }
            }
            else if (LogInfo.m_nType == EVENT_TYPE.DEVICE_CAMERA_VA_TRACKING)
            {
                m_ReportInfo.DeviceCameraVATrackingTotal++;
                if (LogInfo.m_nStatus == CONFIRM_STATUS.NEW)
                {
                    m_ReportInfo.DeviceCameraVATrackingNew++;
                }
                else if (LogInfo.m_nStatus == CONFIRM_STATUS.END_CONFIRM)
                {
                    m_ReportInfo.DeviceCameraVATrackingConfirm++;
                    if (LogInfo.m_strKeyword == "1")	// "정             상"
                    {
                        m_ReportInfo.DeviceCameraVATrackingNormal++;
                    }
                    else if (LogInfo.m_strKeyword == "2")	// "이             상"
                    {
                        m_ReportInfo.DeviceCameraVATrackingAbnor++;
                    }
                    else
                    {
                        m_ReportInfo.DeviceCameraVATrackingETC++;
                    }
                }
            }
            else if (LogInfo.m_nType == EVENT_TYPE.DEVICE_CAMERA_VA_FD)
            {
                m_ReportInfo.DeviceCameraVAFDTotal++;
                if (LogInfo.m_nStatus == CONFIRM_STATUS.NEW)
                {
                    m_ReportInfo.DeviceCameraVAFDNew++;
                }
                else if (LogInfo.m_nStatus == CONFIRM_STATUS.END_CONFIRM)
                {
                    m_ReportInfo.DeviceCameraVAFDConfirm++;
                    if (LogInfo.m_strKeyword == "1")	// "정             상"
                    {
                        m_ReportInfo.DeviceCameraVAFDNormal++;
                    }
                    else if (LogInfo.m_strKeyword == "2")	// "이             상"
                    {
                        m_ReportInfo.DeviceCameraVAFDAbnor++;
                    }
                    else
                    {
                        m_ReportInfo.DeviceCameraVAFDETC++;
                    }
                }
            }
            else if( LogInfo.m_nType == EVENT_TYPE.DEVICE_CAMERA_VA_DETECT_ALL)
            {
                // DEVICE_CAMERA_VA_DETECT_ALL has its own counter set, separate from the per-kind
                // video analysis counters above.
                m_ReportInfo.DeviceCameraVADetectTotal++;
                if( LogInfo.m_nStatus == CONFIRM_STATUS.NEW )
                {
                    m_ReportInfo.DeviceCameraVADetectNew++;
                }
                else if( LogInfo.m_nStatus == CONFIRM_STATUS.END_CONFIRM )
                {
                    m_ReportInfo.DeviceCameraVADetectConfirm++;
                    if( LogInfo.m_strKeyword == "1" )	// "정             상"
                    {
                        m_ReportInfo.DeviceCameraVADetectNormal++;
                    }
                    else if( LogInfo.m_strKeyword == "2" )	// "이             상"
                    {
                        m_ReportInfo.DeviceCameraVADetectAbnor++;
                    }
                    else
                    {
                        m_ReportInfo.DeviceCameraVADetectETC++;
                    }
                }
            }
            // 디바이스
            else if(( LogInfo.m_nType == EVENT_TYPE.DEVICE_SENSOR_INPUT ) || ( LogInfo.m_nType == EVENT_TYPE.DEVICE_SENSOR_RESTORE))
            {
                // Sensor input and sensor restore logs share one set of counters.
                m_ReportInfo.DeviceSensorTotal++;
                if( LogInfo.m_nStatus == CONFIRM_STATUS.NEW )
                {
                    m_ReportInfo.DeviceSensorNew++;
                }
                else if( LogInfo.m_nStatus == CONFIRM_STATUS.END_CONFIRM )
                {
                    m_ReportInfo.DeviceSensorConfirm++;
                    if( LogInfo.m_strKeyword == "1" )	// "정             상"
                    {
                        m_ReportInfo.DeviceSensorNormal++;
                    }
                    else if( LogInfo.m_strKeyword == "2" )	// "이             상"
                    {
                        m_ReportInfo.DeviceSensorAbnor++;
                    }
                    else
                    {
                        m_ReportInfo.DeviceSensorETC++;
                    }
                }
            }
            else if( (LogInfo.m_nType == EVENT_TYPE.DEVICE_RELAY_ON_USER)  ||
                        (LogInfo.m_nType == EVENT_TYPE.DEVICE_RELAY_ON_AUTO)  ||
                    (LogInfo.m_nType == EVENT_TYPE.DEVICE_RELAY_ON_SYSTEM))
            {
                // Relay outputs from user, auto and system sources are counted with no regard to
                // status or keyword, so Total and Log always rise together.
                m_ReportInfo.DeviceAlarmOutTotal++;
                m_ReportInfo.DeviceAlarmOutLog++;
            }
            // 운영자
            else if (EventViewerEventMap.IsUserType(LogInfo.m_nType))
            {
                // These type-group checks run only when none of the specific camera, sensor or
                // relay types above matched.
                m_ReportInfo.TSMUserTotal++;		// 운영자
                m_ReportInfo.TSMUserLog++;
            }
            else if (EventViewerEventMap.IsSystemType(LogInfo.m_nType))
            {
                m_ReportInfo.TSMSystemLog++;		// 시스템
                m_ReportInfo.TSMSystemTotal++;
            }
            else if (EventViewerEventMap.IsDeviceType(LogInfo.m_nType) || LogInfo.m_nType == EVENT_TYPE.DEVICE_VA_AND_TRIGGER)
            {
                // DEVICE_VA_AND_TRIGGER is counted here even when IsDeviceType does not include
                // it; only the total rises, and no status split is made.
                m_ReportInfo.DeviceSystemTotal ++ ;	// 디바이스 Total
            }
            
            // This is a separate if, not part of the chain above, so a disconnect log may also
            // have been counted by one of the branches above. Here any status other than NEW or
            // END_CONFIRM falls to DeviceSystemLog.
            if (LogInfo.m_nType == EVENT_TYPE.DEVICE_DISCONNECTED)
            {
                if( LogInfo.m_nStatus == CONFIRM_STATUS.NEW )
                {
                    m_ReportInfo.DeviceSystemNew       ++;	// 시스템 new
                }
                else if (LogInfo.m_nStatus == CONFIRM_STATUS.END_CONFIRM)
                {
                    m_ReportInfo.DeviceSystemConfirm   ++;	// 시스템 처리
                }
                else
                {
                    m_ReportInfo.DeviceSystemLog       ++;	// 시스템 log
                }
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// 로그리스트페이징갯수
        /// </summary>
        /// <param name="StartIdx"></param>
        /// <param name="EndIdx"></param>
        /// <param name="TotalCount"></param>
        private void MakeListPageCount(string StartIdx, string EndIdx, string TotalCount)
        {
            // The text is updated only if at least one argument is non-empty. ReceiveLogResult
            // passes "0" three times for an empty result, which shows "0 ~ 0" and " : 0"; three
            // empty strings would leave the old text in place.
            if (StartIdx != "" || EndIdx != "" || TotalCount != "")
            {
                m_lbListPage.Text = StartIdx + " ~ " + EndIdx;
                m_lbListPageTotalNumber.Text = " : " + TotalCount;
            }

            // The Total label sits below the list view, one label height plus 2 pixels under its
            // bottom edge, so it moves whenever the list view is resized.
            m_lbListPageTotal.Location = new Point(m_lbListPageTotal.Location.X, m_EventSearchListView.Location.Y + m_EventSearchListView.Height + m_lbListPageTotal.Height + 2);
            m_lbListPageTotal.Text = m_CommonLanguage.GetText("IDS_CMS_TOTAL"); //Total
            // The count label is placed straight after the Total label on the same row. That is
            // why Total's text has to be set first: its width feeds this X position.
            m_lbListPageTotalNumber.Location = new Point(m_lbListPageTotal.Location.X + m_lbListPageTotal.Width, m_lbListPageTotal.Location.Y);

            // The paging buttons are placed only outside search mode.
            if (m_bIsSearch == false)
            {
                // The right button follows whichever is wider, the range label or the Total label
                // plus its count, with a 21-pixel gap after it.
                if( m_lbListPage.Width > (m_lbListPageTotal.Width + m_lbListPageTotalNumber.Width))
                {
                    m_btRightList.Location = new Point(m_lbListPage.Location.X + m_lbListPage.Width + 21, m_btRightList.Location.Y);
                }
                else
                {
                    // Without docking, the buttons and range label drop a further 39 pixels. With
                    // docking the offset stays 0.
                    int offset = 0;
                    if (!m_DataCenter.SysInfo.m_bUseDocking) {
                        offset = 39;
                    }
                    // 수치 수정 : Log 페이지넘길 때 화면이 번쩍이는 증상 발생, 위치를 다르게 함.
                    m_btRightList.Location = new Point(m_lbListPageTotalNumber.Location.X + m_lbListPageTotalNumber.Width + 21, m_EventSearchListView.Location.Y + m_EventSearchListView.Height + m_btRightList.Height+offset);
                    m_btLeftList.Location = new Point(m_btLeftList.Location.X, m_EventSearchListView.Location.Y + m_EventSearchListView.Height + m_btRightList.Height+offset);
                    m_lbListPage.Location = new Point(m_lbListPage.Location.X, m_EventSearchListView.Location.Y + m_EventSearchListView.Height + m_btRightList.Height+offset);
                }
            }
        }
        /// <summary>
        /// Opens the modal history dialog for a LogQuery. It is called on a worker thread from
        /// ReceiveLogResult and marshals itself onto the UI thread with Invoke. Invoke is
        /// synchronous, so that worker thread stays blocked until the dialog closes, while
        /// ReceiveLogResult has already returned.
        /// </summary>
        public void ShowHistory(object logquery)
        {
            if (InvokeRequired)
            {
                LogHistoryDelegate deleShowHistory = new LogHistoryDelegate(ShowHistory);
                this.Invoke(deleShowHistory, new object[] {logquery});
                return;
            }

			Thread.Sleep(100);
			// The screen position of the scroll-lock button anchors the dialog: its right edge
			// lines up with the button's right edge, and its top is 28 pixels below the button's
			// top.
			Point pRefPos = this.m_btnScrollLock.PointToScreen(Point.Empty);
            HistoryForm = new LogHistoryForm(this);
            Win32API.MoveWindow(HistoryForm.Handle , pRefPos.X - HistoryForm.Width + this.m_btnScrollLock.Width, pRefPos.Y + 28, HistoryForm.Width, HistoryForm.Height, true);
            HistoryForm.SetSystemInfo(m_DataCenter.SysInfo);
            HistoryForm.StartPosition = FormStartPosition.CenterParent;

            // An argument that is not a LogQuery still gets a dialog, but SetData is never called
            // on it.
            LogQuery queryLog = logquery as LogQuery;
            if( queryLog != null )
            {
                // An empty result is given m_HistoryLog as its only entry, which also changes the
                // caller's query object.
                if (queryLog.m_lstLog.Count == 0)
                {
                    queryLog.m_lstLog.Add(m_HistoryLog);
                }

                HistoryForm.SetData(queryLog);
            }

			// The owner is this form, and the call does not return until the user closes the
			// dialog.
			HistoryForm.ShowDialog(this);
        }

        /// <summary>
        /// daemon 으로 부터 받은 로그 를  ListView 에 등록
        /// </summary>
        /// <param name="LogObj"></param>
        public void ReceiveLogResult(RequestObj LogObj)
        {
            // 예약 보고서 생성에 필요한 정보를 주고 받을때 사용
            // 이벤트 등록이 완료되어 “다음 페이지”를 누른 후 리스트를 화면에 뿌림 
            int Param = LogObj.m_nParam ;

            // Param is read before this check, so the marshalled call reads it again on the UI
            // thread. The value is the same either way.
            if (InvokeRequired)
            {
                Dele_Res dRes = new Dele_Res(ReceiveLogResult);
                this.Invoke(dRes, new object[] {LogObj});
                return;
            }

            // This reads m_lstData[0] with no length check, so the request must carry at least one
            // element. Any payload that is not a LogQuery is ignored.
            if (LogObj.m_lstData[0].GetType() != typeof(LogQuery))
                return;

            LogQuery queryLog = (LogQuery)LogObj.m_lstData[0];

            // A report query returns from inside the try. If it throws, the catch below logs the
            // exception and control falls through to the history and list handling.
            try
            {
                // 예약 보고서 생성인지 판단
                // 1. 니어라인 보고서
                // 2. 예약 보고서
                if (queryLog.m_bReport )
                {
                    SetXmlDocument(queryLog.m_xmlBuffer);
                    // A Param value that is neither Nearline nor Scheduled still loads the XML
                    // buffer but shows and saves nothing.
                    if (Param == (int)eMAKE_XML_REPORT.Nearline)
                    {
                        // 보고서화면 출력 
                        List<BaseUnit> deviceUnit = new List<BaseUnit>();
                        List<BaseUnit> cameraUnit = new List<BaseUnit>();
                        // Server and device channels come first, then cameras are added, so one
                        // list covers every unit whose UID may appear in the report XML.
                        deviceUnit = m_DataCenter.GetChannelList(CHANNEL_TYPE.SERVER | CHANNEL_TYPE.DEVICE);
                        cameraUnit = m_DataCenter.GetChannelList(CHANNEL_TYPE.CAM);

                        deviceUnit.AddRange(cameraUnit);
                        // UIDs in ReportXml are replaced by unit names before the form reads it,
                        // so the displayed report shows names rather than Guids.
                        ReportXml = XMLCenter.ChangeDeviceUIDToName(ReportXml , deviceUnit , m_DataCenter.SysInfo);

                        m_ReportForm = new ReportForm(ref ReportXml , false);
                        m_ReportForm.ShowReport();
                    }
                    else if (Param == (int)eMAKE_XML_REPORT.Scheduled)
                    {
                        string rootPath = CommUtil.GetInstPathRegValue();
                        // The scheduled report always covers the previous month. In January the
                        // year goes back by one and the month becomes reportMonth.December; in any
                        // other month only the month goes back by one.
                        int _year = (DateTime.Now.Month == 1)? DateTime.Now.Year - 1 : DateTime.Now.Year;
                        int _month =  (DateTime.Now.Month==1)? (int)reportMonth.December : DateTime.Now.Month - 1;
                        string path = string.Format(@"{0}\Report\", rootPath);
                        // The month has no zero padding, so for year Y and month 3 the name is
                        // "MonthlyReport_Y3.rtf.html". Dropping the last 5 characters gives
                        // "MonthlyReport_Y3.rtf", and dropping the last 9 and adding ".pdf" gives
                        // "MonthlyReport_Y3.pdf".
                        string file = string.Format("MonthlyReport_{0}{1}.rtf.html", _year.ToString(), _month.ToString());

                        m_ReportForm = new ReportForm(ref ReportXml, true);

                        // A report whose total count is zero is saved through SaveReportWithNoData
                        // to the ".rtf" name only. Otherwise the report is bound, refreshed and
                        // written as HTML, converted to RTF and saved as PDF, in that order.
                        if (m_ReportForm.IsTotalCountZero(ReportXml) == true)
                        {
                            m_ReportForm.SaveReportWithNoData(_year.ToString(), _month.ToString(), string.Format("{0}{1}", path, file.Substring(0, file.Length - 5)));
                        }
                        else
                        {
                            // The binding template path is relative, so it resolves against the
                            // process working directory.
                            m_ReportForm.DataBind(@"System\scheduledreport.xml");
                            m_ReportForm.EnableRTFExtension();
                            m_ReportForm.RefreshReport();
                            m_ReportForm.SaveReportAsHTML( string.Format("{0}{1}", path, file));
                            m_ReportForm.ConvertHTMLtoRTF( string.Format("{0}{1}", path, file));
                            m_ReportForm.SaveReportAsPDF(string.Format("{0}{1}{2}", path, file.Substring(0, file.Length - 9), ".pdf"));
                        }

                        // The history entry is recorded for the first day of the reported month,
                        // in both the no-data and the data case.
                        DateTime dt = new DateTime(_year, _month, 1);
                        m_ScheduledReportMan.SaveScheduledReportGenHistory(dt,
                            SCHEDULE_REPORT_INTERVAL.MONTHLY);
                    }
                    // Report responses never reach the list view below.
                    return;
                }
            }
            catch (Exception ex)
            {
                // The message text is kept as it stands and carries the command number and the
                // exception message.
                System.Diagnostics.Trace.WriteLine(string.Format("[EXCEPTION] OnResponseEx의 OnResponse(CMD:{0})에서 예외발생!, {1}", LogObj.m_nCommand, ex.Message));
            }

            // A history query is shown on a new thread so that this UI-thread call can return at
            // once. ShowHistory then marshals itself back onto the UI thread.
            if (queryLog.m_bHistory == true)
            {
                Thread threadshowHistory = new Thread(new ParameterizedThreadStart(ShowHistory ));
                threadshowHistory.Start(queryLog);
            }
            else
            {
                // An empty page steps m_nPage back by one, but never below 0, so the page counter
                // again points at the page still on screen. The list view is not cleared on this
                // path, so the previous rows stay visible under the message box.
                if (queryLog.m_lstLog.Count == 0)
                {
                    if (m_nPage != 0)
                    {
                        m_nPage--;
                    }

					// The event type tree text is reset and the paging labels show zeros before
					// the no-data message appears.
					m_LogManager.InitEventTypeTreeText();							
					string strZero = 0.ToString();
					MakeListPageCount(strZero , strZero , strZero);
                    Screen currScreen = Screen.FromControl(this);
                    new OneBtnForm(" ", MSG_IMAGE_TYPE.INFORMATION, currScreen, this)
                        { MessageText = m_CommonLanguage.GetText("IDS_CMS_NODATA")}.ShowDialog();
                    return;
                }
                
                // m_bEvtSearched is only ever set to true here; this method never sets it back to
                // false.
                if (queryLog.m_lstResCount.Count > 0)
                {
                    m_bEvtSearched = true;
                }

                m_EventSearchListView.Clear();

                // A page with fewer rows than the query size ends at start + row count. With
                // m_nResCount 100, m_nResStartIndex 2 and 37 rows, the label reads "201 ~ 237".
                if (queryLog.m_lstLog.Count < m_nLogQueryCount)
                {
                    MakeListPageCount(((queryLog.m_nResCount * queryLog.m_nResStartIndex) + 1).ToString(),
                        ((queryLog.m_nResCount * queryLog.m_nResStartIndex) + queryLog.m_lstLog.Count).ToString(),
                        queryLog.m_nTotalCount.ToString());
                }
                else
                {
                    // A full page ends at m_nResCount × (index + 1), so the same page with 100
                    // rows reads "201 ~ 300".
                    MakeListPageCount(((queryLog.m_nResCount * queryLog.m_nResStartIndex) + 1).ToString(),
                        (queryLog.m_nResCount * (queryLog.m_nResStartIndex + 1)).ToString(),
                        queryLog.m_nTotalCount.ToString());
                }
                
                m_nTotalCount = queryLog.m_nTotalCount;
                
                // m_nTotalCount is updated just above, before IsLastPage runs, so the last-page
                // check can use the new total.
                if (IsLastPage())
                {
                    m_btRightList.Enabled = false;
                }
                else
                {
                    m_btRightList.Enabled = true;
                }
                
                if (m_nPage == 0)
                {
                    m_btLeftList.Enabled = false;
                }
                else
                {
                    m_btLeftList.Enabled = true;
                }

                // The event counts and tree text come from m_lstResCount only on the first result
                // after the flag is set. Later pages of the same search keep those counts.
                if (m_bIsFirstReceivedResult)
                {
                    CountEvent(ref this.SearchEvtCount , queryLog);
                    SetEventTypeTreeText();
                    m_bIsFirstReceivedResult = false;
                }

                // Row numbers start at the page start index times the page size, plus 1. For
                // example, start index 2 gives 101.
                SetData(ref m_EventSearchListView, queryLog, (queryLog.m_nResStartIndex * (uint)m_nLogQueryCount) + 1, false);
            }
        }

        /// <summary>
        /// Shows the non-modal form for query results over the limit, marshalling onto the UI
        /// thread with Invoke first when called from another thread.
        /// </summary>
        private void ShowLogQueryOverForm()
        {
            if( InvokeRequired )
            {
                DeleBtnUIEnable dBtnUI = new DeleBtnUIEnable(ShowLogQueryOverForm);
                this.Invoke(dBtnUI , new object[] {});
                return;
            }
            this.m_frmLogQueryResultOver.Show();
        }

		/// <summary>
		/// Rebuilds the per-type counts from a query's m_lstResCount. Counts are taken from each
		/// entry's m_nCount, and the confirmed count is m_nCount − m_nNewCount; for example, 10
		/// events with 3 new give 7 confirmed.
		/// </summary>
		private void CountEvent(ref CountingEvent target , LogQuery logquery)
		{
			// Only target is cleared, while the updates below go to this.SearchEvtCount. The call
			// in ReceiveLogResult passes this.SearchEvtCount, so there both are the same object.
			target.ClearAll();
			for (int index = 0; index < logquery.m_lstResCount.Count; index++)
			{
				// An event type with no entry in EvtTable adds nothing at all.
				EventInfo info =  m_DataCenter.EvtTable.Get(logquery.m_lstResCount[index].m_nType);
				if (info != null)
				{
					if (((UNIT_TYPE)info.m_nUnitType == UNIT_TYPE.CAM ||
						(UNIT_TYPE)info.m_nUnitType == UNIT_TYPE.SENSOR ||
						(UNIT_TYPE)info.m_nUnitType == UNIT_TYPE.RELAY ||
						(UNIT_TYPE)info.m_nUnitType == UNIT_TYPE.SUBRECEIVER ||
                        (UNIT_TYPE)info.m_nUnitType == UNIT_TYPE.SAFETYSENSOR||
                        (UNIT_TYPE)info.m_nUnitType == UNIT_TYPE.SAFETYALARM||
                        (UNIT_TYPE)info.m_nUnitType == UNIT_TYPE.SAFETYSENSOR_MINI ||
                        (UNIT_TYPE)info.m_nUnitType == UNIT_TYPE.CATEGORYSEARCH
						))
					{
                        // The device-system count is added only for camera, sensor, relay,
                        // sub-receiver, safety and category-search unit types, and only when the
                        // new count does not exceed the total, so the difference is not negative.
                        int nTemp = (int)(logquery.m_lstResCount[index].m_nCount - logquery.m_lstResCount[index].m_nNewCount);
                        if (nTemp >= 0)
                        {
                            this.SearchEvtCount.SetDeviceSystemCount(logquery.m_lstResCount[index].m_nCount, logquery.m_lstResCount[index].m_nCount - logquery.m_lstResCount[index].m_nNewCount);
                        }
					}

					// Every known type is also counted by log type and unit type, whatever its
					// unit type.
					this.SearchEvtCount.SetCount(info.m_nLogType, info.m_nUnitType, logquery.m_lstResCount[index].m_nCount, logquery.m_lstResCount[index].m_nCount - logquery.m_lstResCount[index].m_nNewCount);
				}
			}            
		}

        /// <summary>
        /// Converts each Log in source into one list row, or into a CSV line when target is
        /// disabled. Rows are numbered from nStartIndex, and an index of 0 is treated as 1. The
        /// history flag only makes every row black instead of using the per-type event color.
        /// </summary>
        public void SetData(ref DataListViewEx target, LogQuery source, uint nStartIndex, bool bHistory)
        {
            uint nIndex = nStartIndex;
            if (nIndex == 0)
                nIndex = 1;

            try
            {
                // The number of logs received is stored before conversion, so it includes logs
                // that are skipped below.
                m_nLastGetLogCount = source.m_lstLog.Count;
                for (int i = 0; i < source.m_lstLog.Count; i++)
                {
                    Log info = source.m_lstLog[i];
                    // Escaped "\r\n" text is turned into real line breaks for the list view. For
                    // CSV output (disabled target) it is removed, so each record stays on a single
                    // line.
                    if (info.m_strDescription != "")
                    {
                        if (target.Enabled)
                        {
                            info.m_strDescription = info.m_strDescription.Replace("\\r\\n", "\r\n");
                        }
                        else
                        {
                            info.m_strDescription = info.m_strDescription.Replace("\\r\\n", "");
                        }
                    }

                    // A log that gives no tag object is skipped and does not use up a row number,
                    // so numbers stay contiguous.
                    EventLogTagObj tagObj = InsertEvents.GetEventLogTagObj(info, nIndex, true);

                    if (tagObj != null)
                    {
                        string description = tagObj.Description;

                        ParseMqEvent.GetDescription(tagObj.m_evtExternalObj as MQ_Event, ref description);

                        tagObj.Description = description;

                        object[] listItem;
                        // When the type is not in EvtTable, no row is produced, but the row number
                        // still advances at the end of this block.
                        EventInfo eventInfo = m_DataCenter.EvtTable.Get(tagObj.m_nType);

                        if (eventInfo != null)
                        {
                            // User and log unit types get null in the device-time column; all
                            // other types carry the device occurrence time. Both arrays have 13
                            // columns in the same order.
                            if (eventInfo.m_nUnitType == UNIT_TYPE.USER
                                || (UNIT_TYPE)eventInfo.m_nUnitType == UNIT_TYPE.LOG
                                )
                            {
                                listItem = new object[]{tagObj.EvtNumber ,
                                                tagObj.SystemName ,
                                                tagObj.m_strStatusText,	// 상태
                                                tagObj.m_nType ,
                                                eventInfo.m_nPriority,
                                                tagObj.DeviceName ,
                                                tagObj.m_strUser,	// 사용자
                                                tagObj.DtOccurrencePCTime ,
                                                null ,
                                                tagObj.DtConfirmTime ,
                                                tagObj.ConfirmDescription ,
                                                tagObj.Keyword ,
                                                tagObj.Description
                                 };
                            }
                            else
                            {
                                listItem = new object[]{tagObj.EvtNumber ,
							                    tagObj.SystemName ,
							                    tagObj.m_strStatusText,	// 상태
							                    tagObj.m_nType ,
							                    eventInfo.m_nPriority,
							                    tagObj.DeviceName ,
							                    tagObj.m_strUser,	// 사용자
							                    tagObj.DtOccurrencePCTime ,
							                    tagObj.DtOccurrenceDeviceTime ,
							                    tagObj.DtConfirmTime ,
							                    tagObj.ConfirmDescription ,
							                    tagObj.Keyword ,
							                    tagObj.Description
							                 };
                            }
                            if (listItem != null)
                            {
                                if (target.Enabled)
                                {
                                    Color textColor = new Color();
                                    if (bHistory == false)
                                    {
                                        textColor = EventCommonLib.GetEventColor(tagObj.m_nType);
                                    }
                                    else
                                    {
                                        textColor = Color.Black;
                                    }

                                    // The insert flag is true only for the last log of the batch.
                                    if (i == source.m_lstLog.Count - 1)
                                    {
                                        target.Insert(listItem, tagObj, true, textColor);
                                    }
                                    else
                                    {
                                        target.Insert(listItem, tagObj, false, textColor);
                                    }
                                }
                                else
                                {
                                    // In CSV mode each log is also added to m_CountEventreport,
                                    // and the event type is written in its display language rather
                                    // than as a number.
                                    m_CountEventreport.AddLog(info);
                                    string _strEvtTypeLang = EventCommonLib.ConvertEventTypeLanguage(tagObj.m_nType);
                                    InsertCSVWriter(listItem, _strEvtTypeLang);
                                }
                            }
                        }
                        nIndex++;
                    }
                }

                // The backup form gets the report counts accumulated so far. The same object is
                // passed each time, so counts from earlier calls that were never cleared stay in
                // it.
                if (m_frmEventLogBackup != null)
                {
                    m_frmEventLogBackup.SetCountingEvent(this.m_CountEventreport);
                }
            }
            catch (NullReferenceException nEx)
            {
                // A null reference ends the loop early. Rows already inserted remain, and the
                // backup form is not updated.
                System.Diagnostics.Trace.WriteLine(nEx.Message.ToString());
            }
        }
      
        /// <summary>
        /// 장치에 속한 센서와 릴레이의 유니크번호 목록을 반환
        /// </summary>
        /// <param name="DeviceUID"></param>
        /// <returns></returns>
        private List<Guid> GetAlarmSensorFromDevice(Guid DeviceUID)
        {
            // Returns the UIDs of the device's direct sub-channels whose exact runtime type is
            // Sensor or Relay. Because the check uses GetType(), subclasses of those types are
            // left out. A device with no sub-channels gives an empty list.
            List<Guid> DeviceUIDs = new List<Guid>();
            List<BaseUnit> lstOutUnit = new List<BaseUnit>();
            m_DataCenter.GetSubChannels(DeviceUID, ref lstOutUnit);

            for (int i = 0; i < lstOutUnit.Count; i++)
            {
                if ((lstOutUnit[i].GetType() == typeof(CommonLib.Channels.Sensor)) ||
                    (lstOutUnit[i].GetType() == typeof(CommonLib.Channels.Relay)))
                    DeviceUIDs.Add(lstOutUnit[i].Uuid);
            }

            return DeviceUIDs;
        }

        /// <summary>
        /// 리스트 합침
        /// </summary>
        /// <param name="lstDeviceUID1"></param>
        /// <param name="lstDeviceUID2"></param>
        /// <param name="lstDeviceUID3"></param>
        /// <param name="lstDeviceUID4"></param>
        /// <param name="DeviceUIDs"></param>
        /// <returns></returns>
        public List<Guid> CombineDeviceUIDList(List<Guid> lstDeviceUID1, List<Guid> lstDeviceUID2, List<Guid> lstDeviceUID3, List<Guid> lstDeviceUID4, ref List<Guid> DeviceUIDs)
        {
            List<Guid> tempList = new List<Guid>();
            // Every entry of the first list is appended without a duplicate check, so duplicates
            // inside it, or ones already in DeviceUIDs, are kept.
            for (int i = 0; i < lstDeviceUID1.Count; i++)
            {
                DeviceUIDs.Add(lstDeviceUID1[i]);
            }
            // Entries from lists 2 to 4 are appended only when DeviceUIDs does not already hold
            // them, so DeviceUIDs ends up with the union in first-seen order.
            for (int i = 0; i < lstDeviceUID2.Count; i++)
            {
                if (DeviceUIDs.Contains(lstDeviceUID2[i]) == false)
                {
                    DeviceUIDs.Add(lstDeviceUID2[i]);
                }
            }
            for (int i = 0; i < lstDeviceUID3.Count; i++)
            {
                if (DeviceUIDs.Contains(lstDeviceUID3[i]) == false)
                {
                    DeviceUIDs.Add(lstDeviceUID3[i]);
                }
            }
            for (int i = 0; i < lstDeviceUID4.Count; i++)
            {
                if (DeviceUIDs.Contains(lstDeviceUID4[i]) == false)
                {
                    DeviceUIDs.Add(lstDeviceUID4[i]);
                }
            }

            // The second pass collects the UIDs that are present in all four lists. For example,
            // lists {A,B}, {A}, {A,C} and {A} give {A}.
            for (int i = 0; i < lstDeviceUID1.Count; i++)
            {
                if (((lstDeviceUID2.Contains(lstDeviceUID1[i])) && (lstDeviceUID3.Contains(lstDeviceUID1[i]))) && (lstDeviceUID4.Contains(lstDeviceUID1[i])))
                {
                    tempList.Add(lstDeviceUID1[i]);
                    // Each common UID is removed from lists 2 to 4, changing the caller's lists.
                    // Remove deletes only the first occurrence, and list 1 is left as it is.
                    lstDeviceUID2.Remove(lstDeviceUID1[i]);
                    lstDeviceUID3.Remove(lstDeviceUID1[i]);
                    lstDeviceUID4.Remove(lstDeviceUID1[i]);
                }
            }

            // The return value is the intersection, while the union comes back through DeviceUIDs.
            // If any list is empty, the intersection is empty.
            return tempList;
        }

        #endregion
    }
}
