/*
 * Sets up and tears down the label module's per-user state. Initialize requires the registration
 * file in the source folder, loads it, returns false when the register is uninitialized and
 * SystemAuthority.PromotionAuthority(args) returns true, and otherwise installs it and starts an
 * asynchronous remote read. BeforeProcessing creates the user folder under Documents, loads the
 * DataSource file from it and registers that folder as a default data directory. It then
 * initializes templates. PostProcessing writes the data sources back to the same file and saves
 * settings. FilePath reads the shared register, so its result depends on whether Register was used
 * first.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Microsoft.Win32;

using Fennerel.Safety;
using Fennerel.Visual;
using Fennerel.Forms;

namespace Fennerel.WorkLayers.Label
{
    /// <summary>
    /// 标签模块的初始化
    /// </summary>
    static public class LabelInitialize
    {
        #region 私有成员
        /// <summary>
        /// Created lazily by Register; FilePath reads this field directly and so never forces
        /// creation.
        /// </summary>
        static private LabelRegister _Register = null;

        /// <summary>
        /// Shell change notification, used by RegistryFile after it writes file associations.
        /// </summary>
        [DllImport("shell32.dll")]
        private static extern void SHChangeNotify(
            uint wEventId,
            uint uFlags,
            System.IntPtr dwItem1,
            System.IntPtr dwItem2);
        #endregion

        /// <summary>
        /// 注册码
        /// </summary>
        static public LabelRegister Register
        {
            get
            {
                if (null == _Register)
                {
                    _Register = new LabelRegister();
                }

                return _Register;
            }
        }

        static public string FilePath
        {
            get
            {
                // With no register yet, or an empty AgentPath, the resource directory name is used
                // instead; with AgentPath "X" the result is Documents\X.
                if (_Register != null && !string.IsNullOrEmpty(_Register.AgentPath))
                {
                    return Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + _Register.AgentPath;
                }
                else
                {
                    return Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + Properties.Resources.QuickLabelInformationDirectory;
                }
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="source"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        static public bool Initialize(string source, string args)
        {
            #region 检查文件
            // A missing registration file throws rather than returning false.
            if (!File.Exists(source + "\\" + Properties.Settings.Default.RegInstallFileName))
            {
                throw new Exception(Properties.Resources.LabelRegister_LoadError);
            }
            #endregion

            #region 加载注册码,并安装到当前目录
            Register.LoadRegisterFile(source + "\\" + Properties.Settings.Default.RegInstallFileName);

            if (!Register.IsInitialized)
            {
                #region 检查权限
                // Only reached for an uninitialized register; a true result makes Initialize
                // return false, skipping Install and the remote read.
                if (SystemAuthority.PromotionAuthority(args))
                {
                    return false;
                }
                #endregion
            }

            // Runs on every successful path, whether or not the register was already initialized.
            Register.Install(source + "\\" + Properties.Settings.Default.RegInstallFileName);
            #endregion

            #region 读取程序注册信息
            {
                // Initialize returns true without waiting for this read.
                Register.AsyncReadRemoteInformation(null);
            }
            #endregion

            return true;
        }

        /// <summary>
        /// 数据处理前的管理
        /// </summary>
        static public void BeforeProcessing(string source)
        {
            #region 载入用户文件
            // The folder is created first so later loads, template setup and saves have a target.
            if (!Directory.Exists(FilePath))
            {
                Directory.CreateDirectory(FilePath);
            }

            string dataSourcePath = FilePath + "\\" + "DataSource";

            #region 只能操作默认数据容器
            if (File.Exists(dataSourcePath))
            {
                try
                {
                    // Load failures are swallowed; the folder is still added to the default
                    // directories below.
                    Fennerel.Data.DataSourceContainer.MainContainer.LoadDataSources(dataSourcePath);
                }
                catch { }

                // The Contains check keeps repeated calls from adding duplicate entries.
                if (!Fennerel.Data.DataSourceContainer.DefaultDataDirectories.Contains(FilePath))
                {
                    Data.DataSourceContainer.DefaultDataDirectories.Add(FilePath);
                }
            }
            #endregion

            #region 初始化打印模板
            // FilePath always starts with the Documents path, so in practice the source check is
            // the one that decides.
            if (!string.IsNullOrEmpty(source) && !string.IsNullOrEmpty(FilePath))
            {
                TemplatesManager.InitTemplates(source, FilePath, true);
            }
            #endregion
            #endregion
        }

        /// <summary>
        /// 保存软件运行状态
        /// </summary>
        static public void PostProcessing()
        {
            #region 保存数据存储配置
            {
                if (!Directory.Exists(FilePath))
                {
                    Directory.CreateDirectory(FilePath);
                }

                // Same path BeforeProcessing loads from, so stored data sources are picked up on
                // the next run.
                Fennerel.Data.DataSourceContainer.MainContainer.StoreDataSources(FilePath + "\\" + "DataSource");
            }
            #endregion

            #region 保存软件配置
            Fennerel.WorkLayers.Label.Properties.Settings.Default.Save();
            #endregion
        }

        #region 注册辅助函数
        /// <summary>
        /// Maps .lbl and .lbt to their own class keys under HKEY_CLASSES_ROOT, each with an icon
        /// and an open command that launches this executable.
        /// </summary>
        static private void RegistryFile(string doc_icon, string temp_icon)
        {
            RegistryKey root = Microsoft.Win32.Registry.ClassesRoot;

            RegistryKey lblFile = root.CreateSubKey(".lbl");
            lblFile.SetValue("", "label-file");

            RegistryKey lblInformation = root.CreateSubKey("label-file");

            lblInformation.SetValue("", "Label file");

            lblInformation.CreateSubKey("DefaultIcon").SetValue("", doc_icon);

            // Quoting both the executable and %1 keeps paths with spaces as single arguments.
            lblInformation.CreateSubKey(@"shell\open\command").SetValue("", "\"" + Application.ExecutablePath + "\" \"%1\"");

            RegistryKey lbtFile = root.CreateSubKey(".lbt");
            lbtFile.SetValue("", "label-template");

            RegistryKey lbtInformation = root.CreateSubKey("label-template");

            lbtInformation.SetValue("", "Label template");

            lbtInformation.CreateSubKey("DefaultIcon").SetValue("", temp_icon);

            lbtInformation.CreateSubKey(@"shell\open\command").SetValue("", "\"" + Application.ExecutablePath + "\" \"%1\"");

            SHChangeNotify(0x8000000, 0, System.IntPtr.Zero, System.IntPtr.Zero);
        }
        #endregion
    }
}
