/*
 * Hides the thumbnail preview, reloads the map on refresh, and tears down the form: Dispose
 * releases designer components, runs base disposal, then closes any open report form.
 */
using System;
using System.Windows.Forms;

using CommonCustomControlLib;
using CommonModuleLib;
using CommonMessageForms;
using CommonLib;
using ReportLib;

using System.Windows.Forms.Integration;

using DllGoogleMapViewerMan;

namespace DllEventViewMan
{
    public partial class EventViewMan : DockingCustomForm
    {
        private void ThumbnailList_HideViewThumnail(object sender, EventArgs e)
        {
            if (m_ThumbnailPreviewForm != null)
            {
                // bHover is cleared together with hiding the preview, so the list's hover state
                // and the preview's visibility change as one step.
                m_ThumbnailList.bHover = false;
                m_ThumbnailPreviewForm.Hide();
            }
        }

        private void BtnGoogleRefresh_Click(object sender, System.EventArgs e)
        {
            LoadMap(System.Guid.Empty);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);

            if (m_ReportForm != null)
            {
                m_ReportForm.Close();
                m_ReportForm.Dispose();
                // Nulling the field makes a repeated Dispose call skip this block rather than
                // close the report form again.
                m_ReportForm = null;
            }
        }
    }
}
