using System;
using System.Windows.Forms;
using System.Configuration;
using System.IO;
using System.Drawing.Imaging;
using Fennerel;
using Fennerel.WorkLayers.Label;
using RennoVia.Properties;
using Fennerel.Safety;
using Fennerel.Visual;

namespace RennoVia
{
	internal static class Program
	{
		#region 公开委托
		internal delegate void IdleTaskMethod();
		private static IdleTaskMethod _IdleTasks;
		internal static IdleTaskMethod IdleTasks
		{
			get { return _IdleTasks; }
			set { _IdleTasks = value; }
		}
		#endregion

		private static void Application_Idle(object sender, EventArgs e)
		{
			IdleTaskMethod tasks = IdleTasks;
			try
			{
				// Several tasks can be combined with += and all run on the next idle pass.
				if (tasks != null) tasks();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			finally
			{
				// Removing the tasks that ran, in finally, makes every queued task run at most once,
				// even when it throws; a task must re-queue itself to run again.
				IdleTasks -= tasks;
			}
		}

		/// <summary>
		/// 应用程序的主入口点。
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			try
			{
				string fileName = "";
				// Only the first argument is used, as a file to open; with none, an empty name is
				// passed on.
				if (args != null && args.Length >= 1)
					fileName = args[0];

				//---------------------------------------------------------
				//                        尝试初始化                       |
				//---------------------------------------------------------
				if(!LabelInitialize.Initialize(Application.StartupPath, fileName))
					return;

				//---------------------------------------------------------
				//                          窗体设置                       |
				//---------------------------------------------------------
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
				Application.Idle += new EventHandler(Application_Idle);
				LabelFrame.FileName = fileName;
				//---------------------------------------------------------

				LabelInitialize.BeforeProcessing(Application.StartupPath);
				Application.Run(new LabelApplicationContext());
				LabelInitialize.PostProcessing();

				// Saving runs only after the main loop returns normally, so a crash keeps the old
				// settings.
				Settings.Default.Save();
			}
			catch (ConfigurationErrorsException cex)
			{
				try
				{
					MessageBox.Show(cex.Message);
					if (!string.IsNullOrEmpty(cex.Filename))
					{
						// Deleting the broken user settings file lets the next start fall back to
						// defaults.
						File.Delete(cex.Filename);
					}
					else
					{
						// The file name is sometimes carried only by the inner exception.
						var ex = cex.InnerException as ConfigurationErrorsException;
						if (ex != null)
							if (!string.IsNullOrEmpty(ex.Filename))
							{
								File.Delete(ex.Filename);
							}
					}
				}
				catch
				{
					// If showing the message or deleting the file fails, control passes to the
					// authority call with the same file argument that startup got.
					string fileName = "";
					if (args != null && args.Length >= 1)
						fileName = args[0];
					SystemAuthority.PromotionAuthority(fileName);
				}
				finally
				{
					Application.Exit();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				Application.Exit();
			}
		}
	}
}
