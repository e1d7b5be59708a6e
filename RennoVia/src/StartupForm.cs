/*
 * Shows a borderless splash form whose labels and logo are filled from the registration data, with
 * an animated picture. A timer steps that picture through six bitmaps every half second, comparing
 * references to find the current frame. Because the timer is added to the container, disposing the
 * form also disposes the timer.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using Fennerel.Safety;
using Fennerel.WorkLayers.Label;

namespace RennoVia
{
    [System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=false)]
    public class StartupForm : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pictureBoxLableImage;
        private System.Windows.Forms.Label labelProductName;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label labelCompany;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label labelEmail;
        private System.Windows.Forms.PictureBox pictureBoxLableIcon;
        private System.Windows.Forms.Label labelWebsite;
        private System.Windows.Forms.Label labelCopyright;

        /// <summary>
        /// Fires on a worker thread rather than the UI thread, so the elapsed handler has to
        /// marshal its image change back to the form.
        /// </summary>
        private System.Timers.Timer timer = new System.Timers.Timer();
        
        private System.Drawing.Bitmap xRenLable1 = RennoVia.Properties.Resources.XRenLabel1;		//定义图片
        private System.Drawing.Bitmap xRenLable2 = RennoVia.Properties.Resources.XRenLabel2;
        private System.Drawing.Bitmap xRenLable3 = RennoVia.Properties.Resources.XRenLabel3;
        private System.Drawing.Bitmap xRenLable4 = RennoVia.Properties.Resources.XRenLabel4;
        private System.Drawing.Bitmap xRenLable5 = RennoVia.Properties.Resources.XRenLabel5;
        private System.Drawing.Bitmap xRenLable6 = RennoVia.Properties.Resources.XRenLabel6;

        /// <summary>
        /// Runs the designer setup first, because every label and picture box used below is created
        /// there.
        /// </summary>
        public StartupForm()
        {
            InitializeComponent();
            // Appends to the text the designer loaded from resources, so the resource string acts
            // as a prefix.
            this.labelVersion.Text += LabelAboutBox.Version;
            
            this.timer.Elapsed += new System.Timers.ElapsedEventHandler(this.timer_Elapsed);
            this.timer.Interval = 500.0D;
            this.timer.Enabled = true;
            // The designer code never creates the container, so it is made here before the timer
            // can be registered in it.
            if (this.components == null)
                this.components = new System.ComponentModel.Container();
            this.components.Add(this.timer);
            
            // Starts the animation on the second frame, so the first tick shows frame 3.
            this.pictureBoxLableImage.Image = xRenLable2;
            // An edition outside these four cases leaves the product name as loaded from
            // resources.
            switch (LabelInitialize.Register.Edition)
            {
                case "Simple":
                    this.labelProductName.Text += RennoVia.Properties.Resources.LabelAboutBox_Simple;
                    break;
                case "Professional":
                    this.labelProductName.Text += RennoVia.Properties.Resources.LabelAboutBox_Professional;
                    break;
                case "Standard":
                    this.labelProductName.Text += RennoVia.Properties.Resources.LabelAboutBox_Standard;
                    break;
                case "Enterprise":
                    this.labelProductName.Text += RennoVia.Properties.Resources.LabelAboutBox_Enterprise;
                    break;
            }
            // Agent values override the defaults. A non-empty agent name replaces the whole
            // product name, including any edition suffix added above.
            if (!String.IsNullOrEmpty(LabelInitialize.Register.AgentSoftName))
            {
                this.labelProductName.Text = LabelInitialize.Register.AgentSoftName;
            }
            if (!String.IsNullOrEmpty(LabelInitialize.Register.AgentEMail))
            {
                this.labelEmail.Text = LabelInitialize.Register.AgentEMail;
            }
            if (!String.IsNullOrEmpty(LabelInitialize.Register.AgentWebsite))
            {
                this.labelWebsite.Text = LabelInitialize.Register.AgentWebsite;
            }
            else if (LabelInitialize.Register.IsAgent)
            {
                this.labelWebsite.Visible = false;
            }
            if (!String.IsNullOrEmpty(LabelInitialize.Register.AgentCompanyName))
            {
                this.labelCompany.Text = LabelInitialize.Register.AgentCompanyName;
            }
            // Logo arrays of 10 bytes or fewer are ignored. Invalid image data would throw here,
            // since nothing catches it. The stream is left open because GDI+ images can read from
            // their source stream for as long as they live.
            if (LabelInitialize.Register.AgentLogo != null && LabelInitialize.Register.AgentLogo.Length > 10)
            {
                this.pictureBoxLableIcon.Image = Image.FromStream(new MemoryStream(LabelInitialize.Register.AgentLogo));
            }
        }

        /// <summary>
        /// Advances one frame per tick in the cycle 2→3→4→5→6→1→2. For example, a tick that finds
        /// frame 5 shows frame 6. Any image that is not one of these fields falls back to frame 2.
        /// All exceptions are swallowed, so a tick that races with closing the form is simply lost.
        /// </summary>
        private void timer_Elapsed(Object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                SetImageMethod d = new SetImageMethod(SetImage);
                // Invoke is used only while the form has a live handle. If any of these checks
                // fails, the else branch sets the image directly instead.
                if (this.InvokeRequired && this.Created && this.IsHandleCreated && !this.IsDisposed)
                {
                    if(this.pictureBoxLableImage.Image == xRenLable2)
                    {
                        // The marshaled branch has no case for frame 1, so frame 1 reaches the
                        // final else and also goes to frame 2.
                        this.Invoke(d, new object[]{xRenLable3});
                    }
                    else if (this.pictureBoxLableImage.Image == xRenLable3)
                    {
                        this.Invoke(d, new object[]{xRenLable4});
                    }
                    else if (this.pictureBoxLableImage.Image == xRenLable4)
                    {
                        this.Invoke(d, new object[]{xRenLable5});
                    }
                    else if (this.pictureBoxLableImage.Image == xRenLable5)
                    {
                        this.Invoke(d, new object[]{xRenLable6});
                    }
                    else if (this.pictureBoxLableImage.Image == xRenLable6)
                    {
                        this.Invoke(d, new object[]{xRenLable1});
                    }
                    else
                    {
                        this.Invoke(d, new object[]{xRenLable2});
                    }
                }
                else
                {
                    if(this.pictureBoxLableImage.Image == xRenLable1)
                    {
                        this.pictureBoxLableImage.Image = xRenLable2;
                    }
                    else if (this.pictureBoxLableImage.Image == xRenLable2)
                    {
                        this.pictureBoxLableImage.Image = xRenLable3;
                    }
                    else if (this.pictureBoxLableImage.Image == xRenLable3)
                    {
                        this.pictureBoxLableImage.Image = xRenLable4;
                    }
                    else if (this.pictureBoxLableImage.Image == xRenLable4)
                    {
                        this.pictureBoxLableImage.Image = xRenLable5;
                    }
                    else if (this.pictureBoxLableImage.Image == xRenLable5)
                    {
                        this.pictureBoxLableImage.Image = xRenLable6;
                    }
                    else if (this.pictureBoxLableImage.Image == xRenLable6)
                    {
                        this.pictureBoxLableImage.Image = xRenLable1;
                    }
                    else
                    {
                        this.pictureBoxLableImage.Image = xRenLable2;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Matches SetImage's signature so that Invoke can run it on the UI thread with a single
        /// image argument.
        /// </summary>
        private delegate void SetImageMethod(Image image);

        private void SetImage(Image image)
        {
            this.pictureBoxLableImage.Image = image;
        }

        /// <summary>
        /// Disposing the container also disposes the timer, which stops further ticks after the
        /// form closes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the animated image spans both columns of row 0, and the icon spans
        /// five rows beside the text labels.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartupForm));
            this.pictureBoxLableImage = new System.Windows.Forms.PictureBox();
            this.labelProductName = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelCompany = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelCopyright = new System.Windows.Forms.Label();
            this.labelWebsite = new System.Windows.Forms.Label();
            this.labelEmail = new System.Windows.Forms.Label();
            this.pictureBoxLableIcon = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLableImage)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLableIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxLableImage
            // 
            resources.ApplyResources(this.pictureBoxLableImage, "pictureBoxLableImage");
            this.tableLayoutPanel1.SetColumnSpan(this.pictureBoxLableImage, 2);
            this.pictureBoxLableImage.Image = RennoVia.Properties.Resources.XRenLabel1;
            this.pictureBoxLableImage.Name = "pictureBoxLableImage";
            this.pictureBoxLableImage.TabStop = false;
            // 
            // labelProductName
            // 
            resources.ApplyResources(this.labelProductName, "labelProductName");
            this.labelProductName.Name = "labelProductName";
            // 
            // labelVersion
            // 
            resources.ApplyResources(this.labelVersion, "labelVersion");
            this.labelVersion.Name = "labelVersion";
            // 
            // labelCompany
            // 
            resources.ApplyResources(this.labelCompany, "labelCompany");
            this.labelCompany.Name = "labelCompany";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelCopyright, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.labelWebsite, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.labelEmail, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.labelProductName, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelVersion, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelCompany, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.pictureBoxLableImage, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pictureBoxLableIcon, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // labelCopyright
            // 
            resources.ApplyResources(this.labelCopyright, "labelCopyright");
            this.labelCopyright.Name = "labelCopyright";
            // 
            // labelWebsite
            // 
            resources.ApplyResources(this.labelWebsite, "labelWebsite");
            this.labelWebsite.Name = "labelWebsite";
            // 
            // labelEmail
            // 
            resources.ApplyResources(this.labelEmail, "labelEmail");
            this.labelEmail.Name = "labelEmail";
            // 
            // pictureBoxLableIcon
            // 
            resources.ApplyResources(this.pictureBoxLableIcon, "pictureBoxLableIcon");
            this.pictureBoxLableIcon.Image = RennoVia.Properties.Resources.QuickLabel;
            this.pictureBoxLableIcon.Name = "pictureBoxLableIcon";
            this.tableLayoutPanel1.SetRowSpan(this.pictureBoxLableIcon, 5);
            this.pictureBoxLableIcon.TabStop = false;
            // 
            // StartupForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "StartupForm";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLableImage)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLableIcon)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
