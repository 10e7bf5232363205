/*
 * Holds process-wide static state shared by the capture code: the last selection, image sizes,
 * multi-screen images, save options, user identity, edition flags and the paths of the
 * registration and tool files. Field initializers set the paths, and the static constructor
 * adjusts them once. CorporateSettings reads feature flags from an optional file next to the
 * executable once per process, and MoveRegInfoV10ToV11 relocates the registration file at most
 * once per user. GetThreadStarted resolves the user id, asks the registration web service for an
 * advert and stores it in application settings. Registry helpers build a readable OS name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Microsoft.Win32;

namespace Captures
{
    public static class GlobalVariables
    {
        /// <summary>
        /// Written by the window picker on click with the captured window's top-left corner.
        /// </summary>
        public static Point FormLocation;
        public static int ImageWidth;
        public static int ImageHeight;
        public static Rectangle SelectedRectangle;
        public static bool AllowMultiScreen { get; set; }
        public static bool MultiScreenCapture { get; set; }
        public static int ScreenCounter { get; set; }
        public static List<Image> MultiScreenList = new List<Image>();
        /* For saved file type: jpg, png, bmp, gif*/
        public static string SaveAsType { get; set; }
        public static string SaveAsFileName { get; set; }
        public static string UserId { get; set; }
        public static string GoScFile { get; set; }
        private static string _edition = "Standard";
        public static string Edition
        {
            get { return _edition; }
            set
            {
                _edition = value;
                // The static constructor has run before any caller can set the edition, so the
                // corporate edition's registration file beside the executable is chosen here.
                if (value == "Corporate" && File.Exists(Path.Combine(AppExecutablePath, "goSCReginfo.xml")))
                {
                    RegInfoFile = Path.Combine(AppExecutablePath, "goSCReginfo.xml");
                    IsRegAsAdmin = true;
                }
            }
        }
        public static bool MainAdvert { get; set; }
        public static bool AutoUpgrades { get; set; }
        public static bool CorpSettingDone { get; set; }

        // 5/28/2011 added for corporate edition

        private static string _appExecutablePath = Path.GetDirectoryName( System.Windows.Forms.Application.ExecutablePath );
        /// <summary>
        /// GetDirectoryName drops the last segment of UserAppDataPath, which is the version folder,
        /// so files here are shared by every version of the application.
        /// </summary>
        private static string _userRoamingFolder = Path.GetDirectoryName(System.Windows.Forms.Application.UserAppDataPath);
        /// <summary>
        /// Default registration file in the roaming folder; the corporate edition may redirect it
        /// to the executable's folder.
        /// </summary>
        private            static string _regInfoFile    = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.UserAppDataPath), "goSCReginfo.xml");
            
        public static string AppExecutablePath
        {
            get { return _appExecutablePath; }
            set { _appExecutablePath = value; }
        }

        public static string UserRoamingFolder
        {
            get { return _userRoamingFolder; }
            set { _userRoamingFolder = value; }
        }

        public static string RegInfoFile
        {
            get { return _regInfoFile; }
            set { _regInfoFile = value; }
        }
        /// <summary>
        /// True only when the corporate edition chose the registration file next to the
        /// executable.
        /// </summary>
        public static bool  IsRegAsAdmin    { get; set; }
        public static string UserToolsFile  { get; set; }
        public static string AdminToolsFile { get; set; }

        /// <summary>
        /// Runs after the field initializers, so the path properties are already set; the admin and
        /// user tools files share one name and differ only by folder.
        /// </summary>
        static GlobalVariables()
        {
            AdminToolsFile = Path.Combine(AppExecutablePath, "goScUserTools.config");
            UserToolsFile  = Path.Combine(UserRoamingFolder, "goScUserTools.config");
            if (Edition == "Corporate" && File.Exists(Path.Combine(AppExecutablePath, "goSCReginfo.xml")) )
            {
                RegInfoFile = Path.Combine(AppExecutablePath, "goSCReginfo.xml");
                IsRegAsAdmin = true;
            }
        }

        /// <summary>
        /// The first call that completes sets the three flags and CorpSettingDone, and later calls
        /// return at once. Without the file every feature is on. If Load throws on malformed XML,
        /// the exception propagates and CorpSettingDone stays false, so a later call reads the file
        /// again.
        /// </summary>
        public static void CorporateSettings()
        {
            if (CorpSettingDone)
                // Advert flag, AutoUpgrades flag and AllowMultiScreen flag have been checked
                return;
            string corporatesys = Path.Combine(AppExecutablePath, "System.xml");
            if (!File.Exists(corporatesys))
            { // If No corporate configuration file
                MainAdvert = true;
                AutoUpgrades = true;
                AllowMultiScreen = true;
                CorpSettingDone = true;
                return;
            }

            XmlDocument doc = new XmlDocument();
            // With no resolver, DTDs or entities referenced by the file are not fetched.
            doc.XmlResolver = null;
            doc.Load(corporatesys);

            XmlNode node = doc.SelectSingleNode("//System/Settings/MainAdvert");
            if (node != null)
            {
                // Only OFF or NO, compared case-insensitively, switch a feature off; any other
                // text, including an empty element, leaves it on, as does a missing element. So
                // "no" gives false, but "Off " with a trailing space gives true.
                MainAdvert = !((node.InnerText.ToUpper() == "OFF") || (node.InnerText.ToUpper() == "NO"));
            }
            else
            {
                MainAdvert = true;
            }

            node = doc.SelectSingleNode("//System/Settings/AutoUpgrades");
            if (node != null)
                AutoUpgrades = !((node.InnerText.ToUpper() == "OFF") || (node.InnerText.ToUpper() == "NO"));
            else
                AutoUpgrades = true;

            node = doc.SelectSingleNode("//System/Settings/AllowMultiScreen");
            if (node != null)
                AllowMultiScreen = !((node.InnerText.ToUpper() == "OFF") || (node.InnerText.ToUpper() == "NO"));
            else
                AllowMultiScreen = true;

            CorpSettingDone = true;
        }

        /// <summary>
        /// Version6 save registry file in 
        ///   Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)
        /// Version8 save registry file in 
        ///   Path.GetDirectoryName(System.Windows.Forms.Application.UserAppDataPath)
        /// This function move the file from old folder to new folder if  
        /// it exists. It will record the moving in Properties.Settings to 
        /// disable any other moving.
        /// </summary>
        public static void MoveRegInfoV10ToV11()
        {
            // The flag is saved before the file check, so the move is attempted at most once, even
            // when the old file is missing or the move fails.
            if (Properties.Settings.Default.HasMovedRegInfoV10ToV11)
                return;
            Properties.Settings.Default.HasMovedRegInfoV10ToV11 = true;
            Properties.Settings.Default.Save();
            // The old location is under the local, non-roaming application data folder; the target
            // is the roaming folder that holds RegInfoFile by default.
            string oldName = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            oldName = Path.Combine(oldName, @"belviVex\goScreenCapture\goSCReginfo.xml");
            if (!File.Exists(oldName))
                return;
            try
            {
                // File.Move throws when the destination already exists; that and any other failure
                // is swallowed and the old file stays where it is.
                File.Move(oldName, Path.Combine(UserRoamingFolder, "goSCReginfo.xml"));                
            }
            catch { }
        }


        /// <summary>
        /// Every failure, network or XML, is swallowed, so callers get no signal; the only effects
        /// are on UserId, the registration file and the advert settings.
        /// </summary>
        public static void GetThreadStarted()
        {
            try
            {
                String regxml;
                XmlDocument doc;
                XmlNode node;
                // 5/28/2011 This line is necessary if declare User but not register,
                // in this case there is no registry file, but have to start a advert
                // thread.
                if (string.IsNullOrEmpty(UserId))
                {
                    regxml = RegInfoFile;
                    if (!File.Exists(regxml))
                    {
                        UserId = "000-000-000";
                    }
                    else
                    {
                        doc = new XmlDocument();
                        doc.XmlResolver = null;
                        doc.Load(regxml);
                        node = doc.SelectSingleNode("//root/regInfo/UserId");
                        if (node != null)
                            UserId = node.InnerText;
                        else
                            UserId = "000-000-000";
                    }
                }

                goSCRegService.GoSService1Client client = new goSCRegService.GoSService1Client();
                goSCRegService.GoSAdvertisement advert = client.GetAdvertByUserID(UserId);
                // An AdvertId of zero or less means no advert: nothing is stored and the local id
                // is kept.
                if (advert.AdvertId > 0)
                {
                    // The service may answer with a different user id; it replaces the local one
                    // and is written back when the registration file has a UserId node. If that
                    // file is missing, Load throws, the catch ends the method and the advert is
                    // not stored.
                    if (UserId != advert.UserID)
                    {
                        UserId = advert.UserID;
                        XmlDocument registry = new XmlDocument();
                        registry.XmlResolver = null;
                        string regFile = RegInfoFile;
                        registry.Load(regFile);
                        XmlNode userid = registry.SelectSingleNode("//root/regInfo/UserId");
                        if (userid != null)
                        {
                            userid.InnerText = UserId;
                            registry.Save(regFile);
                        }
                    }
                    // Save persists the advert text in user settings so it survives restarts.
                    Properties.Settings.Default.AdvertTitle = advert.Title;
                    Properties.Settings.Default.AdvertURL = advert.URL;
                    Properties.Settings.Default.AdvertBody = advert.Description;
                    Properties.Settings.Default.Save();
                }
                client.Close();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// HKLM_GetString
        /// </summary>        
        public static String HKLM_GetString(String path, String key)
        {
            // Returns the value cast to string, or an empty string when the subkey cannot be
            // opened, the value is missing or reading throws.
            try
            {
                using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(path))
                {
                    if (rk == null) return "";
                    return (String)rk.GetValue(key, "");
                }
            }
            catch { return ""; }
        }
        /// <summary>
        /// OsFriendlyName
        /// </summary>        
        public static String OsFriendlyName()
        {
            // ProductName "Windows 7 Professional" with CSDVersion "Service Pack 1" gives
            // "Microsoft Windows 7 Professional Service Pack 1". The prefix is added only when
            // missing and the service-pack part only when non-empty. An empty product name yields
            // an empty string.
            String ProductName = HKLM_GetString("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion", "ProductName");
            String CSDVersion = HKLM_GetString("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion", "CSDVersion");
            if (ProductName != "")
            {
                return (ProductName.StartsWith("Microsoft") ? "" : "Microsoft ") + ProductName + (CSDVersion != "" ? " " + CSDVersion : "");
            }
            return "";
        }

    }
}
