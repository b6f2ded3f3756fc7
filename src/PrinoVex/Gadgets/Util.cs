/*
 * Wraps MessageBox and a few startup checks for the product. ShowAlert maps the Choice and
 * IconType enums to MessageBox settings and serves the About box, activation and the prerequisite
 * report. Activation state is a private static flag that ActivateProduct sets and IsFullVersion
 * reads, so About shows Full Version only after a key was accepted in the running process.
 * CheckPrerequisite runs the checks chosen by a Requisite and gathers one line per check into a
 * single alert.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace PrinoVex.Gadgets
{
    /// <summary>
    /// Buttons offered by an alert.
    /// </summary>
    public enum Choice
    {
        OK,
        YESNO
    }

    /// <summary>
    /// Icon shown beside the text of an alert.
    /// </summary>
    public enum IconType
    {
        ERROR,
        INFORMATION,
        QUESTION
    }

    /// <summary>
    /// What CheckPrerequisite is asked to look for.
    /// </summary>
    public class Requisite
    {
        public bool AccessToFileSystem;
        public bool LotusNotes;
        public bool NLSXBE;
    }

    /// <summary>
    /// Common dialogs of the product: alerts, About, activation and the prerequisite check.
    /// </summary>
    public static class Util
    {
        public static log4net.ILog m_objLogFile = log4net.LogManager.GetLogger("Util class");

        /// <summary>
        /// Set only when the licence server accepts a product key.
        /// </summary>
        private static bool m_bIsActivated = false;

        public static DialogResult ShowAlert(string p_strCompany, string p_strCaption, string p_strText, Choice p_Choice, IconType p_Icon)
        {
            // Any Choice other than YESNO gives a single OK button.
            MessageBoxButtons objButtons = (p_Choice == Choice.YESNO) ? MessageBoxButtons.YesNo : MessageBoxButtons.OK;
            // Information is the default, so INFORMATION and any unlisted value share it.
            MessageBoxIcon objIcon = MessageBoxIcon.Information;
            if (p_Icon == IconType.ERROR)
            {
                objIcon = MessageBoxIcon.Error;
            }
            else if (p_Icon == IconType.QUESTION)
            {
                objIcon = MessageBoxIcon.Question;
            }
            return MessageBox.Show(p_strText, p_strCaption, objButtons, objIcon);
        }

        public static bool IsFullVersion()
        {
            return m_bIsActivated;
        }

        public static void ShowAboutUs(string p_strCompany, string p_strProduct, string p_strVersion, string p_strWebsite)
        {
            ShowAlert(p_strCompany, "About Us", p_strCompany + " " + p_strProduct + " " + p_strVersion + Environment.NewLine
                + (IsFullVersion() ? "Full Version" : "Demo Version") + Environment.NewLine + p_strWebsite, Choice.OK, IconType.INFORMATION);
        }

        /// <summary>
        /// Asks for a product key and hands it to the licence server; the product becomes the
        /// full version only when the server accepts the key.
        /// </summary>
        public static void ActivateProduct(string p_strCompany, string p_strProduct)
        {
            try
            {
                string strKey = Microsoft.VisualBasic.Interaction.InputBox("Please enter the product key of " + p_strProduct + " :", p_strCompany + " - Activate Product", "");
                // An empty string comes back when the box is cancelled or left blank, and then
                // nothing is sent; a key of only spaces passes this test and is sent trimmed to
                // empty.
                if (string.IsNullOrEmpty(strKey))
                {
                    return;
                }
                string strReason;
                if (LicenceServer.Activate(p_strProduct, strKey.Trim(), out strReason))
                {
                    // The flag is never cleared and is held only in memory, so a later failed
                    // attempt keeps an earlier activation.
                    m_bIsActivated = true;
                    ShowAlert(p_strCompany, p_strProduct, "The product has been activated.", Choice.OK, IconType.INFORMATION);
                }
                else
                {
                    ShowAlert(p_strCompany, p_strProduct, "Activation failed : " + strReason, Choice.OK, IconType.ERROR);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Util class -> ActivateProduct() : " + ex.Message);
                m_objLogFile.Error("Util class -> ActivateProduct() : " + ex.StackTrace);
            }
        }

        public static void RedirectToQuarenorHomepage(string p_strUrl)
        {
            try
            {
                // The string goes straight to Process.Start; a failure logs only the message,
                // without the stack trace.
                Process.Start(p_strUrl);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Util class -> RedirectToQuarenorHomepage() : " + ex.Message);
            }
        }

        /// <summary>
        /// Reports whether the program can write beside itself, whether Lotus Notes is installed
        /// and whether its COM back end (the Domino classes) can be loaded. With checkOnce only a
        /// failing check is reported.
        /// </summary>
        public static void CheckPrerequisite(Requisite p_objRequisite, bool p_bCheckOnce)
        {
            StringBuilder sbReport = new StringBuilder();
            // Starts true and is ANDed with each chosen check, so one failure marks the whole
            // report; with no check chosen it stays true and the report is empty.
            bool bAllPassed = true;
            if (p_objRequisite.AccessToFileSystem)
            {
                bool bPassed = CanWriteToStartupPath();
                bAllPassed &= bPassed;
                sbReport.AppendLine("Access to file system : " + (bPassed ? "OK" : "Missing"));
            }
            if (p_objRequisite.LotusNotes)
            {
                // Passes if either the COM class is registered under HKEY_CLASSES_ROOT or the
                // Domino interop type loads, so a registered Notes without the interop DLL still
                // counts as installed.
                bool bPassed = (Registry.ClassesRoot.OpenSubKey("Lotus.NotesSession") != null) || (LoadNotesSessionType() != null);
                bAllPassed &= bPassed;
                sbReport.AppendLine("Lotus Notes : " + (bPassed ? "OK" : "Missing"));
            }
            if (p_objRequisite.NLSXBE)
            {
                bool bPassed = LoadNotesSessionType() != null;
                bAllPassed &= bPassed;
                sbReport.AppendLine("Lotus Notes COM back end (Domino) : " + (bPassed ? "OK" : "Missing"));
            }
            // For example, with checkOnce true and every check passing, no alert appears, while a
            // single Missing line shows the full report with the error icon; with checkOnce false
            // the report is always shown.
            if (!p_bCheckOnce || !bAllPassed)
            {
                ShowAlert("", "Prerequisites", sbReport.ToString(), Choice.OK, bAllPassed ? IconType.INFORMATION : IconType.ERROR);
            }
        }

        private static bool CanWriteToStartupPath()
        {
            try
            {
                string strPath = Path.Combine(Application.StartupPath, "prerequisite.tmp");
                // An empty temporary file is written and then deleted; any exception from either
                // step, such as a denied write, counts as no access.
                File.WriteAllText(strPath, "");
                File.Delete(strPath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static Type LoadNotesSessionType()
        {
            try
            {
                // Looks for Interop.Domino.dll under Assembly\Default in the base directory; a
                // missing or unloadable file returns null, and so does GetType when the class is
                // absent.
                Assembly objDomino = Assembly.LoadFrom(Path.Combine(Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Assembly"), "Default"), "Interop.Domino.dll"));
                return objDomino.GetType("Domino.NotesSessionClass");
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
