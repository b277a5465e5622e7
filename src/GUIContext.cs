/*
 * Continues only when the first argument is "hcstart", then branches on the optional second
 * argument. With no second argument it runs a critical health check, then either shows the first
 * error and exits or launches GUI.exe with "zmstart". With "MHC" it loads language and skin
 * settings, then runs a manual health check. The loaded skin and language sit in static fields
 * read through ActiveSkin and ActiveLang.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using GUIFuncLib;
using AppDataHandler;
using BugsHandler;
using LanguageHandler;

namespace CyreZo
{
    public class GUIContext
    {
        /// <summary>
        /// Set only by LoadGUIElements, so it stays null unless the "MHC" path ran and skin reading
        /// succeeded.
        /// </summary>
        private static SkinResources skinRef;
        internal static SkinResources ActiveSkin
        {
            get
            {
                return skinRef;
            }
        }
        private static LanguageHandler.LanguageHandler langMgrRef;
        internal static LanguageHandler.LanguageHandler ActiveLang
        {
            get
            {
                return langMgrRef;
            }
        }

        internal const string STR_SKINS_FOLDER = "Skins";
        
        private static GUIContext instance;
        private BugsHandler.BugsHandler bugHandler;

        [STAThread]
        private static void Main(string[] args)
        {
            bool needsToStart = false;
            try
            {   
                string strArg2 = "";
                // The first argument is lower-cased before the comparison, so "HCSTART" also
                // passes; a second argument is read only when one is present.
                if (args != null && args.Length > 0 && args[0].ToLower() == "hcstart")
                {
                    needsToStart = true;
                    if (args.Length > 1)
                        strArg2 = args[1];
                }
                if (!needsToStart)
                {
                    MessageBox.Show("You are trying to execute invalid program.", "CyreZo", MessageBoxButtons.OK);
                    Environment.Exit(0);
                }
                else
                    instance = new GUIContext(strArg2);
            }
            catch 
            {
            }
        }

        private GUIContext(string strArg2)
        {
            ArrayList arLstReply = null;
            try
            {
                bugHandler = BugsHandler.BugsHandler.Instance;
                // A second argument other than empty or "MHC" matches neither branch, so
                // construction does nothing further.
                if (strArg2 == "")
                {                    
                    HealthCheck.Instance.StartHealthCheck(HealthCheckType.Critical, null);
                    // A true status is handled as failure: the message and repair action of the
                    // first ErrorList entry are shown, and then the process exits.
                    if (HealthCheck.Instance.GetStatus())
                    {
                        arLstReply = HealthCheck.Instance.ErrorList;
                        MessageBox.Show("Error : " + ((ErrorsAndRepair)arLstReply[0]).message + Environment.NewLine 
                                        + Environment.NewLine + ((ErrorsAndRepair)arLstReply[0]).repairAction + ". ZM can't run further... Exiting!",
                                        "CyreZo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Environment.Exit(0);
                    }
                    else
                        GUIFuncLib.GUIFuncLib.StartProcessExe(@"GUI.exe", true, true, "zmstart"); 
                }
                else if (strArg2 == "MHC")
                {
                    // Language and skin are loaded before the manual check starts.
                    LoadGUIElements();
                    HealthCheck.Instance.StartHealthCheck(HealthCheckType.Manual, null);
                }
            }
            catch (Exception ex)
            {
                bugHandler.Log(ex, "CyreZo");
            }
        }

        private void LoadGUIElements()
        {
            try
            {
                langMgrRef = LanguageHandler.LanguageHandler.Instance;
                // An unrecognized language name makes the CultureInfo constructor throw, and the
                // catch below then leaves both the culture and the skin unloaded.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo((AppDataHandler.AppDataHandler.Instance).CriticalDetails.GUILanguage);
                langMgrRef.SelectedCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
                // The path is built in three parts: the startup folder, then "Skins", then the
                // stored skin name; for a skin named "Blue" it ends in Skins followed by Blue.
                SkinResources.ReadSkin(System.IO.Path.Combine(System.IO.Path.Combine(Application.StartupPath, STR_SKINS_FOLDER), (AppDataHandler.AppDataHandler.Instance).CriticalDetails.SkinName));
                skinRef = SkinResources.GetSkin();
            }
            catch
            {
            }
        }
    }
}
