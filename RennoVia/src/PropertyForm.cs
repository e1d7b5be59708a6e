using System;
using System.Reflection;
using System.Security.Permissions;
using Fennerel.Forms.Views;
using Fennerel.Forms.Docking;
using RennoVia.Properties;

namespace RennoVia
{
	[Obfuscation(Exclude = true, ApplyToMembers=false)]
	public class PropertyForm : ToolWindow
	{
		public PropertyForm()
		{
			this.InitializeComponent();
		}

		public object SelectedObject
		{
			get { return this.propertyGrid1.SelectedObject; }
			set { this.propertyGrid1.SelectedObject = value; }
		}

		public object[] SelectedObjects
		{
			get { return this.propertyGrid1.SelectedObjects; }
			set { this.propertyGrid1.SelectedObjects = value; }
		}

		protected override void OnDockPanelChanged(Fennerel.ObjectReplaceEventArgs<Fennerel.Forms.Docking.DockPanel> e)
		{
			ViewsManager old_mng = e.OldObject as ViewsManager;
			ViewsManager new_mng = e.NewObject as ViewsManager;
			if (new_mng != null)
			{
				new_mng.PropertyEditingObjectsChanged += new EventHandler(new_mng_EditingObjectsChanged);
				// Loads the current selection at once, as the change event fires only on later
				// changes.
				this.SelectedObjects = new_mng.PropertyEditingObjects;
			}
			if (old_mng != null)
			{
				// A new delegate over the same method unsubscribes the earlier one, since
				// delegates compare equal by target and method.
				old_mng.PropertyEditingObjectsChanged -= new EventHandler(new_mng_EditingObjectsChanged);
			}

			base.OnDockPanelChanged(e);
		}

		void new_mng_EditingObjectsChanged(object sender, EventArgs e)
		{
			// The manager is read from the current DockPanel, so a stale sender cannot refill the
			// grid.
			ViewsManager mng = this.DockPanel as ViewsManager;
			if (mng != null)
			{
				this.SelectedObjects = mng.PropertyEditingObjects;
			}
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码

		/// <summary> 
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertyForm));
			this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
			this.SuspendLayout();
			// 
			// propertyGrid1
			// 
			resources.ApplyResources(this.propertyGrid1, "propertyGrid1");
			this.propertyGrid1.Name = "propertyGrid1";
			this.propertyGrid1.ToolbarVisible = false;
			// 
			// PropertyForm
			// 
			this.AutoHidePortion = global::RennoVia.Properties.Settings.Default.PropertyForm_AutoHidePortion;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.propertyGrid1);
			this.DataBindings.Add(new System.Windows.Forms.Binding("AutoHidePortion", global::RennoVia.Properties.Settings.Default, "PropertyForm_AutoHidePortion", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.HideOnClose = true;
			this.Name = "PropertyForm";
			this.ResumeLayout(false);

		}

		#endregion

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PropertyGrid propertyGrid1;


	}
}
