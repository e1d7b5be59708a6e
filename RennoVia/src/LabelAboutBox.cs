/*
 * About dialog whose texts are filled in at construction from the registration object. The product
 * name gets an edition suffix and the version label gets the assembly's major.minor. Agent
 * settings, when present, replace the window title, product name, website and notes. Static
 * properties read descriptive attributes of the executing assembly, and clicking the link opens
 * the agent website if one is set, otherwise the link's own text.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Fennerel.WorkLayers.Label;
using RennoVia.Properties;
using Fennerel.Safety;

namespace RennoVia
{
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
    partial class LabelAboutBox : Form
    {
        public LabelAboutBox()
        {
            this.InitializeComponent();

            // An edition outside these four strings leaves the designer's product name unchanged.
            switch (LabelInitialize.Register.Edition)
            {
                case "Simple":
                    labelProductName.Text = labelProductName.Text + RennoVia.Properties.Resources.LabelAboutBox_Simple;
                    break;
                case "Professional":
                    labelProductName.Text = labelProductName.Text + RennoVia.Properties.Resources.LabelAboutBox_Professional;
                    break;
                case "Standard":
                    labelProductName.Text = labelProductName.Text + RennoVia.Properties.Resources.LabelAboutBox_Standard;
                    break;
                case "Enterprise":
                    labelProductName.Text = labelProductName.Text + RennoVia.Properties.Resources.LabelAboutBox_Enterprise;
                    break;
            }
            // Appends Major.Minor from the Version property to the designer text.
            labelVersion.Text = labelVersion.Text = labelVersion.Text + Version;

             if (!String.IsNullOrEmpty(LabelInitialize.Register.AgentSoftName))
            {
                this.Text = RennoVia.Properties.Resources.LabelAboutBox_About + LabelInitialize.Register.AgentSoftName ; 
            }

            // A nonempty agent name replaces the whole product name, including any edition suffix
            // added above.
            if (!String.IsNullOrEmpty(LabelInitialize.Register.AgentSoftName))
            {
                labelProductName.Text = LabelInitialize.Register.AgentSoftName;
            }
            if (!String.IsNullOrEmpty(LabelInitialize.Register.AgentWebsite))
            {
                linkLabelWebSite.Text = LabelInitialize.Register.AgentWebsite;
            }
            else
                if (LabelInitialize.Register.IsAgent)
                {
                    // With no agent website, an agent registration hides the link instead of
                    // showing the designer's default; for other registrations that default stays.
                    linkLabelWebSite.Visible = false;
                }
            if (!String.IsNullOrEmpty(LabelInitialize.Register.AgentCaption))
            {
                // A nonempty agent caption replaces the notes text.
                textBoxNotes.Text = LabelInitialize.Register.AgentCaption;            
            }
        }

        #region 程序集特性访问器

        public static string AssemblyTitle
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                if (attributes.Length > 0)
                {
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    // An empty title counts as missing, so the name falls back to the assembly
                    // file name from CodeBase without its extension.
                    if (titleAttribute.Title != "")
                    {
                        return titleAttribute.Title;
                    }
                }
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        public static string Version
        {
            get
            {
                Version version =Assembly.GetExecutingAssembly().GetName().Version;
                return version.Major.ToString() +  "." + version.Minor.ToString() ;
            }
        }  

        public static string AssemblyDescription
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                // This and the following accessors return an empty string when the attribute is
                // absent and otherwise use the first one found.
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }

        public static string AssemblyProduct
        {

            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        public static string AssemblyCopyright
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        public static string AssemblyCompany
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }
        #endregion



        private void linkLabelWebSite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {            
            // The agent website takes precedence over the displayed text, which matters when the
            // link still shows the designer default.
            if (!String.IsNullOrEmpty(LabelInitialize.Register.AgentWebsite))
            {
                System.Diagnostics.Process.Start(LabelInitialize.Register.AgentWebsite);
            }
            else
            {
                System.Diagnostics.Process.Start(this.linkLabelWebSite.Text);
            }
            // Marks the link as visited so it is drawn in the visited colour.
            e.Link.Visited = true;
        }      
    }
}
