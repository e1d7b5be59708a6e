/*
 * Custom actions that run after the label module is installed or uninstalled. After install, the
 * code reads named parameters from the installer context in a fixed order. It registers the
 * product at InstallPath through LabelRegister and creates a folder under the user's Documents
 * directory. It grants Full Control on that folder to the current user and Power Users, copies
 * templates into it from TargetDir, stores the chosen length unit, requests InstallURL and opens
 * OpenURL. After uninstall it opens OpenURL and requests UninstallURL. A missing or empty
 * parameter skips its step, and failures other than WebException are shown in a message box.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration.Install;
using System.Windows.Forms;
using Fennerel.Measurement;
using System.ComponentModel;
using Microsoft.Win32;
using System.IO;
using System.Net;
using Fennerel.WorkLayers.Label.Properties;

namespace Fennerel.WorkLayers.Label
{
    [RunInstaller(true)]
    public class LabelInstaller : Installer
    {
        protected override void OnAfterUninstall(IDictionary savedState)
        {
            try
            {
                // OpenURL is handed to the shell through Process.Start, so it opens in whatever
                // program handles that address type.
                string url = Context.Parameters["OpenURL"];
                if (!string.IsNullOrEmpty(url))
                {
                    System.Diagnostics.Process.Start(url);
                }
                url = Context.Parameters["UninstallURL"];
                if (!string.IsNullOrEmpty(url))
                {
                    // Only the request matters: the response is fetched with a five second timeout
                    // and its content is never read.
                    WebRequest req = WebRequest.Create(url);
                    req.Timeout = 5 * 1000;
                    req.GetResponse();
                }
            }
            catch (Exception ex)
            {
                // Web failures such as a timeout are hidden from the user, while any other error
                // is shown. Either way, the first exception skips the remaining steps in the try
                // block.
                if (!(ex is WebException))
                {
                    MessageBox.Show(ex.Message);
                }
            }
            // Called outside the try, so the base uninstall handling runs even after an error.
            base.OnAfterUninstall(savedState);
        }

        private void Callback(IAsyncResult asynchronousResult)
        {
            try
            {
                WebRequest req = asynchronousResult.AsyncState as WebRequest;
                if (req != null)
                {
                    req.EndGetResponse(asynchronousResult);
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Walks a backslash path one key at a time from root, opening each key read-only. The
        /// first character is dropped and a trailing backslash appended, so @"\software\microsoft"
        /// becomes "software\microsoft\", which opens "software" and then "microsoft". The path
        /// must therefore begin with a single separator.
        /// </summary>
        private RegistryKey OpenRegistryPath(RegistryKey root, string s)
        {
            s = s.Remove(0, 1) + "\\";
            while (s.IndexOf("\\") != -1)
            {
                root = root.OpenSubKey(s.Substring(0, s.IndexOf("\\")));
                s = s.Remove(0, s.IndexOf("\\") + 1);
            }
            return root;
        }

        protected override void OnAfterInstall(IDictionary savedState)
        {
            try
            {
                string path = Context.Parameters["InstallPath"];
                if (!string.IsNullOrEmpty(path))
                {
                    // Registration runs first; if it throws, every later step in this method is
                    // skipped and the message is shown.
                    new LabelRegister().Install(path);
                }
                path = Context.Parameters["InformationDirectory"];
                if (!string.IsNullOrEmpty(path))
                {
                    string myDoc = null;

                    try
                    {
                        // The Personal value under the registry's Shell Folders key is preferred
                        // as the Documents path. Any failure reading it is ignored, and the
                        // Environment lookup below serves as the fallback.
                        RegistryKey reg = OpenRegistryPath(Registry.CurrentUser, @"\software\microsoft\windows\currentversion\explorer\shell folders");
                        if (reg != null)
                        {
                            myDoc = reg.GetValue("Personal").ToString();
                        }
                    }
                    catch
                    { }
                    if (string.IsNullOrEmpty(myDoc))
                    {
                        myDoc = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                    }

                    if (!string.IsNullOrEmpty(myDoc))
                    {
                        // InformationDirectory is treated as a relative subfolder and joined to
                        // the Documents path with a backslash.
                        myDoc = myDoc + "\\" + path;
                        if (!Directory.Exists(myDoc))
                        {
                            Directory.CreateDirectory(myDoc);
                        }
                        // Rules are added to this in-memory security descriptor and take effect
                        // only when SetAccessControl applies it below. Each step is tried on its
                        // own, so one failing does not stop the others.
                        System.Security.AccessControl.DirectorySecurity s = Directory.GetAccessControl(myDoc);
                        try
                        {
                            // ContainerInherit together with ObjectInherit makes the grant apply
                            // to subfolders and files created later inside the folder.
                            s.AddAccessRule(new System.Security.AccessControl.FileSystemAccessRule(
                                System.Security.Principal.WindowsIdentity.GetCurrent().Name,
                                System.Security.AccessControl.FileSystemRights.FullControl,
                                System.Security.AccessControl.InheritanceFlags.ContainerInherit | System.Security.AccessControl.InheritanceFlags.ObjectInherit,
                                System.Security.AccessControl.PropagationFlags.None,
                                System.Security.AccessControl.AccessControlType.Allow
                                ));
                        }
                        catch
                        {
                        }
                        try
                        {
                            s.AddAccessRule(new System.Security.AccessControl.FileSystemAccessRule(
                                "Power Users",
                                System.Security.AccessControl.FileSystemRights.FullControl,
                                System.Security.AccessControl.InheritanceFlags.ContainerInherit | System.Security.AccessControl.InheritanceFlags.ObjectInherit,
                                System.Security.AccessControl.PropagationFlags.None,
                                System.Security.AccessControl.AccessControlType.Allow
                                ));
                        }
                        catch
                        {
                        }
                        try
                        {
                            Directory.SetAccessControl(myDoc, s);
                        }
                        catch
                        {
                        }
                        string baseDir = Context.Parameters["TargetDir"];
                        if (!string.IsNullOrEmpty(baseDir))
                        {
                            // A trailing backslash is trimmed from TargetDir before it is passed
                            // as the template source, with the new folder as the destination.
                            TemplatesManager.InitTemplates(baseDir.TrimEnd(new char[] { '\\' }), myDoc, true);
                        }
                    }
                }
                path = Context.Parameters["LengthUnit"];
                if (!string.IsNullOrEmpty(path))
                {
                    // Writes the setting directly rather than through LabelConfig.LengthUnit, so
                    // UnitBase is not updated here; LabelConfig's static constructor reads the
                    // saved value when it next runs.
                    Settings.Default.Label_LengthUnit = path;
                    Settings.Default.Save();
                }
                path = Context.Parameters["InstallURL"];
                if (!string.IsNullOrEmpty(path))
                {
                    // Same fire-and-forget request as on uninstall: five second timeout, response
                    // ignored.
                    WebRequest req = WebRequest.Create(path);
                    req.Timeout = 5 * 1000;
                    req.GetResponse();
                }
                path = Context.Parameters["OpenURL"];
                if (!string.IsNullOrEmpty(path))
                {
                    System.Diagnostics.Process.Start(path);
                }

            }
            catch (Exception ex)
            {
                if (!(ex is WebException))
                {
                    MessageBox.Show(ex.Message);
                }
            }
            // Runs after the catch, so base install handling happens even if a step failed.
            base.OnAfterInstall(savedState);
        }
    }
}
