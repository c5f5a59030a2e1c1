/*
 * Saves and loads event-search query presets as XML files in the folder returned by
 * CommUtil.GetDBPath, and pushes a loaded query back into the side-menu trees and search-panel
 * controls. There are two files. ConsoleLogQueryPreset.xml holds named presets keyed by Index.
 * ConsoleLogQueryEventViewerPreset.xml holds exactly two items: a realtime query at position 0 and
 * a search query at position 1. Saving builds a LogQuery from the checked trees and panel fields,
 * converts it with EventCommonLib.ConvertLogQuery, merges it into the deserialized document and
 * rewrites the whole file. Loading reads the same file in the same layout and, depending on the
 * index, restores the event-viewer state, fills the preset tree, or applies one preset through
 * ApplyLogQueryDataToUI. The methods share m_bIsLoadPreset, m_XmlLogQueryItem, m_nEventPresetIndex
 * and m_SearchEventShowInfo.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;

using CommonLib;
using CommonLib.Control;
using CommonCustomControlLib;
using CommonModuleLib;
using CommonMessageForms;

namespace DllEventViewMan
{
    /// <summary>
    /// Event를 검색하는 객체
    /// </summary>
    public partial class EventViewMan : DockingCustomForm
    {
        #region private Event Search Preset
        /// <summary>
        /// Saves the current search settings as a preset, or runs a relative-time search when index
        /// is negative. Returns true on success and false when the time range is rejected or any
        /// exception occurs. visibleMsgBox picks both the target file and whether the time range is
        /// validated: true means the named-preset file, false means the event-viewer file.
        /// </summary>
        private bool EvtSearchPanel_savePreset(int index, bool visibleMsgBox)
        {
            // Records the mode in a field before any early return, so later code sees which mode
            // the last call used, even for the negative-index search.
            m_bVisibleMsgBox = visibleMsgBox;
            // A negative index is an hour offset, not a preset key, and nothing is written to
            // disk. For example, index -6 at 14:30:00 sets end to 14:30:00 and start to 08:30:00
            // on the same day. Index -24 moves the start back one calendar day.
            if (index < 0)
            {
                m_LiveSideMenu.EvtSearchPanel.SetEndTimeCalendar(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                m_LiveSideMenu.EvtSearchPanel.SetEndTimeDateTime(DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);

                // AddHours(index) with a negative index moves backward, so the start always lands
                // before the end.
                m_LiveSideMenu.EvtSearchPanel.SetStartTimeCalendar(DateTime.Now.AddHours(index).Year, DateTime.Now.AddHours(index).Month, DateTime.Now.AddHours(index).Day);
                m_LiveSideMenu.EvtSearchPanel.SetStartTimeDateTime(DateTime.Now.AddHours(index).TimeOfDay.Hours, DateTime.Now.AddHours(index).TimeOfDay.Minutes, DateTime.Now.AddHours(index).TimeOfDay.Seconds);

                // Runs the search immediately with null sender and args, using the range just
                // placed in the panel.
                EventSearch_Click(null, null);
                return true;
            }

            try
            {
                // The panel's current start and end are read for validation only. The times that
                // get saved come from m_formEventPreset further down.
                DateTime beginTime = m_LiveSideMenu.EvtSearchPanel.GetStartTime();
                DateTime endTime = m_LiveSideMenu.EvtSearchPanel.GetEndTime();

                // The begin-before-end check applies only in the named-preset mode. A reversed
                // range clears m_bEvtSearched, shows the localized message and returns false
                // without touching the file.
                if (visibleMsgBox && beginTime > endTime)
                {
                    m_bEvtSearched = false;
                    OneBtnForm oneBtnForm = new OneBtnForm(" ", CommonMessageForms.MSG_IMAGE_TYPE.INFORMATION, Screen.FromControl(this), this);
                    oneBtnForm.MessageText = m_CommonLanguage.GetText("IDS_CMS_TIMELIMIT");
                    oneBtnForm.ShowDialog();
                    return false;
                }

                string filePath = "";
                filePath = CommUtil.GetDBPath();
                // Named presets accumulate in one file. The event-viewer file is deleted first, so
                // the read below finds no file and the method always rebuilds that file's two-item
                // layout from scratch.
                if (visibleMsgBox)
                {
                    filePath += @"\ConsoleLogQueryPreset.xml";
                }
                else
                {
                    filePath += @"\ConsoleLogQueryEventViewerPreset.xml";
                    File.Delete(filePath);
                }

                //Read
                XmlDocument doc = new XmlDocument();
                // A null XmlResolver stops XmlDocument from resolving external resources while
                // loading the file.
                doc.XmlResolver = null;
                LogQueryXmlDoc logQueryDoc = null;
                string xmlData = "";
                // When the file is missing, or deserialization yields null, an empty
                // LogQueryXmlDoc is used, and the code below treats it as having no items.
                if (File.Exists(filePath))
                {
                    doc.Load(filePath);
                    xmlData = doc.InnerXml;
                    logQueryDoc = (LogQueryXmlDoc)XmlLib.XMLSerializeManager.DeserializeObject<LogQueryXmlDoc>(xmlData);
                }

                if (logQueryDoc == null)
                {
                    logQueryDoc = new LogQueryXmlDoc();
                }

                #region get query data

                // The query is built from the panel, and its device list is then replaced with the
                // union of the four side-menu trees.
                LogQuery query = MakeLogQuery(false);

                List<Guid> lstChkDevice = new List<Guid>();
                List<Guid> lstChildChkDevice = new List<Guid>();
                // DeviceSelectionCheck returns the checked top-level entries and fills the ref
                // list with checked children. Only the returned list is merged below.
                lstChkDevice = DeviceSelectionCheck(m_LiveSideMenu.CustomDeviceTreeview.treeView.Nodes, ref lstChildChkDevice);

                List<Guid> lstAlarmChkDevice = new List<Guid>();
                List<Guid> lstAlarmChildChkDevice = new List<Guid>();
                lstAlarmChkDevice = DeviceSelectionCheck(m_LiveSideMenu.CustomAlarmTreeview.treeView.Nodes, ref lstAlarmChildChkDevice);

                List<Guid> lstSensorChkDevice = new List<Guid>();
                List<Guid> lstSensorChildChkDevice = new List<Guid>();
                lstSensorChkDevice = DeviceSelectionCheck(m_LiveSideMenu.CustomSensorTreeView.treeView.Nodes, ref lstSensorChildChkDevice);

                List<Guid> lstEposChkDevice = new List<Guid>();
                List<Guid> lstEposChildChkDevice = new List<Guid>();
                lstEposChkDevice = DeviceSelectionCheck(m_LiveSideMenu.CustomPosTreeview.treeView.Nodes, ref lstEposChildChkDevice);

                // Device-tree entries are copied as they come. Alarm, sensor and POS entries are
                // added only if not already present, so the first occurrence keeps its place. For
                // example, devices {A,B} plus alarms {B,C} gives {A,B,C}.
                query.m_lstDevUuid.Clear();

                for (int nDeviceCount = 0; nDeviceCount < lstChkDevice.Count; nDeviceCount++)
                {
                    query.m_lstDevUuid.Add(lstChkDevice[nDeviceCount]);
                }

                for (int nAlarmCount = 0; nAlarmCount < lstAlarmChkDevice.Count; nAlarmCount++)
                {
                    if (!query.m_lstDevUuid.Contains(lstAlarmChkDevice[nAlarmCount]))
                    {
                        query.m_lstDevUuid.Add(lstAlarmChkDevice[nAlarmCount]);
                    }
                }

                for (int nSensorCount = 0; nSensorCount < lstSensorChkDevice.Count; nSensorCount++)
                {
                    if (!query.m_lstDevUuid.Contains(lstSensorChkDevice[nSensorCount]))
                    {
                        query.m_lstDevUuid.Add(lstSensorChkDevice[nSensorCount]);
                    }
                }

                for (int nEposCount = 0; nEposCount < lstEposChkDevice.Count; nEposCount++)
                {
                    if (!query.m_lstDevUuid.Contains(lstEposChkDevice[nEposCount]))
                    {
                        query.m_lstDevUuid.Add(lstEposChkDevice[nEposCount]);
                    }
                }

                // The item for a named preset carries the preset form's name, the day offsets and
                // the full start and end date-times. On load only the day offsets and the time of
                // day are used, together with the end-time year check.
                LogQueryXmlItem xmlLogQueryItem = new LogQueryXmlItem();
                xmlLogQueryItem.Index = index;
                xmlLogQueryItem.strName = m_formEventPreset.m_StrName;

                // ConvertLogQuery is called here in the LogQuery-to-XML direction. The load method
                // calls an overload going the other way.
                xmlLogQueryItem.LogQueryXml = EventCommonLib.ConvertLogQuery(query);

                xmlLogQueryItem.LogQueryXml.StartDay = m_formEventPreset.m_nStartDay;
                xmlLogQueryItem.LogQueryXml.TIME_START = new LogQueryXmlTIME_START();
                xmlLogQueryItem.LogQueryXml.TIME_START.Year = m_formEventPreset.m_dtStartDate.Year;
                xmlLogQueryItem.LogQueryXml.TIME_START.Month = m_formEventPreset.m_dtStartDate.Month;
                xmlLogQueryItem.LogQueryXml.TIME_START.Day = m_formEventPreset.m_dtStartDate.Day;
                xmlLogQueryItem.LogQueryXml.TIME_START.Hour = m_formEventPreset.m_dtStartDate.Hour;
                xmlLogQueryItem.LogQueryXml.TIME_START.Minute = m_formEventPreset.m_dtStartDate.Minute;
                xmlLogQueryItem.LogQueryXml.TIME_START.Second = m_formEventPreset.m_dtStartDate.Second;

                xmlLogQueryItem.LogQueryXml.EndDay = m_formEventPreset.m_nEndDay;
                xmlLogQueryItem.LogQueryXml.TIME_END = new LogQueryXmlTIME_END();
                xmlLogQueryItem.LogQueryXml.TIME_END.Year = m_formEventPreset.m_dtEndDate.Year;
                xmlLogQueryItem.LogQueryXml.TIME_END.Month = m_formEventPreset.m_dtEndDate.Month;
                xmlLogQueryItem.LogQueryXml.TIME_END.Day = m_formEventPreset.m_dtEndDate.Day;
                xmlLogQueryItem.LogQueryXml.TIME_END.Hour = m_formEventPreset.m_dtEndDate.Hour;
                xmlLogQueryItem.LogQueryXml.TIME_END.Minute = m_formEventPreset.m_dtEndDate.Minute;
                xmlLogQueryItem.LogQueryXml.TIME_END.Second = m_formEventPreset.m_dtEndDate.Second;

                #endregion

                bool bAddIndex = false;
                // A document with no items is created fresh. Every other document is updated in
                // place by Index or extended by one item.
                if (logQueryDoc.LogQueryXmlItem == null)
                {
                    // Event-viewer mode writes two fixed slots: slot 0 is the realtime query with
                    // Index 1, and slot 1 is the search query with Index 22. The load method reads
                    // them back by position in that order. The named, dated xmlLogQueryItem is not
                    // stored in this mode.
                    if (!visibleMsgBox)
                    {
                        // realtime log 조회 item
                        LogQuery realtimeLogQuerry = new LogQuery();
                        // On the realtime tab, the panel's current selections become the realtime
                        // query. The search query is then rebuilt from the remembered
                        // m_SearchEventShowInfo, so both tabs' states are kept.
                        if (m_bSeclectedRealtimeTab)
                        {
                            for (int nChkEvtTypeCount = 0; nChkEvtTypeCount < query.m_lstEvtTypeInfo.Count; nChkEvtTypeCount++)
                            {
                                realtimeLogQuerry.m_lstEvtTypeInfo.Add(query.m_lstEvtTypeInfo[nChkEvtTypeCount]);
                            }

                            for (int nDeviceCount = 0; nDeviceCount < query.m_lstDevUuid.Count; nDeviceCount++)
                            {
                                realtimeLogQuerry.m_lstDevUuid.Add(query.m_lstDevUuid[nDeviceCount]);
                            }

                            // Event types and devices of query are replaced wholesale here. Each
                            // stored UID string goes through Guid.Parse, and a malformed string
                            // throws. The outer catch then returns false and nothing is written,
                            // even though the file was already deleted.
                            query.m_lstEvtTypeInfo.Clear();
                            for (int nChkEvtTypeCount = 0; nChkEvtTypeCount < m_SearchEventShowInfo.m_listCheckStatus.Count; nChkEvtTypeCount++)
                            {
                                LogQuery.LogTypeInfo logquery = new LogQuery.LogTypeInfo();
                                logquery.m_nType = m_SearchEventShowInfo.m_listCheckStatus[nChkEvtTypeCount];
                                query.m_lstEvtTypeInfo.Add(logquery);
                            }

                            // The four UID lists are merged in the order alarm, sensor, camera,
                            // POS, skipping duplicates, so the saved search query has one flat
                            // device list.
                            query.m_lstDevUuid.Clear();
                            for (int nDeviceCount = 0; nDeviceCount < m_SearchEventShowInfo.m_listCheckedAlarmUID.Count; nDeviceCount++)
                            {
                                if (!query.m_lstDevUuid.Contains(Guid.Parse(m_SearchEventShowInfo.m_listCheckedAlarmUID[nDeviceCount])))
                                {
                                    query.m_lstDevUuid.Add(Guid.Parse(m_SearchEventShowInfo.m_listCheckedAlarmUID[nDeviceCount]));
                                }
                            }

                            for (int nDeviceCount = 0; nDeviceCount < m_SearchEventShowInfo.m_listCheckedSensorUID.Count; nDeviceCount++)
                            {
                                if (!query.m_lstDevUuid.Contains(Guid.Parse(m_SearchEventShowInfo.m_listCheckedSensorUID[nDeviceCount])))
                                {
                                    query.m_lstDevUuid.Add(Guid.Parse(m_SearchEventShowInfo.m_listCheckedSensorUID[nDeviceCount]));
                                }
                            }

                            for (int nDeviceCount = 0; nDeviceCount < m_SearchEventShowInfo.m_listCheckedUID.Count; nDeviceCount++)
                            {
                                if (!query.m_lstDevUuid.Contains(Guid.Parse(m_SearchEventShowInfo.m_listCheckedUID[nDeviceCount])))
                                {
                                    query.m_lstDevUuid.Add(Guid.Parse(m_SearchEventShowInfo.m_listCheckedUID[nDeviceCount]));
                                }
                            }

                            for (int nDeviceCount = 0; nDeviceCount < m_SearchEventShowInfo.m_listCheckedEposUID.Count; nDeviceCount++)
                            {
                                if (!query.m_lstDevUuid.Contains(Guid.Parse(m_SearchEventShowInfo.m_listCheckedEposUID[nDeviceCount])))
                                {
                                    query.m_lstDevUuid.Add(Guid.Parse(m_SearchEventShowInfo.m_listCheckedEposUID[nDeviceCount]));
                                }
                            }
                        }
                        else
                        {
                            // On the other tab, the panel's query stays as the search query, and
                            // the realtime query is rebuilt from m_LiveEventShowInfo with the same
                            // type copy and deduplicated four-list merge.
                            for (int nChkEvtTypeCount = 0; nChkEvtTypeCount < m_LiveEventShowInfo.m_listCheckStatus.Count; nChkEvtTypeCount++)
                            {
                                LogQuery.LogTypeInfo logquery = new LogQuery.LogTypeInfo();
                                logquery.m_nType = m_LiveEventShowInfo.m_listCheckStatus[nChkEvtTypeCount];
                                realtimeLogQuerry.m_lstEvtTypeInfo.Add(logquery);
                            }

                            for (int nDeviceCount = 0; nDeviceCount < m_LiveEventShowInfo.m_listCheckedAlarmUID.Count; nDeviceCount++)
                            {
                                if (!realtimeLogQuerry.m_lstDevUuid.Contains(Guid.Parse(m_LiveEventShowInfo.m_listCheckedAlarmUID[nDeviceCount])))
                                {
                                    realtimeLogQuerry.m_lstDevUuid.Add(Guid.Parse(m_LiveEventShowInfo.m_listCheckedAlarmUID[nDeviceCount]));
                                }
                            }

                            for (int nDeviceCount = 0; nDeviceCount < m_LiveEventShowInfo.m_listCheckedSensorUID.Count; nDeviceCount++)
                            {
                                if (!realtimeLogQuerry.m_lstDevUuid.Contains(Guid.Parse(m_LiveEventShowInfo.m_listCheckedSensorUID[nDeviceCount])))
                                {
                                    realtimeLogQuerry.m_lstDevUuid.Add(Guid.Parse(m_LiveEventShowInfo.m_listCheckedSensorUID[nDeviceCount]));
                                }
                            }

                            for (int nDeviceCount = 0; nDeviceCount < m_LiveEventShowInfo.m_listCheckedUID.Count; nDeviceCount++)
                            {
                                if (!realtimeLogQuerry.m_lstDevUuid.Contains(Guid.Parse(m_LiveEventShowInfo.m_listCheckedUID[nDeviceCount])))
                                {
                                    realtimeLogQuerry.m_lstDevUuid.Add(Guid.Parse(m_LiveEventShowInfo.m_listCheckedUID[nDeviceCount]));
                                }
                            }

                            for (int nDeviceCount = 0; nDeviceCount < m_LiveEventShowInfo.m_listCheckedEposUID.Count; nDeviceCount++)
                            {
                                if (!realtimeLogQuerry.m_lstDevUuid.Contains(Guid.Parse(m_LiveEventShowInfo.m_listCheckedEposUID[nDeviceCount])))
                                {
                                    realtimeLogQuerry.m_lstDevUuid.Add(Guid.Parse(m_LiveEventShowInfo.m_listCheckedEposUID[nDeviceCount]));
                                }
                            }
                        }

                        if (logQueryDoc.LogQueryXmlItem == null)
                        {
                            logQueryDoc.LogQueryXmlItem = new LogQueryXmlItem[2];
                        }
                        
                        // The two slots are assigned by position. Swapping them would make the
                        // load side read the realtime and search queries the wrong way round.
                        LogQueryXmlItem xmlRealtimeLogItem = new LogQueryXmlItem();
                        xmlRealtimeLogItem.Index = 1;
                        xmlRealtimeLogItem.LogQueryXml = EventCommonLib.ConvertLogQuery(realtimeLogQuerry);
                        logQueryDoc.LogQueryXmlItem[0] = xmlRealtimeLogItem;

                        LogQueryXmlItem xmlSearchLogItem = new LogQueryXmlItem();
                        xmlSearchLogItem.Index = 22;
                        xmlSearchLogItem.LogQueryXml = EventCommonLib.ConvertLogQuery(query);
                        logQueryDoc.LogQueryXmlItem[1] = xmlSearchLogItem;
                    }
                    else
                    {
                        // Named-preset mode with an empty document starts a one-item array holding
                        // the new preset.
                        logQueryDoc.LogQueryXmlItem = new LogQueryXmlItem[1];

                        logQueryDoc.LogQueryXmlItem[0] = xmlLogQueryItem;
                    }

                    // Marks the document as complete, so the append branch below is skipped and
                    // the document is serialized as built.
                    bAddIndex = true;
                }
                else
                {
                    // Only the first item with a matching Index is overwritten, and only its name
                    // and query change. If no item matches, bAddIndex stays false and the preset
                    // is appended.
                    for (int nIndex = 0; nIndex < logQueryDoc.LogQueryXmlItem.Length; nIndex++)
                    {
                        if (logQueryDoc.LogQueryXmlItem[nIndex].Index == index)
                        {
                            logQueryDoc.LogQueryXmlItem[nIndex].strName = xmlLogQueryItem.strName;
                            logQueryDoc.LogQueryXmlItem[nIndex].LogQueryXml = xmlLogQueryItem.LogQueryXml;
                            bAddIndex = true;
                            break;
                        }
                    }
                }

                // Arrays cannot grow, so a new document one slot longer is filled with copies of
                // each existing item's Index, name and query, and the new item goes last. For
                // example, indexes {1,2,4} saving 3 gives {1,2,4,3}, so order is insertion order,
                // not sorted.
                if (!bAddIndex)
                {
                    List<LogQueryXml> lstLogQueryXmlItem = new List<LogQueryXml>();
                    LogQueryXmlDoc xmlLogQueryDoc = new LogQueryXmlDoc();
                    xmlLogQueryDoc.LogQueryXmlItem = new LogQueryXmlItem[logQueryDoc.LogQueryXmlItem.Length + 1];

                    // A freshly allocated array holds nulls, so each slot gets a new
                    // LogQueryXmlItem before its fields are copied.
                    for (int nIndex = 0; nIndex < logQueryDoc.LogQueryXmlItem.Length; nIndex++)
                    {
                        if (xmlLogQueryDoc.LogQueryXmlItem[nIndex] == null)
                        {
                            xmlLogQueryDoc.LogQueryXmlItem[nIndex] = new LogQueryXmlItem();
                        }
                        xmlLogQueryDoc.LogQueryXmlItem[nIndex].Index = logQueryDoc.LogQueryXmlItem[nIndex].Index;
                        xmlLogQueryDoc.LogQueryXmlItem[nIndex].strName = logQueryDoc.LogQueryXmlItem[nIndex].strName;
                        xmlLogQueryDoc.LogQueryXmlItem[nIndex].LogQueryXml = logQueryDoc.LogQueryXmlItem[nIndex].LogQueryXml;
                    }

                    if (xmlLogQueryDoc.LogQueryXmlItem[xmlLogQueryDoc.LogQueryXmlItem.Length - 1] == null)
                    {
                        xmlLogQueryDoc.LogQueryXmlItem[xmlLogQueryDoc.LogQueryXmlItem.Length - 1] = new LogQueryXmlItem();
                    }
                    xmlLogQueryDoc.LogQueryXmlItem[xmlLogQueryDoc.LogQueryXmlItem.Length - 1].Index = xmlLogQueryItem.Index;
                    xmlLogQueryDoc.LogQueryXmlItem[xmlLogQueryDoc.LogQueryXmlItem.Length - 1].strName = xmlLogQueryItem.strName;
                    xmlLogQueryDoc.LogQueryXmlItem[xmlLogQueryDoc.LogQueryXmlItem.Length - 1].LogQueryXml = xmlLogQueryItem.LogQueryXml;

                    // The serializer returns bytes, which are decoded as UTF-8 into the string
                    // that is then written.
                    byte[] bytData = XmlLib.XMLSerializeManager.SerializeObject<LogQueryXmlDoc>(xmlLogQueryDoc);
                    xmlData = System.Text.Encoding.UTF8.GetString(bytData);
                }
                else
                {
                    byte[] bytData = XmlLib.XMLSerializeManager.SerializeObject<LogQueryXmlDoc>(logQueryDoc);
                    xmlData = System.Text.Encoding.UTF8.GetString(bytData);
                }

                FileStream fs;

                // The file is deleted, then recreated with FileMode.Create, so the new text fully
                // replaces the old content.
                File.Delete(filePath);

                fs = new FileStream(filePath, FileMode.Create, FileAccess.Write);

                StreamWriter w = new StreamWriter(fs);

                // StreamWriter uses UTF-8 by default, matching how the bytes were decoded above.
                w.Write(xmlData);
                w.Close();
                fs.Close();

                w.Dispose();
                fs.Dispose();

                fs = null;
                w = null;

                return true;
            }
            catch (System.Exception e)
            {
                // Any exception during reading, parsing, Guid parsing or writing is swallowed and
                // reported only as false.
                return false;
            }
        }

        /// <summary>
        /// Loads presets from disk. Index -1 restores the event-viewer file's two queries into
        /// m_SearchEventShowInfo and, when bApplyUI is set, into the controls. Index 0 appends
        /// every named preset to m_EventPresetTree and sets m_nEventPresetIndex. Any other index
        /// finds that preset and optionally applies it with a recomputed time range. Returns false
        /// on a missing file, an empty document, an unknown index, an exception, or a reentrant
        /// call.
        /// </summary>
        private bool EvtSearchPanel_loadPreset(int index, bool bApplyUI)
        {
            // Reentrancy guard. A load started while another is in progress (for example from
            // a UI event raised by ApplyLogQueryDataToUI) returns false and leaves the flag set.
            // The finally block clears the flag of the load that set it, including on early returns.
            if (m_bIsLoadPreset)
            {
                return false;
            }
            try
            {
                // The flag is set inside try so that the finally block always clears it, whichever
                // return is taken.
                m_bIsLoadPreset = true;
                string filePath = "";
                filePath = CommUtil.GetDBPath();
                // Only -1 reads the event-viewer file. Index 0 and positive indexes read the
                // named-preset file written by the save method in message-box mode.
                if (index == -1)
                {
                    filePath += @"\ConsoleLogQueryEventViewerPreset.xml";
                }
                else
                {
                    filePath += @"\ConsoleLogQueryPreset.xml";
                }

                //Read
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                LogQueryXmlDoc logQueryDoc = null;
                string xmlData = "";
                if (File.Exists(filePath))
                {
                    doc.Load(filePath);
                    xmlData = doc.InnerXml;
                    logQueryDoc = (LogQueryXmlDoc)XmlLib.XMLSerializeManager.DeserializeObject<LogQueryXmlDoc>(xmlData);
                }

                // A missing file leaves logQueryDoc null, so this returns false without touching
                // any UI state.
                if (logQueryDoc == null)
                {
                    return false;
                }

                if (logQueryDoc.LogQueryXmlItem == null)
                {
                    return false;
                }

                // The event-viewer layout is positional. Slot 0 becomes the realtime query and
                // slot 1 the search query, the same order the save method writes them.
                if (index == -1)
                {
                    if (logQueryDoc.LogQueryXmlItem.Length == 0)
                    {
                        return false;
                    }

                    // This ConvertLogQuery overload takes XML data and returns a LogQuery, the
                    // reverse of the call used when saving.
                    LogQuery query = EventCommonLib.ConvertLogQuery(logQueryDoc.LogQueryXmlItem[0].LogQueryXml);
                    LogQuery tmpQuery = EventCommonLib.ConvertLogQuery(logQueryDoc.LogQueryXmlItem[1].LogQueryXml);

                    // The search-tab memory is cleared before refilling, so entries from an
                    // earlier load do not accumulate.
                    m_SearchEventShowInfo.InitAll();
                    // Event types are copied in order. Before one specific type code, an extra
                    // zero-valued type is inserted, so both entries end up in the list.
                    for (int nEvtTypeCount = 0; nEvtTypeCount < tmpQuery.m_lstEvtTypeInfo.Count; nEvtTypeCount++)
                    {
                        if ((uint)tmpQuery.m_lstEvtTypeInfo[nEvtTypeCount].m_nType == 0x00000FB2)     // Tamp쪽UI무시
                            m_SearchEventShowInfo.m_listCheckStatus.Add((LOG_TYPE)0);
                        m_SearchEventShowInfo.m_listCheckStatus.Add(tmpQuery.m_lstEvtTypeInfo[nEvtTypeCount].m_nType);
                    }

                    // If the realtime query contains any of the listed type codes, one zero-valued
                    // type is appended once, and the break stops further additions.
                    // ApplyLogQueryDataToUI treats type zero as also checking the CAMERA_SYSTEM
                    // node.
                    for (int nEvtTypeCount = 0; nEvtTypeCount < query.m_lstEvtTypeInfo.Count; nEvtTypeCount++)
                    {
                        if ((uint)query.m_lstEvtTypeInfo[nEvtTypeCount].m_nType == 0x00000FB2
                            || (uint)query.m_lstEvtTypeInfo[nEvtTypeCount].m_nType == 0x00000FB3
                            || (uint)query.m_lstEvtTypeInfo[nEvtTypeCount].m_nType == 0x00000FB1
                            || (uint)query.m_lstEvtTypeInfo[nEvtTypeCount].m_nType == 0x00000FBA
                            || (uint)query.m_lstEvtTypeInfo[nEvtTypeCount].m_nType == 0x00000FBB
                            || (uint)query.m_lstEvtTypeInfo[nEvtTypeCount].m_nType == 0x00000FBE
                            || (uint)query.m_lstEvtTypeInfo[nEvtTypeCount].m_nType == 0x00000FBF
                            || (uint)query.m_lstEvtTypeInfo[nEvtTypeCount].m_nType == 0x00000FBC
                            || (uint)query.m_lstEvtTypeInfo[nEvtTypeCount].m_nType == 0x00000FBD
                            || (uint)query.m_lstEvtTypeInfo[nEvtTypeCount].m_nType == 0x00000FC0
                            || (uint)query.m_lstEvtTypeInfo[nEvtTypeCount].m_nType == 0x00000FC1
                            || (uint)query.m_lstEvtTypeInfo[nEvtTypeCount].m_nType == 0x00000FC3
                            || (uint)query.m_lstEvtTypeInfo[nEvtTypeCount].m_nType == 0x00000FC2
                            || (uint)query.m_lstEvtTypeInfo[nEvtTypeCount].m_nType == 0x00000FC4
                            || (uint)query.m_lstEvtTypeInfo[nEvtTypeCount].m_nType == 0x00000FC6
                            || (uint)query.m_lstEvtTypeInfo[nEvtTypeCount].m_nType == 0x00000FC5)
                        {
                            CommonLib.Control.LogQuery.LogTypeInfo tmpLogQuery = new CommonLib.Control.LogQuery.LogTypeInfo();
                            tmpLogQuery.m_nType = (CommonLib.LOG_TYPE)0;
                            query.m_lstEvtTypeInfo.Add(tmpLogQuery);
                            break;
                        }
                    }

                    // The saved search query has one merged device list, so each UID is copied
                    // into all four per-tree lists. The tree that originally held it cannot be
                    // recovered.
                    for (int nDeviceCount = 0; nDeviceCount < tmpQuery.m_lstDevUuid.Count; nDeviceCount++)
                    {
                        m_SearchEventShowInfo.m_listCheckedAlarmUID.Add(tmpQuery.m_lstDevUuid[nDeviceCount].ToString());
                        m_SearchEventShowInfo.m_listCheckedSensorUID.Add(tmpQuery.m_lstDevUuid[nDeviceCount].ToString());
                        m_SearchEventShowInfo.m_listCheckedUID.Add(tmpQuery.m_lstDevUuid[nDeviceCount].ToString());
                        m_SearchEventShowInfo.m_listCheckedEposUID.Add(tmpQuery.m_lstDevUuid[nDeviceCount].ToString());
                    }

                    // Confirm status maps to an index: complete gives 1, mark gives 2, ready gives
                    // 3, and anything else gives 0. ApplyLogQueryDataToUI uses the same numbering.
                    if (tmpQuery.m_nStatus == CommonLib.CONFIRM_STATUS.CONFIRM_COMPLETE)
                    {
                        m_SearchEventShowInfo.m_nConfirmIndex = 1;
                    }
                    else if (tmpQuery.m_nStatus == CommonLib.CONFIRM_STATUS.CONFIRM_MARK)
                    {
                        m_SearchEventShowInfo.m_nConfirmIndex = 2;
                    }
                    else if (tmpQuery.m_nStatus == CommonLib.CONFIRM_STATUS.CONFIRM_READY)
                    {
                        m_SearchEventShowInfo.m_nConfirmIndex = 3;
                    }
                    else
                    {
                        m_SearchEventShowInfo.m_nConfirmIndex = 0;
                    }

                    // Keyword bit values 1, 2 and 4 map to indexes 1, 2 and 3. Any other value,
                    // including combinations such as 3, maps to 0.
                    if (tmpQuery.m_nKeyword == 1)
                    {
                        m_SearchEventShowInfo.m_nNormalIndex = 1;    // normal
                    }
                    else if (tmpQuery.m_nKeyword == 2)
                    {
                        m_SearchEventShowInfo.m_nNormalIndex = 2;    // manual
                    }
                    else if (tmpQuery.m_nKeyword == 4)
                    {
                        m_SearchEventShowInfo.m_nNormalIndex = 3;    // emergency
                    }
                    else
                    {
                        m_SearchEventShowInfo.m_nNormalIndex = 0;    // all
                    }

                    m_SearchEventShowInfo.m_strUserLogSearch = tmpQuery.m_strUser;
                    // Stores slot 1's Index, which the save method writes as 22 in this file.
                    m_SearchEventShowInfo.m_nPresetIndex = logQueryDoc.LogQueryXmlItem[1].Index;

                    // Only the realtime query from slot 0 is pushed into the controls. The search
                    // query stays in m_SearchEventShowInfo.
                    if (bApplyUI)
                        ApplyLogQueryDataToUI(query);
                }
                else if (index == 0)
                {
                    // One node is appended per stored preset, in file order, with the Index as the
                    // node UID. The tree is not cleared here, so calling this twice duplicates the
                    // nodes.
                    for (int nIndex = 0; nIndex < logQueryDoc.LogQueryXmlItem.Length; nIndex++)
                    {
                        string strName = logQueryDoc.LogQueryXmlItem[nIndex].strName;
                        string strUID = logQueryDoc.LogQueryXmlItem[nIndex].Index.ToString();
                        InsertDummyTreeNode(ref m_EventPresetTree, strName, strUID);

                        // After the loop this holds the last item's Index, and the increment below
                        // makes it the next index to assign. For example, items {1,2,5} give 6,
                        // while items {5,2} give 3.
                        m_nEventPresetIndex = logQueryDoc.LogQueryXmlItem[nIndex].Index;
                    }

                    // Selects the item whose Index matches the UID of the tree's first node and
                    // keeps it in m_XmlLogQueryItem. It stays unchanged if the tree is empty or
                    // nothing matches.
                    int nFirstNodeIndex = -1;
                    if (m_EventPresetTree.treeView.Nodes.Count != 0)
                    {
                        // The UID was written from an int Index by InsertDummyTreeNode, so
                        // int.Parse reverses it.
                        string strUID = ((CustomTreeView.NodeInfo)m_EventPresetTree.treeView.Nodes[0].Tag).UID;
                        nFirstNodeIndex = int.Parse(strUID);
                    }

                    for (int nIndex = 0; nIndex < logQueryDoc.LogQueryXmlItem.Length; nIndex++)
                    {
                        if (nFirstNodeIndex == logQueryDoc.LogQueryXmlItem[nIndex].Index)
                        {
                            m_XmlLogQueryItem = logQueryDoc.LogQueryXmlItem[nIndex];
                            break;
                        }
                    }
                    m_nEventPresetIndex++;
                }
                else
                {
                    #region Preset

                    // No break is used, so if several items share the index, the last one in the
                    // file wins.
                    int nSavedIdx = -1;
                    for (int nIndex = 0; nIndex < logQueryDoc.LogQueryXmlItem.Length; nIndex++)
                    {
                        if (logQueryDoc.LogQueryXmlItem[nIndex].Index == index)
                        {
                            nSavedIdx = nIndex;
                        }
                    }

                    if (nSavedIdx == -1)
                    {
                        return false;
                    }

                    // The matched item is also kept in m_XmlLogQueryItem, even when bApplyUI is
                    // false.
                    LogQuery query = EventCommonLib.ConvertLogQuery(logQueryDoc.LogQueryXmlItem[nSavedIdx].LogQueryXml);
                    m_XmlLogQueryItem = logQueryDoc.LogQueryXmlItem[nSavedIdx];

                    if (bApplyUI)
                    {
                        // Device, type, status and keyword fields are applied first. The time
                        // range is then recomputed relative to today, because the stored absolute
                        // dates are not used here.
                        ApplyLogQueryDataToUI(query);

                        //나중 시간
                        if (logQueryDoc.LogQueryXmlItem[nSavedIdx].LogQueryXml.TIME_END.Year == 1987)
                        {
                            // This branch runs when the stored end year equals the marker year
                            // checked above. End becomes now, and start becomes today plus
                            // StartDay days at the stored start time of day.
                            m_LiveSideMenu.EvtSearchPanel.SetEndTimeCalendar(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                            m_LiveSideMenu.EvtSearchPanel.SetEndTimeDateTime(DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);

                            m_LiveSideMenu.EvtSearchPanel.SetStartTimeCalendar(DateTime.Now.AddDays(logQueryDoc.LogQueryXmlItem[nSavedIdx].LogQueryXml.StartDay).Year,
                                DateTime.Now.AddDays(logQueryDoc.LogQueryXmlItem[nSavedIdx].LogQueryXml.StartDay).Month,
                                DateTime.Now.AddDays(logQueryDoc.LogQueryXmlItem[nSavedIdx].LogQueryXml.StartDay).Day);
                            m_LiveSideMenu.EvtSearchPanel.SetStartTimeDateTime(logQueryDoc.LogQueryXmlItem[nSavedIdx].LogQueryXml.TIME_START.Hour, logQueryDoc.LogQueryXmlItem[nSavedIdx].LogQueryXml.TIME_START.Minute, logQueryDoc.LogQueryXmlItem[nSavedIdx].LogQueryXml.TIME_START.Second);
                        }
                        else //일반 시간
                        {
                            // Both ends are relative. For example, on the 10th with StartDay -1 at
                            // 09:00:00 and EndDay 0 at 18:00:00, the range is the 9th 09:00:00 to
                            // the 10th 18:00:00.
                            m_LiveSideMenu.EvtSearchPanel.SetEndTimeCalendar(DateTime.Now.AddDays(logQueryDoc.LogQueryXmlItem[nSavedIdx].LogQueryXml.EndDay).Year,
                                DateTime.Now.AddDays(logQueryDoc.LogQueryXmlItem[nSavedIdx].LogQueryXml.EndDay).Month,
                                DateTime.Now.AddDays(logQueryDoc.LogQueryXmlItem[nSavedIdx].LogQueryXml.EndDay).Day);
                            m_LiveSideMenu.EvtSearchPanel.SetEndTimeDateTime(logQueryDoc.LogQueryXmlItem[nSavedIdx].LogQueryXml.TIME_END.Hour, logQueryDoc.LogQueryXmlItem[nSavedIdx].LogQueryXml.TIME_END.Minute, logQueryDoc.LogQueryXmlItem[nSavedIdx].LogQueryXml.TIME_END.Second);

                            m_LiveSideMenu.EvtSearchPanel.SetStartTimeCalendar(DateTime.Now.AddDays(logQueryDoc.LogQueryXmlItem[nSavedIdx].LogQueryXml.StartDay).Year,
                                DateTime.Now.AddDays(logQueryDoc.LogQueryXmlItem[nSavedIdx].LogQueryXml.StartDay).Month,
                                DateTime.Now.AddDays(logQueryDoc.LogQueryXmlItem[nSavedIdx].LogQueryXml.StartDay).Day);
                            m_LiveSideMenu.EvtSearchPanel.SetStartTimeDateTime(logQueryDoc.LogQueryXmlItem[nSavedIdx].LogQueryXml.TIME_START.Hour, logQueryDoc.LogQueryXmlItem[nSavedIdx].LogQueryXml.TIME_START.Minute, logQueryDoc.LogQueryXmlItem[nSavedIdx].LogQueryXml.TIME_START.Second);
                        }
                    }

                    #endregion
                }

                return true;
            }
            catch (Exception e)
            {
                // Exceptions, such as a bad UID string or a missing slot, give false. The finally
                // block still releases the load flag.
                return false;
            }
            finally
            {
                m_bIsLoadPreset = false;
            }
        }

        /// <summary>
        /// Appends a top-level node showing strText and holding strUID in its NodeInfo tag, which
        /// the load method later reads back with int.Parse. It also attaches the preset context
        /// menu.
        /// </summary>
        private void InsertDummyTreeNode(ref CustomScrollTree tree, string strText, string strUID)
        {
            TreeNode node = new TreeNode();
            CustomTreeView.NodeInfo info = new CustomTreeView.NodeInfo();
            info.NodeStatus = CustomTreeView.NODESTATUS.NONE;
            info.NodeOvered = false;
            info.NodeType = CustomTreeView.NODETYPE.TYPECAMERA;
            info.UID = strUID;

            node.Text = strText;
            node.Tag = info;
            // Every preset node gets the same fixed Name, so nodes are told apart by the UID in
            // the tag, not by Name.
            node.Name = "11";

            tree.treeView.Nodes.Add(node);
            // Just after Add, the last node is the one just added, so the context menu goes on the
            // new node.
            tree.treeView.Nodes[tree.treeView.Nodes.Count - 1].ContextMenuStrip = m_ContextMenuEventPreset;
        }

        #endregion        

        #region Event Sequential Play

        /// <summary>
        /// Toggles sequential playback. It starts playback when none is running and otherwise stops
        /// it on a worker thread.
        /// </summary>
        private void m_btnSeqPlayCtrl_Click(object sender, EventArgs e)
        {
            // The selected row count and current row index are passed as strings before the
            // toggle, in both directions.
            SetGoogleEventSeqPlayValue(m_seqPlayBack.GetSelectedRowCount.ToString(), m_seqPlayBack.GetRowIndex.ToString());
            if (!m_seqPlayBack.m_bIsSeqPlay)
            {
                SequentialPlayback(null, null);
            }
            else
            {
                // StopSeqPlay runs on a new thread, so this click handler returns without waiting
                // for the stop to finish.
                Thread stopThread = new Thread(new ThreadStart(this.StopSeqPlay));
                stopThread.Start();
            }
        }

        #endregion

        /// <summary>
        /// Pushes a LogQuery into the side-menu trees and the search-panel controls. It checks the
        /// matching device and event-type nodes, selects the time type and user ID, and sets the
        /// confirm status and keyword selectors.
        /// </summary>
        private void ApplyLogQueryDataToUI(LogQuery query)
        {
            // The one device list is fanned out into four separate string lists, because each tree
            // is checked against its own list.
            List<string> lstDeviceUuid = new List<string>();
            List<string> lstSensorUuid = new List<string>();
            List<string> lstAlarmUuid = new List<string>();
            List<string> lstEposUuid = new List<string>();

            //add device uuid
            for (int nIndex = 0; nIndex < query.m_lstDevUuid.Count; nIndex++)
            {
                lstDeviceUuid.Add(query.m_lstDevUuid[nIndex].ToString());
                lstSensorUuid.Add(query.m_lstDevUuid[nIndex].ToString());
                lstAlarmUuid.Add(query.m_lstDevUuid[nIndex].ToString());
                lstEposUuid.Add(query.m_lstDevUuid[nIndex].ToString());
            }

            // select device
            SetTreeCheckStatus(m_LiveSideMenu.CustomDeviceTreeview.treeView.Nodes, lstDeviceUuid, TREE_TYPE.DEVICE);
            // A UID checks whichever tree contains it. IDs not present in a tree are passed along
            // with the rest.
            SetTreeCheckStatus(m_LiveSideMenu.CustomSensorTreeView.treeView.Nodes, lstSensorUuid, TREE_TYPE.SENSOR);
            SetTreeCheckStatus(m_LiveSideMenu.CustomAlarmTreeview.treeView.Nodes, lstAlarmUuid, TREE_TYPE.ALARM);
            SetTreeCheckStatus(m_LiveSideMenu.CustomPosTreeview.treeView.Nodes, lstEposUuid, TREE_TYPE.EPOS);

            //select event
            lstDeviceUuid.Clear();
            // The device list is reused for event types. Each type becomes its unsigned decimal
            // text, so type zero gives "0", and that case also adds "CAMERA_SYSTEM".
            for (int nIndex = 0; nIndex < query.m_lstEvtTypeInfo.Count; nIndex++)
            {
                lstDeviceUuid.Add(((uint)query.m_lstEvtTypeInfo[nIndex].m_nType).ToString());
                if (((uint)query.m_lstEvtTypeInfo[nIndex].m_nType == 0x00000FB1) || query.m_lstEvtTypeInfo[nIndex].m_nType == (LOG_TYPE)0)
                {
                    lstDeviceUuid.Add("CAMERA_SYSTEM");
                }
            }
            // TREE_TYPE.NONE is used for the event-type tree, which is matched by these type
            // strings rather than by device UIDs.
            SetTreeCheckStatus(m_LiveSideMenu.m_EvtTypeScrollTree.treeView.Nodes, lstDeviceUuid, TREE_TYPE.NONE);

            // select time
            if (query.m_nTimeType == CONFIRM_TIME_TYPE.CONFIRM_LOG_TIME)
            {
                // A time type outside these three cases leaves TimeIndex unchanged.
                m_LiveSideMenu.EvtSearchPanel.TimeIndex = 0;   // event log
            }
            else if (query.m_nTimeType == CONFIRM_TIME_TYPE.CONFIRM_TIME)
            {
                m_LiveSideMenu.EvtSearchPanel.TimeIndex = 1;   // confirm log
            }
            else if (query.m_nTimeType == CONFIRM_TIME_TYPE.CONFIRM_ALARM_MSG)
            {
                m_LiveSideMenu.EvtSearchPanel.TimeIndex = 2;     // alarm log
            }

            m_LiveSideMenu.EvtSearchPanel.SetUserID(query.m_strUser);

            //1:complete, 2:mark, 3:ready
            if (query.m_nStatus == CONFIRM_STATUS.CONFIRM_COMPLETE)
            {
                // Uses the same 1/2/3/0 numbering that the load method stores in m_nConfirmIndex.
                m_LiveSideMenu.EvtSearchPanel.SetConfirmStatus(1);
            }
            else if (query.m_nStatus == CONFIRM_STATUS.CONFIRM_MARK)
            {
                m_LiveSideMenu.EvtSearchPanel.SetConfirmStatus(2);
            }
            else if (query.m_nStatus == CONFIRM_STATUS.CONFIRM_READY)
            {
                m_LiveSideMenu.EvtSearchPanel.SetConfirmStatus(3);
            }
            else
            {
                m_LiveSideMenu.EvtSearchPanel.SetConfirmStatus(0);
            }

            // 1 : normal, 2 : manual, 4 : emergency
            if (bConfrimMenuItem)
            {
                // The selector index is the 1-based position of the matching key in the
                // dictionary's enumeration order, and keyword 0 gives 0. For example, keys {1,2,4}
                // with keyword 4 give 3. A keyword that is not found leaves nIndex equal to the
                // dictionary count.
                int nIndex = 0;
                if (query.m_nKeyword != 0)
                {
                    foreach (var confirmTypePair in m_DataCenter.SysInfo.m_dicConfirmTypeItem)
                    {
                        nIndex++;
                        if (query.m_nKeyword == confirmTypePair.Key)
                        {
                            break;
                        }
                    }
                }
                m_LiveSideMenu.EvtSearchPanel.KeyWord.SelectedIndex = nIndex;
            }
            else
            {
                // Without the confirm-type menu, the fixed mapping 1 to 1, 2 to 2 and 4 to 3
                // applies, and every other value selects index 0.
                if (query.m_nKeyword == 1)
                {
                    m_LiveSideMenu.EvtSearchPanel.KeyWord.SelectedIndex = 1;   // normal
                }
                else if (query.m_nKeyword == 2)
                {
                    m_LiveSideMenu.EvtSearchPanel.KeyWord.SelectedIndex = 2;   // manual
                }
                else if (query.m_nKeyword == 4)
                {
                    m_LiveSideMenu.EvtSearchPanel.KeyWord.SelectedIndex = 3;    // Emergency
                }
                else
                {
                    m_LiveSideMenu.EvtSearchPanel.KeyWord.SelectedIndex = 0;    // all
                }
            }
        }
    }
}
