/*
 * Shows saved template preview records (.fpi files) from six category directories, one tab each,
 * and either picks one to open or names a file to save, depending on Type. When the form is shown,
 * each existing directory's .fpi files are deserialized with BinaryFormatter into FilePreviewInfo
 * objects and stored in the Tag of a ListViewItem. Selection and tab changes call
 * UpdateSelectedFilePreviewInfo, which copies the selected record into that tab's picture box, its
 * description box and the shared file-name box. On an OK close, SetFilePreviewInfo rebuilds
 * FilePreviewInfo from the current tab's directory and the typed name. Open mode then checks that
 * the file exists, and Save mode asks before overwriting and writes the record to a .fpi file.
 * Callers set Type, and in Save mode FilePreviewInfo, before showing the form, because the Shown
 * handler reads both.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

using Fennerel;
using Fennerel.Forms;
using Fennerel.WorkLayers.Label;

using Fennerel.Documents;
using RennoVia;

namespace RennoVia
{
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
	public class TemplatesForm : Form
    {
        /// <summary>
        /// If building the controls throws, the message is shown and construction still finishes,
        /// so the caller gets a form whose controls may be missing.
        /// </summary>
        public TemplatesForm()
        {
            try
            {
                InitializeComponent();
                // Loading happens on Shown rather than in the constructor, so a Type and
                // FilePreviewInfo set by the caller after construction are already in place when
                // the lists are filled and the mode is applied.
                Shown += new EventHandler(TemplatesForm_Shown);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        #region event
        /// <summary>
        /// Fills all six template lists from disk, then sets up the current tab for the chosen
        /// mode. Everything runs inside one try block, so an exception from any file aborts the
        /// rest: later directories stay unloaded and the read-only state is never applied.
        /// </summary>
        private void TemplatesForm_Shown(object sender, EventArgs e)
        {
            try
            {
                // A missing directory is skipped without clearing its list. The list then keeps
                // whatever items it already had.
                if (TemplatesManager.ExpressDirectory.Exists)
                {
                    expressAndEnvelopeTemplates.Items.Clear();
                    FileInfo[] files = TemplatesManager.ExpressDirectory.GetFiles("*.fpi");
                    if (files != null)
                    {
                        foreach (FileInfo file in files)
                        {
                            ListViewItem item = new ListViewItem();
                            // The display text is the file name up to its last ".fpi". For
                            // example, "Invoice.fpi" becomes "Invoice" and "a.fpi.fpi" becomes
                            // "a.fpi".
                            item.Text = file.Name.Remove(file.Name.LastIndexOf(".fpi"));
                            // The stream is opened read-only with shared reads, and the using
                            // block closes it before the next file is opened.
                            using (FileStream fileStream = file.Open(FileMode.Open, FileAccess.Read, FileShare.Read))
                            {
                                BinaryFormatter binaryFormatter = new BinaryFormatter();
                                // The "as" cast stores null in Tag when the payload is another
                                // type. Later handlers test Tag for null and skip such items
                                // rather than failing.
                                item.Tag = binaryFormatter.Deserialize(fileStream) as FilePreviewInfo;
                            }
                            // This key matches the only name registered on imageListLarge in
                            // InitializeComponent, so every item gets the same icon.
                            item.ImageKey = "LableTemplate.ico";
                            this.expressAndEnvelopeTemplates.Items.Add(item);
                        }
                    }
                }

                // The same load pattern is repeated for the bill, product, barcode, card and other
                // directories, each feeding its own list.
                if (TemplatesManager.BillDirectory.Exists)
                {
                    this.listViewBillReportTemplates.Items.Clear();
                    FileInfo[] files = TemplatesManager.BillDirectory.GetFiles("*.fpi");
                    if (files != null)
                    {
                        foreach (FileInfo file in files)
                        {
                            ListViewItem item = new ListViewItem();
                            item.Text = file.Name.Remove(file.Name.LastIndexOf(".fpi"));
                            using (FileStream fileStream = file.Open(FileMode.Open, FileAccess.Read, FileShare.Read))
                            {
                                BinaryFormatter binaryFormatter = new BinaryFormatter();
                                item.Tag = binaryFormatter.Deserialize(fileStream) as FilePreviewInfo;
                            }
                            item.ImageKey = "LableTemplate.ico";
                            this.listViewBillReportTemplates.Items.Add(item);
                        }
                    }
                }
                
                if (TemplatesManager.ProductDirectory.Exists)
                {
                    this.listViewProductTemplates.Items.Clear();
                    FileInfo[] files = TemplatesManager.ProductDirectory.GetFiles("*.fpi");
                    if (files != null)
                    {
                        foreach (FileInfo file in files)
                        {
                            ListViewItem item = new ListViewItem();
                            item.Text = file.Name.Remove(file.Name.LastIndexOf(".fpi"));
                            using (FileStream fileStream = file.Open(FileMode.Open, FileAccess.Read, FileShare.Read))
                            {
                                BinaryFormatter binaryFormatter = new BinaryFormatter();
                                item.Tag = binaryFormatter.Deserialize(fileStream) as FilePreviewInfo;
                            }
                            item.ImageKey = "LableTemplate.ico";
                            this.listViewProductTemplates.Items.Add(item);
                        }
                    }
                }

                if (TemplatesManager.BarcodeDirectory.Exists)
                {
                    this.listViewBarcodePaperTemplates.Items.Clear();
                    FileInfo[] files = TemplatesManager.BarcodeDirectory.GetFiles("*.fpi");
                    if (files != null)
                    {
                        foreach (FileInfo file in files)
                        {
                            ListViewItem item = new ListViewItem();
                            item.Text = file.Name.Remove(file.Name.LastIndexOf(".fpi"));
                            using (FileStream fileStream = file.Open(FileMode.Open, FileAccess.Read, FileShare.Read))
                            {
                                BinaryFormatter binaryFormatter = new BinaryFormatter();
                                item.Tag = binaryFormatter.Deserialize(fileStream) as FilePreviewInfo;
                            }
                            item.ImageKey = "LableTemplate.ico";
                            this.listViewBarcodePaperTemplates.Items.Add(item);
                        }
                    }
                }

                if (TemplatesManager.CardDirectory.Exists)
                {
                    this.listViewCertificateCardTemplates.Items.Clear();
                    FileInfo[] files = TemplatesManager.CardDirectory.GetFiles("*.fpi");
                    if (files != null)
                    {
                        foreach (FileInfo file in files)
                        {
                            ListViewItem item = new ListViewItem();
                            item.Text = file.Name.Remove(file.Name.LastIndexOf(".fpi"));
                            using (FileStream fileStream = file.Open(FileMode.Open, FileAccess.Read, FileShare.Read))
                            {
                                BinaryFormatter binaryFormatter = new BinaryFormatter();
                                item.Tag = binaryFormatter.Deserialize(fileStream) as FilePreviewInfo;
                            }
                            item.ImageKey = "LableTemplate.ico";
                            this.listViewCertificateCardTemplates.Items.Add(item);
                        }
                    }
                }

                if (TemplatesManager.OtherDirectory.Exists)
                {
                    this.listViewOtherTemplates.Items.Clear();
                    FileInfo[] files = TemplatesManager.OtherDirectory.GetFiles("*.fpi");
                    if (files != null)
                    {
                        foreach (FileInfo file in files)
                        {
                            ListViewItem item = new ListViewItem();
                            item.Text = file.Name.Remove(file.Name.LastIndexOf(".fpi"));
                            using (FileStream fileStream = file.Open(FileMode.Open, FileAccess.Read, FileShare.Read))
                            {
                                BinaryFormatter binaryFormatter = new BinaryFormatter();
                                item.Tag = binaryFormatter.Deserialize(fileStream) as FilePreviewInfo;
                            }
                            item.ImageKey = "LableTemplate.ico";
                            this.listViewOtherTemplates.Items.Add(item);
                        }
                    }
                }

                // Open mode shows the current selection and makes every description box read-only.
                // Save mode shows the caller's FilePreviewInfo on the current tab and makes the
                // description boxes editable, so the text typed there goes into the saved record.
                switch (this.Type)
                {
                    case TemplateOperateType.Open:
                        // At show time the current tab usually has nothing selected, so in Open
                        // mode this clears the picture, the description and the file name.
                        UpdateSelectedFilePreviewInfo();
                        this.textBoxProductDescription.ReadOnly = true;
                        this.textBoxBarcodePaper.ReadOnly = true;
                        this.textBoxOther.ReadOnly = true;
                        this.textBoxCertificateCard.ReadOnly = true;
                        this.textBoxBillReport.ReadOnly = true;
                        this.textBoxExpressAndEnvelope.ReadOnly = true;
                        break;
                    case TemplateOperateType.Save:
                        GetFilePreviewInfoTo();
                        this.textBoxProductDescription.ReadOnly = false;
                        this.textBoxBarcodePaper.ReadOnly = false;
                        this.textBoxOther.ReadOnly = false;
                        this.textBoxCertificateCard.ReadOnly = false;
                        this.textBoxBillReport.ReadOnly = false;
                        this.textBoxExpressAndEnvelope.ReadOnly = false;
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Runs on every close but validates only when DialogResult is OK, which buttonOK, a
        /// double-click or the Open menu item sets. Any exception, including the "name required"
        /// and "file not found" ones thrown here, is shown to the user and cancels the close, so
        /// the dialog stays open for correction.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            try
            {
                if (this.DialogResult == DialogResult.OK)
                {
                    switch (this.Type)
                    {
                        case TemplateOperateType.Open:
                            if (string.IsNullOrEmpty(this.textBoxFileName.Text))
                            {
                                throw new Exception(RennoVia.Properties.Resources.TemplatesForm_FileNameCanNotNull);
                            }
                            // Rebuilds FilePreviewInfo from the current tab before checking. The
                            // file checked is FileName plus Extension, not the .fpi record. For
                            // example, with product directory C:\P and the name "Invoice", the
                            // check is on C:\P\Invoice followed by Extension.
                            SetFilePreviewInfo();
                            FileInfo fileInfo = new FileInfo(this.FilePreviewInfo.FileName + this.FilePreviewInfo.Extension);
                            if (!fileInfo.Exists)
                            {
                                throw new Exception(RennoVia.Properties.Resources.TemplatesForm_FileCanNotFind);
                            }
                            break;
                        case TemplateOperateType.Save:
                            SetFilePreviewInfo();

                            // The emptiness test below uses FileName cut at its last Extension
                            // match when one is found, and otherwise the raw text of the file-name
                            // box.
                            int extensionIndex = this.FilePreviewInfo.FileName.LastIndexOf(this.FilePreviewInfo.Extension);
                            string filename = this.textBoxFileName.Text;
                            if (extensionIndex >= 0)
                            {
                                filename = this.FilePreviewInfo.FileName.Remove(extensionIndex);
                            }
                            if (string.IsNullOrEmpty(filename))
                            {
                                throw new Exception(RennoVia.Properties.Resources.TemplatesForm_FileNameCanNotNull);
                            }

                            // This reuses the fileInfo variable declared in the Open section,
                            // because all sections of a switch share one scope. It is assigned
                            // here before use.
                            fileInfo = new FileInfo(this.FilePreviewInfo.FileName + this.FilePreviewInfo.Extension);
                            // Short-circuit evaluation shows the Yes/No overwrite prompt only when
                            // the target already exists. A new file is saved with no question
                            // asked.
                            if (!fileInfo.Exists || 
                                (fileInfo.Exists && MessageBox.Show(
                                string.Format(RennoVia.Properties.Resources.TemplatesForm_FileExist, this.textBoxFileName.Text),
                                RennoVia.Properties.Resources.TemplatesForm_ToSave, MessageBoxButtons.YesNo) == DialogResult.Yes))
                            {
                                // The extension is removed only when it appears after the last
                                // backslash. That way text inside a directory name that happens to
                                // match Extension is never cut.
                                int saveExtensionIndex = this.FilePreviewInfo.FileName.LastIndexOf(this.FilePreviewInfo.Extension);
                                int separatorIndex = this.FilePreviewInfo.FileName.LastIndexOf('\\');
                                if (saveExtensionIndex >= 0 && saveExtensionIndex > separatorIndex)
                                {
                                    this.FilePreviewInfo.FileName = this.FilePreviewInfo.FileName.Remove(saveExtensionIndex);
                                }
                                // The record is written as FileName plus ".fpi", next to the
                                // document path. Create truncates an existing .fpi, and only the
                                // preview record is serialized here.
                                FileInfo fileInfo2 = new FileInfo(this.FilePreviewInfo.FileName + ".fpi");
                                using (FileStream fileStream = fileInfo2.Create())
                                {
                                    BinaryFormatter binaryFormatter = new BinaryFormatter();
                                    binaryFormatter.Serialize(fileStream, this.FilePreviewInfo);
                                }
                            }
                            else
                            {
                                // The user declined the overwrite, so the close is cancelled and
                                // the dialog stays open to take another name.
                                e.Cancel = true;
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // Cancelling here keeps the caller from receiving an OK result whose
                // FilePreviewInfo failed validation.
                e.Cancel = true;
            }
        }
        #endregion 

        #region property
        /// <summary>
        /// Chooses Open or Save behaviour. It is read when the form is shown, on tab changes, when
        /// a selection is shown and when the form closes.
        /// </summary>
        public TemplateOperateType Type
        {
            get;
            set;
        }

        /// <summary>
        /// Starts as an empty instance, so Save-mode code can read its properties before the caller
        /// assigns one. SetFilePreviewInfo replaces it with a new object on an OK close, so callers
        /// read the result after the dialog returns.
        /// </summary>
        private FilePreviewInfo _FilePreviewInfo = new FilePreviewInfo();
        public FilePreviewInfo FilePreviewInfo
        {
            get { return _FilePreviewInfo; }
            set { _FilePreviewInfo = value; }
        }
        #endregion

        /// <summary>
        /// This handler is wired to the product list's selection event and refreshes that tab's
        /// preview.
        /// </summary>
        private void listViewA4Templates_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateSelectedFilePreviewInfo();
            }
            catch (Exception ex)
            {
                MessageBox.Show( ex.Message );
            }
        }

        /// <summary>
        /// A double-click with a selection sets OK and closes. Close then runs OnClosing, which can
        /// still cancel if validation fails.
        /// </summary>
        private void listViewBillReportTemplates_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (this.listViewBillReportTemplates.SelectedItems.Count >= 1)
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// This handler is wired to the product list's double-click. It checks
        /// listViewProductTemplates before accepting.
        /// </summary>
        private void listViewA4Templates_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (this.listViewProductTemplates.SelectedItems.Count >= 1)
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Each list's selection handler delegates to UpdateSelectedFilePreviewInfo, which works
        /// out the active tab itself rather than using the sender.
        /// </summary>
        private void listViewBillReportTemplates_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateSelectedFilePreviewInfo();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void listViewBarcodePaperTemplates_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateSelectedFilePreviewInfo();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void listViewOtherTemplates_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateSelectedFilePreviewInfo();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void listViewBarcodePaperTemplates_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (this.listViewBarcodePaperTemplates.SelectedItems.Count >= 1)
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void listViewOtherTemplates_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (this.listViewOtherTemplates.SelectedItems.Count >= 1)
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void listViewCertificateCardTemplates_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (this.listViewCertificateCardTemplates.SelectedItems.Count >= 1)
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void listViewCertificateCardTemplates_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateSelectedFilePreviewInfo();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// In Save mode the caller's FilePreviewInfo is copied into the newly selected tab first,
        /// so the preview and description follow the user across tabs. The selection update that
        /// follows can then replace the file name with the name of an item selected on that tab.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                switch (this.Type)
                {
                    case TemplateOperateType.Open:
                        break;
                    case TemplateOperateType.Save:
                        GetFilePreviewInfoTo();
                        break;
                }
                UpdateSelectedFilePreviewInfo();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Maps the selected tab to its list, description box and picture box, then shows the first
        /// selected item's record. Open mode copies the image, the description and the file name.
        /// Save mode copies only the file name, so the preview and the description the user is
        /// saving are not overwritten.
        /// </summary>
        private void UpdateSelectedFilePreviewInfo()
        {
            ListView tempListView = null;
            TextBox tempTextBox = null;
            PictureBox tempPictureBox = null;

            if (this.tabControl.SelectedTab == this.tabPageProductPaper)
            {
                tempListView = this.listViewProductTemplates;
                tempTextBox = this.textBoxProductDescription;
                tempPictureBox = this.pictureBoxProductPreview;
            }
            else if (this.tabControl.SelectedTab == this.tabPageBarcodeLable)
            {
                tempListView = this.listViewBarcodePaperTemplates;
                tempTextBox = this.textBoxBarcodePaper;
                tempPictureBox = this.pictureBoxBarcodePaper;
            }
            else if (this.tabControl.SelectedTab == this.tabPageCertificateCard)
            {
                tempListView = this.listViewCertificateCardTemplates;
                tempTextBox = this.textBoxCertificateCard;
                tempPictureBox = this.pictureBoxCertificateCard;
            }
            else if (this.tabControl.SelectedTab == this.tabPageOther)
            {
                tempListView = this.listViewOtherTemplates;
                tempTextBox = this.textBoxOther;
                tempPictureBox = this.pictureBoxOther;
            }
            else if (this.tabControl.SelectedTab == this.tabPageBillReport)
            {
                tempListView = this.listViewBillReportTemplates;
                tempTextBox = this.textBoxBillReport;
                tempPictureBox = this.pictureBoxBillReport;
            }
            else if (this.tabControl.SelectedTab == this.tabPageExpressAndEnvelope)
            {
                tempListView = this.expressAndEnvelopeTemplates;
                tempTextBox = this.textBoxExpressAndEnvelope;
                tempPictureBox = this.pictureBoxExpressAndEnvelope;
            }

            // All three stay null when the selected tab matches none of the six pages, and then
            // nothing changes.
            if (tempListView != null && tempPictureBox != null && tempTextBox != null)
            {
                if (tempListView.SelectedItems.Count >= 1)
                {
                    // Only the first selected item is used when several are selected. Items with a
                    // null Tag are ignored.
                    FilePreviewInfo _filePreviewInfo = tempListView.SelectedItems[0].Tag as FilePreviewInfo;
                    if (_filePreviewInfo != null)
                    {
                        switch (this.Type)
                        {
                            case TemplateOperateType.Open:
                                {
                                    tempPictureBox.Image = _filePreviewInfo.PreviewImage;
                                    tempTextBox.Text = _filePreviewInfo.Description;

                                    // Takes the part after the last backslash. For example, in
                                    // "C:\T\Invoice" the last backslash is at index 4, so the
                                    // index is 5 and the result is "Invoice". With no backslash
                                    // the index is 0 and the whole name is used; with a trailing
                                    // backslash the index equals the length and the else branch
                                    // keeps the full string.
                                    int index = _filePreviewInfo.FileName.LastIndexOf('\\') + 1;
                                    if (index < _filePreviewInfo.FileName.Length)
                                    {
                                        this.textBoxFileName.Text = _filePreviewInfo.FileName.Substring(index,
                                            _filePreviewInfo.FileName.Length - index);
                                    }
                                    else
                                    {
                                        this.textBoxFileName.Text = _filePreviewInfo.FileName;
                                    }
                                    break;
                                }
                            case TemplateOperateType.Save:
                                {
                                    int index = _filePreviewInfo.FileName.LastIndexOf('\\') + 1;
                                    if (index < _filePreviewInfo.FileName.Length)
                                    {
                                        this.textBoxFileName.Text = _filePreviewInfo.FileName.Substring(index,
                                            _filePreviewInfo.FileName.Length - index);
                                    }
                                    else
                                    {
                                        this.textBoxFileName.Text = _filePreviewInfo.FileName;
                                    }
                                    break;
                                }
                        }
                    }
                }
                else if (this.Type == TemplateOperateType.Open)
                {
                    // Only Open mode clears the fields when nothing is selected. Save mode keeps
                    // the preview and name so they are not lost while the user clicks around.
                    tempPictureBox.Image = null;
                    tempTextBox.Text = "";
                    this.textBoxFileName.Text = "";
                }
            }
        }

        /// <summary>
        /// Builds a fresh FilePreviewInfo for the current tab from the typed name, the tab's
        /// description and the image in its picture box. In Save mode that image is the thumbnail
        /// set by GetFilePreviewInfoTo. FileName is then replaced by a full path in the tab's
        /// directory. For example, directory C:\P with the name "Invoice" gives C:\P\Invoice.
        /// </summary>
        private void SetFilePreviewInfo()
        {
            DirectoryInfo tempDirectoryInfo = null;
            TextBox tempTextBox = null;
            PictureBox tempPictureBox = null;

            if (this.tabControl.SelectedTab == this.tabPageProductPaper)
            {
                tempDirectoryInfo = TemplatesManager.ProductDirectory;
                tempTextBox = this.textBoxProductDescription;
                tempPictureBox = this.pictureBoxProductPreview;
            }
            else if (this.tabControl.SelectedTab == this.tabPageBarcodeLable)
            {
                tempDirectoryInfo = TemplatesManager.BarcodeDirectory;
                tempTextBox = this.textBoxBarcodePaper;
                tempPictureBox = this.pictureBoxBarcodePaper;
            }
            else if (this.tabControl.SelectedTab == this.tabPageCertificateCard)
            {
                tempDirectoryInfo = TemplatesManager.CardDirectory;
                tempTextBox = this.textBoxCertificateCard;
                tempPictureBox = this.pictureBoxCertificateCard;
            }
            else if (this.tabControl.SelectedTab == this.tabPageOther)
            {
                tempDirectoryInfo = TemplatesManager.OtherDirectory;
                tempTextBox = this.textBoxOther;
                tempPictureBox = this.pictureBoxOther;
            }
            else if (this.tabControl.SelectedTab == this.tabPageBillReport)
            {
                tempDirectoryInfo = TemplatesManager.BillDirectory;
                tempTextBox = this.textBoxBillReport;
                tempPictureBox = this.pictureBoxBillReport;
            }
            else if (this.tabControl.SelectedTab == this.tabPageExpressAndEnvelope)
            {
                tempDirectoryInfo = TemplatesManager.ExpressDirectory;
                tempTextBox = this.textBoxExpressAndEnvelope;
                tempPictureBox = this.pictureBoxExpressAndEnvelope;
            }

            // When no tab matches, FilePreviewInfo keeps its previous value, and the closing
            // checks run against that value.
            if (tempTextBox != null && tempPictureBox != null && tempDirectoryInfo != null)
            {
                this.FilePreviewInfo = new FilePreviewInfo(this.textBoxFileName.Text, tempTextBox.Text, tempPictureBox.Image);
                this.FilePreviewInfo.FileName = tempDirectoryInfo.FullName + "\\" + this.textBoxFileName.Text;
                int extensionIndex = this.FilePreviewInfo.FileName.LastIndexOf(this.FilePreviewInfo.Extension);
                int index = this.FilePreviewInfo.FileName.LastIndexOf('\\');
                if (extensionIndex >= 0 && extensionIndex > index)
                {
                    // A typed name that already ends in Extension is cut back to its base. This
                    // keeps FileName extension-free, which the closing code relies on when it
                    // appends Extension or ".fpi".
                    this.FilePreviewInfo.FileName = this.FilePreviewInfo.FileName.Remove(extensionIndex);
                }
            }
        }

        /// <summary>
        /// Copies FilePreviewInfo into the current tab: a scaled thumbnail into the picture box,
        /// the description into the text box, and the name without its directory into the shared
        /// file-name box.
        /// </summary>
        private void GetFilePreviewInfoTo()
        {
            DirectoryInfo tempDirectoryInfo = null;
            TextBox tempTextBox = null;
            PictureBox tempPictureBox = null;

            if (this.tabControl.SelectedTab == this.tabPageProductPaper)
            {
                tempDirectoryInfo = TemplatesManager.ProductDirectory;
                tempTextBox = this.textBoxProductDescription;
                tempPictureBox = this.pictureBoxProductPreview;
            }
            else if (this.tabControl.SelectedTab == this.tabPageBarcodeLable)
            {
                tempDirectoryInfo = TemplatesManager.BarcodeDirectory;
                tempTextBox = this.textBoxBarcodePaper;
                tempPictureBox = this.pictureBoxBarcodePaper;
            }
            else if (this.tabControl.SelectedTab == this.tabPageCertificateCard)
            {
                tempDirectoryInfo = TemplatesManager.CardDirectory;
                tempTextBox = this.textBoxCertificateCard;
                tempPictureBox = this.pictureBoxCertificateCard;
            }
            else if (this.tabControl.SelectedTab == this.tabPageOther)
            {
                tempDirectoryInfo = TemplatesManager.OtherDirectory;
                tempTextBox = this.textBoxOther;
                tempPictureBox = this.pictureBoxOther;
            }
            else if (this.tabControl.SelectedTab == this.tabPageBillReport)
            {
                tempDirectoryInfo = TemplatesManager.BillDirectory;
                tempTextBox = this.textBoxBillReport;
                tempPictureBox = this.pictureBoxBillReport;
            }
            else if (this.tabControl.SelectedTab == this.tabPageExpressAndEnvelope)
            {
                tempDirectoryInfo = TemplatesManager.ExpressDirectory;
                tempTextBox = this.textBoxExpressAndEnvelope;
                tempPictureBox = this.pictureBoxExpressAndEnvelope;
            }

            if (tempTextBox != null && tempPictureBox != null && tempDirectoryInfo != null)
            {
                // With no preview image, the picture box keeps whatever it showed before.
                if (FilePreviewInfo.PreviewImage != null)
                {
                    Image.GetThumbnailImageAbort getThumbnailImageCallback = 
                        new Image.GetThumbnailImageAbort(ThumbnailCallback);
                    // The smaller of the two axis ratios keeps the aspect ratio while fitting both
                    // dimensions. For example, a 200x150 box and an 800x400 image give min(0.25,
                    // 0.375) = 0.25, so the thumbnail is 200x100. Images smaller than the box are
                    // scaled up.
                    double ratio = Math.Min(tempPictureBox.Width * 1.0 / (double)FilePreviewInfo.PreviewImage.Width, tempPictureBox.Height * 1.0 / (double)FilePreviewInfo.PreviewImage.Height);
                    // GetThumbnailImage requires an abort callback and a zero data pointer.
                    tempPictureBox.Image = FilePreviewInfo.PreviewImage.GetThumbnailImage(
                        (int)((double)FilePreviewInfo.PreviewImage.Width * ratio),
                        (int)((double)FilePreviewInfo.PreviewImage.Height * ratio), getThumbnailImageCallback, new System.IntPtr(0));
                }
                tempTextBox.Text = FilePreviewInfo.Description;

                // A null or empty FileName is shown unchanged. Otherwise the text after the last
                // backslash is shown, with a trailing backslash leaving the full string.
                string filename = FilePreviewInfo.FileName;
                if (!string.IsNullOrEmpty(FilePreviewInfo.FileName))
                {
                    int index = FilePreviewInfo.FileName.LastIndexOf('\\') + 1;
                    if (index < FilePreviewInfo.FileName.Length)
                    {
                        filename = FilePreviewInfo.FileName.Substring(index,
                            FilePreviewInfo.FileName.Length - index);
                    }
                }

                this.textBoxFileName.Text = filename;
            }
        }

        /// <summary>
        /// Returns false so GetThumbnailImage never aborts the thumbnail it is building.
        /// </summary>
        private bool ThumbnailCallback()
        {
            return false;
        }

        /// <summary>
        /// The context-menu Open accepts the dialog when the active tab's list has a selection, and
        /// works the same way as a double-click on that list.
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ListView tempListView = null;
                if (this.tabControl.SelectedTab == this.tabPageProductPaper)
                {
                    tempListView = this.listViewProductTemplates;
                }
                else if (this.tabControl.SelectedTab == this.tabPageBarcodeLable)
                {
                    tempListView = this.listViewBarcodePaperTemplates;
                }
                else if (this.tabControl.SelectedTab == this.tabPageCertificateCard)
                {
                    tempListView = this.listViewCertificateCardTemplates;
                }
                else if (this.tabControl.SelectedTab == this.tabPageOther)
                {
                    tempListView = this.listViewOtherTemplates;
                }
                else if (this.tabControl.SelectedTab == this.tabPageBillReport)
                {
                    tempListView = this.listViewBillReportTemplates;
                }
                else if (this.tabControl.SelectedTab == this.tabPageExpressAndEnvelope)
                {
                    tempListView = this.expressAndEnvelopeTemplates;
                }

                if (tempListView != null && tempListView.SelectedItems.Count >= 1)
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Deletes the document (FileName plus Extension) and its .fpi record for each selected
        /// item that has a record, then removes the item from the list. An exception shows its
        /// message and stops processing of the remaining items.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ListView tempListView = null;
                if (this.tabControl.SelectedTab == this.tabPageProductPaper)
                {
                    tempListView = this.listViewProductTemplates;
                }
                else if (this.tabControl.SelectedTab == this.tabPageBarcodeLable)
                {
                    tempListView = this.listViewBarcodePaperTemplates;
                }
                else if (this.tabControl.SelectedTab == this.tabPageCertificateCard)
                {
                    tempListView = this.listViewCertificateCardTemplates;
                }
                else if (this.tabControl.SelectedTab == this.tabPageOther)
                {
                    tempListView = this.listViewOtherTemplates;
                }
                else if (this.tabControl.SelectedTab == this.tabPageBillReport)
                {
                    tempListView = this.listViewBillReportTemplates;
                }
                else if (this.tabControl.SelectedTab == this.tabPageExpressAndEnvelope)
                {
                    tempListView = this.expressAndEnvelopeTemplates;
                }

                if (tempListView != null)
                {
                    foreach (ListViewItem item in tempListView.SelectedItems)
                    {
                        FilePreviewInfo _filePreviewInfo = item.Tag as FilePreviewInfo;
                        if (_filePreviewInfo != null)
                        {
                            File.Delete(_filePreviewInfo.FileName + _filePreviewInfo.Extension);
                            File.Delete(_filePreviewInfo.FileName + ".fpi");
                            tempListView.Items.Remove(item);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void expressAndEnvelopeTemplates_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateSelectedFilePreviewInfo();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void expressAndEnvelopeTemplates_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (this.expressAndEnvelopeTemplates.SelectedItems.Count >= 1)
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #region designer
        /// <summary>
        /// This container owns the context menu and image list created with it, so Dispose releases
        /// them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the container's components only when called from Dispose rather than from a
        /// finalizer, then lets the base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. Each tab has a table with its list in column 0 spanning two rows, the
        /// preview group at (1,0) and the description at (1,1). All six template lists share one
        /// context menu and the single-key image list, and most sizes and texts come from the
        /// form's resources. buttonOK and buttonCancel are the accept and cancel buttons, so Enter
        /// and Esc set DialogResult and close the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemplatesForm));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageProductPaper = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelA4Paper = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxProductDescription = new System.Windows.Forms.TextBox();
            this.listViewProductTemplates = new System.Windows.Forms.ListView();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListLarge = new System.Windows.Forms.ImageList(this.components);
            this.groupBoxProductPreview = new System.Windows.Forms.GroupBox();
            this.pictureBoxProductPreview = new System.Windows.Forms.PictureBox();
            this.tabPageExpressAndEnvelope = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxExpressAndEnvelope = new System.Windows.Forms.TextBox();
            this.expressAndEnvelopeTemplates = new System.Windows.Forms.ListView();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.pictureBoxExpressAndEnvelope = new System.Windows.Forms.PictureBox();
            this.tabPageBarcodeLable = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelBarcodeLablePaper = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxBarcodePaper = new System.Windows.Forms.TextBox();
            this.listViewBarcodePaperTemplates = new System.Windows.Forms.ListView();
            this.groupBoxBarcodePaper = new System.Windows.Forms.GroupBox();
            this.pictureBoxBarcodePaper = new System.Windows.Forms.PictureBox();
            this.tabPageCertificateCard = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxCertificateCard = new System.Windows.Forms.TextBox();
            this.listViewCertificateCardTemplates = new System.Windows.Forms.ListView();
            this.groupBoxCertificateCard = new System.Windows.Forms.GroupBox();
            this.pictureBoxCertificateCard = new System.Windows.Forms.PictureBox();
            this.tabPageBillReport = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxBillReport = new System.Windows.Forms.TextBox();
            this.listViewBillReportTemplates = new System.Windows.Forms.ListView();
            this.groupBoxBillReport = new System.Windows.Forms.GroupBox();
            this.pictureBoxBillReport = new System.Windows.Forms.PictureBox();
            this.tabPageOther = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelOther = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxOther = new System.Windows.Forms.TextBox();
            this.listViewOtherTemplates = new System.Windows.Forms.ListView();
            this.groupBoxOther = new System.Windows.Forms.GroupBox();
            this.pictureBoxOther = new System.Windows.Forms.PictureBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelFileName = new System.Windows.Forms.Label();
            this.textBoxFileName = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.listView1 = new System.Windows.Forms.ListView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.listView2 = new System.Windows.Forms.ListView();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.listView3 = new System.Windows.Forms.ListView();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.listView4 = new System.Windows.Forms.ListView();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.listView5 = new System.Windows.Forms.ListView();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.tabControl.SuspendLayout();
            this.tabPageProductPaper.SuspendLayout();
            this.tableLayoutPanelA4Paper.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.groupBoxProductPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxProductPreview)).BeginInit();
            this.tabPageExpressAndEnvelope.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxExpressAndEnvelope)).BeginInit();
            this.tabPageBarcodeLable.SuspendLayout();
            this.tableLayoutPanelBarcodeLablePaper.SuspendLayout();
            this.groupBoxBarcodePaper.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBarcodePaper)).BeginInit();
            this.tabPageCertificateCard.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.groupBoxCertificateCard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCertificateCard)).BeginInit();
            this.tabPageBillReport.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.groupBoxBillReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBillReport)).BeginInit();
            this.tabPageOther.SuspendLayout();
            this.tableLayoutPanelOther.SuspendLayout();
            this.groupBoxOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOther)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.tableLayoutPanel6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.AccessibleDescription = null;
            this.tabControl.AccessibleName = null;
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.BackgroundImage = null;
            this.tabControl.Controls.Add(this.tabPageProductPaper);
            this.tabControl.Controls.Add(this.tabPageExpressAndEnvelope);
            this.tabControl.Controls.Add(this.tabPageBarcodeLable);
            this.tabControl.Controls.Add(this.tabPageCertificateCard);
            this.tabControl.Controls.Add(this.tabPageBillReport);
            this.tabControl.Controls.Add(this.tabPageOther);
            this.tabControl.Font = null;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabPageProductPaper
            // 
            this.tabPageProductPaper.AccessibleDescription = null;
            this.tabPageProductPaper.AccessibleName = null;
            resources.ApplyResources(this.tabPageProductPaper, "tabPageProductPaper");
            this.tabPageProductPaper.BackgroundImage = null;
            this.tabPageProductPaper.Controls.Add(this.tableLayoutPanelA4Paper);
            this.tabPageProductPaper.Font = null;
            this.tabPageProductPaper.Name = "tabPageProductPaper";
            this.tabPageProductPaper.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelA4Paper
            // 
            this.tableLayoutPanelA4Paper.AccessibleDescription = null;
            this.tableLayoutPanelA4Paper.AccessibleName = null;
            resources.ApplyResources(this.tableLayoutPanelA4Paper, "tableLayoutPanelA4Paper");
            this.tableLayoutPanelA4Paper.BackgroundImage = null;
            this.tableLayoutPanelA4Paper.Controls.Add(this.textBoxProductDescription, 1, 1);
            this.tableLayoutPanelA4Paper.Controls.Add(this.listViewProductTemplates, 0, 0);
            this.tableLayoutPanelA4Paper.Controls.Add(this.groupBoxProductPreview, 1, 0);
            this.tableLayoutPanelA4Paper.Font = null;
            this.tableLayoutPanelA4Paper.Name = "tableLayoutPanelA4Paper";
            // 
            // textBoxProductDescription
            // 
            this.textBoxProductDescription.AccessibleDescription = null;
            this.textBoxProductDescription.AccessibleName = null;
            resources.ApplyResources(this.textBoxProductDescription, "textBoxProductDescription");
            this.textBoxProductDescription.BackgroundImage = null;
            this.textBoxProductDescription.Font = null;
            this.textBoxProductDescription.Name = "textBoxProductDescription";
            // 
            // listViewProductTemplates
            // 
            this.listViewProductTemplates.AccessibleDescription = null;
            this.listViewProductTemplates.AccessibleName = null;
            resources.ApplyResources(this.listViewProductTemplates, "listViewProductTemplates");
            this.listViewProductTemplates.BackgroundImage = null;
            this.listViewProductTemplates.ContextMenuStrip = this.contextMenuStrip;
            this.listViewProductTemplates.Font = null;
            this.listViewProductTemplates.LargeImageList = this.imageListLarge;
            this.listViewProductTemplates.Name = "listViewProductTemplates";
            this.tableLayoutPanelA4Paper.SetRowSpan(this.listViewProductTemplates, 2);
            this.listViewProductTemplates.SmallImageList = this.imageListLarge;
            this.listViewProductTemplates.StateImageList = this.imageListLarge;
            this.listViewProductTemplates.UseCompatibleStateImageBehavior = false;
            this.listViewProductTemplates.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewA4Templates_MouseDoubleClick);
            this.listViewProductTemplates.SelectedIndexChanged += new System.EventHandler(this.listViewA4Templates_SelectedIndexChanged);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.AccessibleDescription = null;
            this.contextMenuStrip.AccessibleName = null;
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            this.contextMenuStrip.BackgroundImage = null;
            this.contextMenuStrip.Font = null;
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.AccessibleDescription = null;
            this.openToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.openToolStripMenuItem, "openToolStripMenuItem");
            this.openToolStripMenuItem.BackgroundImage = null;
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.AccessibleDescription = null;
            this.deleteToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.BackgroundImage = null;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // imageListLarge
            // 
            this.imageListLarge.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListLarge.ImageStream")));
            this.imageListLarge.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListLarge.Images.SetKeyName(0, "LableTemplate.ico");
            // 
            // groupBoxProductPreview
            // 
            this.groupBoxProductPreview.AccessibleDescription = null;
            this.groupBoxProductPreview.AccessibleName = null;
            resources.ApplyResources(this.groupBoxProductPreview, "groupBoxProductPreview");
            this.groupBoxProductPreview.BackgroundImage = null;
            this.groupBoxProductPreview.Controls.Add(this.pictureBoxProductPreview);
            this.groupBoxProductPreview.Font = null;
            this.groupBoxProductPreview.Name = "groupBoxProductPreview";
            this.groupBoxProductPreview.TabStop = false;
            // 
            // pictureBoxProductPreview
            // 
            this.pictureBoxProductPreview.AccessibleDescription = null;
            this.pictureBoxProductPreview.AccessibleName = null;
            resources.ApplyResources(this.pictureBoxProductPreview, "pictureBoxProductPreview");
            this.pictureBoxProductPreview.BackgroundImage = null;
            this.pictureBoxProductPreview.Font = null;
            this.pictureBoxProductPreview.ImageLocation = null;
            this.pictureBoxProductPreview.Name = "pictureBoxProductPreview";
            this.pictureBoxProductPreview.TabStop = false;
            // 
            // tabPageExpressAndEnvelope
            // 
            this.tabPageExpressAndEnvelope.AccessibleDescription = null;
            this.tabPageExpressAndEnvelope.AccessibleName = null;
            resources.ApplyResources(this.tabPageExpressAndEnvelope, "tabPageExpressAndEnvelope");
            this.tabPageExpressAndEnvelope.BackgroundImage = null;
            this.tabPageExpressAndEnvelope.Controls.Add(this.tableLayoutPanel7);
            this.tabPageExpressAndEnvelope.Font = null;
            this.tabPageExpressAndEnvelope.Name = "tabPageExpressAndEnvelope";
            this.tabPageExpressAndEnvelope.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.AccessibleDescription = null;
            this.tableLayoutPanel7.AccessibleName = null;
            resources.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7");
            this.tableLayoutPanel7.BackgroundImage = null;
            this.tableLayoutPanel7.Controls.Add(this.textBoxExpressAndEnvelope, 1, 1);
            this.tableLayoutPanel7.Controls.Add(this.expressAndEnvelopeTemplates, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.groupBox6, 1, 0);
            this.tableLayoutPanel7.Font = null;
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            // 
            // textBoxExpressAndEnvelope
            // 
            this.textBoxExpressAndEnvelope.AccessibleDescription = null;
            this.textBoxExpressAndEnvelope.AccessibleName = null;
            resources.ApplyResources(this.textBoxExpressAndEnvelope, "textBoxExpressAndEnvelope");
            this.textBoxExpressAndEnvelope.BackgroundImage = null;
            this.textBoxExpressAndEnvelope.Font = null;
            this.textBoxExpressAndEnvelope.Name = "textBoxExpressAndEnvelope";
            // 
            // expressAndEnvelopeTemplates
            // 
            this.expressAndEnvelopeTemplates.AccessibleDescription = null;
            this.expressAndEnvelopeTemplates.AccessibleName = null;
            resources.ApplyResources(this.expressAndEnvelopeTemplates, "expressAndEnvelopeTemplates");
            this.expressAndEnvelopeTemplates.BackgroundImage = null;
            this.expressAndEnvelopeTemplates.ContextMenuStrip = this.contextMenuStrip;
            this.expressAndEnvelopeTemplates.Font = null;
            this.expressAndEnvelopeTemplates.LargeImageList = this.imageListLarge;
            this.expressAndEnvelopeTemplates.Name = "expressAndEnvelopeTemplates";
            this.tableLayoutPanel7.SetRowSpan(this.expressAndEnvelopeTemplates, 2);
            this.expressAndEnvelopeTemplates.SmallImageList = this.imageListLarge;
            this.expressAndEnvelopeTemplates.StateImageList = this.imageListLarge;
            this.expressAndEnvelopeTemplates.UseCompatibleStateImageBehavior = false;
            this.expressAndEnvelopeTemplates.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.expressAndEnvelopeTemplates_MouseDoubleClick);
            this.expressAndEnvelopeTemplates.SelectedIndexChanged += new System.EventHandler(this.expressAndEnvelopeTemplates_SelectedIndexChanged);
            // 
            // groupBox6
            // 
            this.groupBox6.AccessibleDescription = null;
            this.groupBox6.AccessibleName = null;
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.BackgroundImage = null;
            this.groupBox6.Controls.Add(this.pictureBoxExpressAndEnvelope);
            this.groupBox6.Font = null;
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // pictureBoxExpressAndEnvelope
            // 
            this.pictureBoxExpressAndEnvelope.AccessibleDescription = null;
            this.pictureBoxExpressAndEnvelope.AccessibleName = null;
            resources.ApplyResources(this.pictureBoxExpressAndEnvelope, "pictureBoxExpressAndEnvelope");
            this.pictureBoxExpressAndEnvelope.BackgroundImage = null;
            this.pictureBoxExpressAndEnvelope.Font = null;
            this.pictureBoxExpressAndEnvelope.ImageLocation = null;
            this.pictureBoxExpressAndEnvelope.Name = "pictureBoxExpressAndEnvelope";
            this.pictureBoxExpressAndEnvelope.TabStop = false;
            // 
            // tabPageBarcodeLable
            // 
            this.tabPageBarcodeLable.AccessibleDescription = null;
            this.tabPageBarcodeLable.AccessibleName = null;
            resources.ApplyResources(this.tabPageBarcodeLable, "tabPageBarcodeLable");
            this.tabPageBarcodeLable.BackgroundImage = null;
            this.tabPageBarcodeLable.Controls.Add(this.tableLayoutPanelBarcodeLablePaper);
            this.tabPageBarcodeLable.Font = null;
            this.tabPageBarcodeLable.Name = "tabPageBarcodeLable";
            this.tabPageBarcodeLable.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelBarcodeLablePaper
            // 
            this.tableLayoutPanelBarcodeLablePaper.AccessibleDescription = null;
            this.tableLayoutPanelBarcodeLablePaper.AccessibleName = null;
            resources.ApplyResources(this.tableLayoutPanelBarcodeLablePaper, "tableLayoutPanelBarcodeLablePaper");
            this.tableLayoutPanelBarcodeLablePaper.BackgroundImage = null;
            this.tableLayoutPanelBarcodeLablePaper.Controls.Add(this.textBoxBarcodePaper, 1, 1);
            this.tableLayoutPanelBarcodeLablePaper.Controls.Add(this.listViewBarcodePaperTemplates, 0, 0);
            this.tableLayoutPanelBarcodeLablePaper.Controls.Add(this.groupBoxBarcodePaper, 1, 0);
            this.tableLayoutPanelBarcodeLablePaper.Font = null;
            this.tableLayoutPanelBarcodeLablePaper.Name = "tableLayoutPanelBarcodeLablePaper";
            // 
            // textBoxBarcodePaper
            // 
            this.textBoxBarcodePaper.AccessibleDescription = null;
            this.textBoxBarcodePaper.AccessibleName = null;
            resources.ApplyResources(this.textBoxBarcodePaper, "textBoxBarcodePaper");
            this.textBoxBarcodePaper.BackgroundImage = null;
            this.textBoxBarcodePaper.Font = null;
            this.textBoxBarcodePaper.Name = "textBoxBarcodePaper";
            // 
            // listViewBarcodePaperTemplates
            // 
            this.listViewBarcodePaperTemplates.AccessibleDescription = null;
            this.listViewBarcodePaperTemplates.AccessibleName = null;
            resources.ApplyResources(this.listViewBarcodePaperTemplates, "listViewBarcodePaperTemplates");
            this.listViewBarcodePaperTemplates.BackgroundImage = null;
            this.listViewBarcodePaperTemplates.ContextMenuStrip = this.contextMenuStrip;
            this.listViewBarcodePaperTemplates.Font = null;
            this.listViewBarcodePaperTemplates.LargeImageList = this.imageListLarge;
            this.listViewBarcodePaperTemplates.Name = "listViewBarcodePaperTemplates";
            this.tableLayoutPanelBarcodeLablePaper.SetRowSpan(this.listViewBarcodePaperTemplates, 2);
            this.listViewBarcodePaperTemplates.SmallImageList = this.imageListLarge;
            this.listViewBarcodePaperTemplates.StateImageList = this.imageListLarge;
            this.listViewBarcodePaperTemplates.UseCompatibleStateImageBehavior = false;
            this.listViewBarcodePaperTemplates.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewBarcodePaperTemplates_MouseDoubleClick);
            this.listViewBarcodePaperTemplates.SelectedIndexChanged += new System.EventHandler(this.listViewBarcodePaperTemplates_SelectedIndexChanged);
            // 
            // groupBoxBarcodePaper
            // 
            this.groupBoxBarcodePaper.AccessibleDescription = null;
            this.groupBoxBarcodePaper.AccessibleName = null;
            resources.ApplyResources(this.groupBoxBarcodePaper, "groupBoxBarcodePaper");
            this.groupBoxBarcodePaper.BackgroundImage = null;
            this.groupBoxBarcodePaper.Controls.Add(this.pictureBoxBarcodePaper);
            this.groupBoxBarcodePaper.Font = null;
            this.groupBoxBarcodePaper.Name = "groupBoxBarcodePaper";
            this.groupBoxBarcodePaper.TabStop = false;
            // 
            // pictureBoxBarcodePaper
            // 
            this.pictureBoxBarcodePaper.AccessibleDescription = null;
            this.pictureBoxBarcodePaper.AccessibleName = null;
            resources.ApplyResources(this.pictureBoxBarcodePaper, "pictureBoxBarcodePaper");
            this.pictureBoxBarcodePaper.BackgroundImage = null;
            this.pictureBoxBarcodePaper.Font = null;
            this.pictureBoxBarcodePaper.ImageLocation = null;
            this.pictureBoxBarcodePaper.Name = "pictureBoxBarcodePaper";
            this.pictureBoxBarcodePaper.TabStop = false;
            // 
            // tabPageCertificateCard
            // 
            this.tabPageCertificateCard.AccessibleDescription = null;
            this.tabPageCertificateCard.AccessibleName = null;
            resources.ApplyResources(this.tabPageCertificateCard, "tabPageCertificateCard");
            this.tabPageCertificateCard.BackgroundImage = null;
            this.tabPageCertificateCard.Controls.Add(this.tableLayoutPanel4);
            this.tabPageCertificateCard.Font = null;
            this.tabPageCertificateCard.Name = "tabPageCertificateCard";
            this.tabPageCertificateCard.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AccessibleDescription = null;
            this.tableLayoutPanel4.AccessibleName = null;
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.BackgroundImage = null;
            this.tableLayoutPanel4.Controls.Add(this.textBoxCertificateCard, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.listViewCertificateCardTemplates, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.groupBoxCertificateCard, 1, 0);
            this.tableLayoutPanel4.Font = null;
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // textBoxCertificateCard
            // 
            this.textBoxCertificateCard.AccessibleDescription = null;
            this.textBoxCertificateCard.AccessibleName = null;
            resources.ApplyResources(this.textBoxCertificateCard, "textBoxCertificateCard");
            this.textBoxCertificateCard.BackgroundImage = null;
            this.textBoxCertificateCard.Font = null;
            this.textBoxCertificateCard.Name = "textBoxCertificateCard";
            // 
            // listViewCertificateCardTemplates
            // 
            this.listViewCertificateCardTemplates.AccessibleDescription = null;
            this.listViewCertificateCardTemplates.AccessibleName = null;
            resources.ApplyResources(this.listViewCertificateCardTemplates, "listViewCertificateCardTemplates");
            this.listViewCertificateCardTemplates.BackgroundImage = null;
            this.listViewCertificateCardTemplates.ContextMenuStrip = this.contextMenuStrip;
            this.listViewCertificateCardTemplates.Font = null;
            this.listViewCertificateCardTemplates.LargeImageList = this.imageListLarge;
            this.listViewCertificateCardTemplates.Name = "listViewCertificateCardTemplates";
            this.tableLayoutPanel4.SetRowSpan(this.listViewCertificateCardTemplates, 2);
            this.listViewCertificateCardTemplates.SmallImageList = this.imageListLarge;
            this.listViewCertificateCardTemplates.StateImageList = this.imageListLarge;
            this.listViewCertificateCardTemplates.UseCompatibleStateImageBehavior = false;
            this.listViewCertificateCardTemplates.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewCertificateCardTemplates_MouseDoubleClick);
            this.listViewCertificateCardTemplates.SelectedIndexChanged += new System.EventHandler(this.listViewCertificateCardTemplates_SelectedIndexChanged);
            // 
            // groupBoxCertificateCard
            // 
            this.groupBoxCertificateCard.AccessibleDescription = null;
            this.groupBoxCertificateCard.AccessibleName = null;
            resources.ApplyResources(this.groupBoxCertificateCard, "groupBoxCertificateCard");
            this.groupBoxCertificateCard.BackgroundImage = null;
            this.groupBoxCertificateCard.Controls.Add(this.pictureBoxCertificateCard);
            this.groupBoxCertificateCard.Font = null;
            this.groupBoxCertificateCard.Name = "groupBoxCertificateCard";
            this.groupBoxCertificateCard.TabStop = false;
            // 
            // pictureBoxCertificateCard
            // 
            this.pictureBoxCertificateCard.AccessibleDescription = null;
            this.pictureBoxCertificateCard.AccessibleName = null;
            resources.ApplyResources(this.pictureBoxCertificateCard, "pictureBoxCertificateCard");
            this.pictureBoxCertificateCard.BackgroundImage = null;
            this.pictureBoxCertificateCard.Font = null;
            this.pictureBoxCertificateCard.ImageLocation = null;
            this.pictureBoxCertificateCard.Name = "pictureBoxCertificateCard";
            this.pictureBoxCertificateCard.TabStop = false;
            // 
            // tabPageBillReport
            // 
            this.tabPageBillReport.AccessibleDescription = null;
            this.tabPageBillReport.AccessibleName = null;
            resources.ApplyResources(this.tabPageBillReport, "tabPageBillReport");
            this.tabPageBillReport.BackgroundImage = null;
            this.tabPageBillReport.Controls.Add(this.tableLayoutPanel5);
            this.tabPageBillReport.Font = null;
            this.tabPageBillReport.Name = "tabPageBillReport";
            this.tabPageBillReport.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.AccessibleDescription = null;
            this.tableLayoutPanel5.AccessibleName = null;
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.BackgroundImage = null;
            this.tableLayoutPanel5.Controls.Add(this.textBoxBillReport, 1, 1);
            this.tableLayoutPanel5.Controls.Add(this.listViewBillReportTemplates, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.groupBoxBillReport, 1, 0);
            this.tableLayoutPanel5.Font = null;
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // textBoxBillReport
            // 
            this.textBoxBillReport.AccessibleDescription = null;
            this.textBoxBillReport.AccessibleName = null;
            resources.ApplyResources(this.textBoxBillReport, "textBoxBillReport");
            this.textBoxBillReport.BackgroundImage = null;
            this.textBoxBillReport.Font = null;
            this.textBoxBillReport.Name = "textBoxBillReport";
            // 
            // listViewBillReportTemplates
            // 
            this.listViewBillReportTemplates.AccessibleDescription = null;
            this.listViewBillReportTemplates.AccessibleName = null;
            resources.ApplyResources(this.listViewBillReportTemplates, "listViewBillReportTemplates");
            this.listViewBillReportTemplates.BackgroundImage = null;
            this.listViewBillReportTemplates.ContextMenuStrip = this.contextMenuStrip;
            this.listViewBillReportTemplates.Font = null;
            this.listViewBillReportTemplates.LargeImageList = this.imageListLarge;
            this.listViewBillReportTemplates.Name = "listViewBillReportTemplates";
            this.tableLayoutPanel5.SetRowSpan(this.listViewBillReportTemplates, 2);
            this.listViewBillReportTemplates.SmallImageList = this.imageListLarge;
            this.listViewBillReportTemplates.StateImageList = this.imageListLarge;
            this.listViewBillReportTemplates.UseCompatibleStateImageBehavior = false;
            this.listViewBillReportTemplates.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewBillReportTemplates_MouseDoubleClick);
            this.listViewBillReportTemplates.SelectedIndexChanged += new System.EventHandler(this.listViewBillReportTemplates_SelectedIndexChanged);
            // 
            // groupBoxBillReport
            // 
            this.groupBoxBillReport.AccessibleDescription = null;
            this.groupBoxBillReport.AccessibleName = null;
            resources.ApplyResources(this.groupBoxBillReport, "groupBoxBillReport");
            this.groupBoxBillReport.BackgroundImage = null;
            this.groupBoxBillReport.Controls.Add(this.pictureBoxBillReport);
            this.groupBoxBillReport.Font = null;
            this.groupBoxBillReport.Name = "groupBoxBillReport";
            this.groupBoxBillReport.TabStop = false;
            // 
            // pictureBoxBillReport
            // 
            this.pictureBoxBillReport.AccessibleDescription = null;
            this.pictureBoxBillReport.AccessibleName = null;
            resources.ApplyResources(this.pictureBoxBillReport, "pictureBoxBillReport");
            this.pictureBoxBillReport.BackgroundImage = null;
            this.pictureBoxBillReport.Font = null;
            this.pictureBoxBillReport.ImageLocation = null;
            this.pictureBoxBillReport.Name = "pictureBoxBillReport";
            this.pictureBoxBillReport.TabStop = false;
            // 
            // tabPageOther
            // 
            this.tabPageOther.AccessibleDescription = null;
            this.tabPageOther.AccessibleName = null;
            resources.ApplyResources(this.tabPageOther, "tabPageOther");
            this.tabPageOther.BackgroundImage = null;
            this.tabPageOther.Controls.Add(this.tableLayoutPanelOther);
            this.tabPageOther.Font = null;
            this.tabPageOther.Name = "tabPageOther";
            this.tabPageOther.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelOther
            // 
            this.tableLayoutPanelOther.AccessibleDescription = null;
            this.tableLayoutPanelOther.AccessibleName = null;
            resources.ApplyResources(this.tableLayoutPanelOther, "tableLayoutPanelOther");
            this.tableLayoutPanelOther.BackgroundImage = null;
            this.tableLayoutPanelOther.Controls.Add(this.textBoxOther, 1, 1);
            this.tableLayoutPanelOther.Controls.Add(this.listViewOtherTemplates, 0, 0);
            this.tableLayoutPanelOther.Controls.Add(this.groupBoxOther, 1, 0);
            this.tableLayoutPanelOther.Font = null;
            this.tableLayoutPanelOther.Name = "tableLayoutPanelOther";
            // 
            // textBoxOther
            // 
            this.textBoxOther.AccessibleDescription = null;
            this.textBoxOther.AccessibleName = null;
            resources.ApplyResources(this.textBoxOther, "textBoxOther");
            this.textBoxOther.BackgroundImage = null;
            this.textBoxOther.Font = null;
            this.textBoxOther.Name = "textBoxOther";
            // 
            // listViewOtherTemplates
            // 
            this.listViewOtherTemplates.AccessibleDescription = null;
            this.listViewOtherTemplates.AccessibleName = null;
            resources.ApplyResources(this.listViewOtherTemplates, "listViewOtherTemplates");
            this.listViewOtherTemplates.BackgroundImage = null;
            this.listViewOtherTemplates.ContextMenuStrip = this.contextMenuStrip;
            this.listViewOtherTemplates.Font = null;
            this.listViewOtherTemplates.LargeImageList = this.imageListLarge;
            this.listViewOtherTemplates.Name = "listViewOtherTemplates";
            this.tableLayoutPanelOther.SetRowSpan(this.listViewOtherTemplates, 2);
            this.listViewOtherTemplates.SmallImageList = this.imageListLarge;
            this.listViewOtherTemplates.StateImageList = this.imageListLarge;
            this.listViewOtherTemplates.UseCompatibleStateImageBehavior = false;
            this.listViewOtherTemplates.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewOtherTemplates_MouseDoubleClick);
            this.listViewOtherTemplates.SelectedIndexChanged += new System.EventHandler(this.listViewOtherTemplates_SelectedIndexChanged);
            // 
            // groupBoxOther
            // 
            this.groupBoxOther.AccessibleDescription = null;
            this.groupBoxOther.AccessibleName = null;
            resources.ApplyResources(this.groupBoxOther, "groupBoxOther");
            this.groupBoxOther.BackgroundImage = null;
            this.groupBoxOther.Controls.Add(this.pictureBoxOther);
            this.groupBoxOther.Font = null;
            this.groupBoxOther.Name = "groupBoxOther";
            this.groupBoxOther.TabStop = false;
            // 
            // pictureBoxOther
            // 
            this.pictureBoxOther.AccessibleDescription = null;
            this.pictureBoxOther.AccessibleName = null;
            resources.ApplyResources(this.pictureBoxOther, "pictureBoxOther");
            this.pictureBoxOther.BackgroundImage = null;
            this.pictureBoxOther.Font = null;
            this.pictureBoxOther.ImageLocation = null;
            this.pictureBoxOther.Name = "pictureBoxOther";
            this.pictureBoxOther.TabStop = false;
            // 
            // buttonOK
            // 
            this.buttonOK.AccessibleDescription = null;
            this.buttonOK.AccessibleName = null;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.BackgroundImage = null;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Font = null;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleDescription = null;
            this.buttonCancel.AccessibleName = null;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.BackgroundImage = null;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = null;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // labelFileName
            // 
            this.labelFileName.AccessibleDescription = null;
            this.labelFileName.AccessibleName = null;
            resources.ApplyResources(this.labelFileName, "labelFileName");
            this.labelFileName.Font = null;
            this.labelFileName.Name = "labelFileName";
            // 
            // textBoxFileName
            // 
            this.textBoxFileName.AccessibleDescription = null;
            this.textBoxFileName.AccessibleName = null;
            resources.ApplyResources(this.textBoxFileName, "textBoxFileName");
            this.textBoxFileName.BackgroundImage = null;
            this.textBoxFileName.Font = null;
            this.textBoxFileName.Name = "textBoxFileName";
            // 
            // pictureBox1
            // 
            this.pictureBox1.AccessibleDescription = null;
            this.pictureBox1.AccessibleName = null;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackgroundImage = null;
            this.pictureBox1.Font = null;
            this.pictureBox1.ImageLocation = null;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // textBox1
            // 
            this.textBox1.AccessibleDescription = null;
            this.textBox1.AccessibleName = null;
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.BackgroundImage = null;
            this.textBox1.Font = null;
            this.textBox1.Name = "textBox1";
            // 
            // listView1
            // 
            this.listView1.AccessibleDescription = null;
            this.listView1.AccessibleName = null;
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.BackgroundImage = null;
            this.listView1.Font = null;
            this.listView1.LargeImageList = this.imageListLarge;
            this.listView1.Name = "listView1";
            this.listView1.SmallImageList = this.imageListLarge;
            this.listView1.StateImageList = this.imageListLarge;
            this.listView1.UseCompatibleStateImageBehavior = false;
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.pictureBox2);
            this.groupBox1.Font = null;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.AccessibleDescription = null;
            this.pictureBox2.AccessibleName = null;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.BackgroundImage = null;
            this.pictureBox2.Font = null;
            this.pictureBox2.ImageLocation = null;
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AccessibleDescription = null;
            this.tableLayoutPanel1.AccessibleName = null;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.BackgroundImage = null;
            this.tableLayoutPanel1.Controls.Add(this.textBox2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.listView2, 0, 0);
            this.tableLayoutPanel1.Font = null;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // textBox2
            // 
            this.textBox2.AccessibleDescription = null;
            this.textBox2.AccessibleName = null;
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.BackgroundImage = null;
            this.textBox2.Font = null;
            this.textBox2.Name = "textBox2";
            // 
            // listView2
            // 
            this.listView2.AccessibleDescription = null;
            this.listView2.AccessibleName = null;
            resources.ApplyResources(this.listView2, "listView2");
            this.listView2.BackgroundImage = null;
            this.listView2.Font = null;
            this.listView2.LargeImageList = this.imageListLarge;
            this.listView2.Name = "listView2";
            this.tableLayoutPanel1.SetRowSpan(this.listView2, 2);
            this.listView2.SmallImageList = this.imageListLarge;
            this.listView2.StateImageList = this.imageListLarge;
            this.listView2.UseCompatibleStateImageBehavior = false;
            // 
            // groupBox2
            // 
            this.groupBox2.AccessibleDescription = null;
            this.groupBox2.AccessibleName = null;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackgroundImage = null;
            this.groupBox2.Controls.Add(this.pictureBox3);
            this.groupBox2.Font = null;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.AccessibleDescription = null;
            this.pictureBox3.AccessibleName = null;
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.BackgroundImage = null;
            this.pictureBox3.Font = null;
            this.pictureBox3.ImageLocation = null;
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AccessibleDescription = null;
            this.tableLayoutPanel2.AccessibleName = null;
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.BackgroundImage = null;
            this.tableLayoutPanel2.Controls.Add(this.textBox3, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.listView3, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.groupBox3, 1, 0);
            this.tableLayoutPanel2.Font = null;
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // textBox3
            // 
            this.textBox3.AccessibleDescription = null;
            this.textBox3.AccessibleName = null;
            resources.ApplyResources(this.textBox3, "textBox3");
            this.textBox3.BackgroundImage = null;
            this.textBox3.Font = null;
            this.textBox3.Name = "textBox3";
            // 
            // listView3
            // 
            this.listView3.AccessibleDescription = null;
            this.listView3.AccessibleName = null;
            resources.ApplyResources(this.listView3, "listView3");
            this.listView3.BackgroundImage = null;
            this.listView3.ContextMenuStrip = this.contextMenuStrip;
            this.listView3.Font = null;
            this.listView3.LargeImageList = this.imageListLarge;
            this.listView3.Name = "listView3";
            this.tableLayoutPanel2.SetRowSpan(this.listView3, 2);
            this.listView3.SmallImageList = this.imageListLarge;
            this.listView3.StateImageList = this.imageListLarge;
            this.listView3.UseCompatibleStateImageBehavior = false;
            // 
            // groupBox3
            // 
            this.groupBox3.AccessibleDescription = null;
            this.groupBox3.AccessibleName = null;
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.BackgroundImage = null;
            this.groupBox3.Controls.Add(this.pictureBox4);
            this.groupBox3.Font = null;
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.AccessibleDescription = null;
            this.pictureBox4.AccessibleName = null;
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.BackgroundImage = null;
            this.pictureBox4.Font = null;
            this.pictureBox4.ImageLocation = null;
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AccessibleDescription = null;
            this.tableLayoutPanel3.AccessibleName = null;
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.BackgroundImage = null;
            this.tableLayoutPanel3.Controls.Add(this.textBox4, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.listView4, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.groupBox4, 1, 0);
            this.tableLayoutPanel3.Font = null;
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // textBox4
            // 
            this.textBox4.AccessibleDescription = null;
            this.textBox4.AccessibleName = null;
            resources.ApplyResources(this.textBox4, "textBox4");
            this.textBox4.BackgroundImage = null;
            this.textBox4.Font = null;
            this.textBox4.Name = "textBox4";
            // 
            // listView4
            // 
            this.listView4.AccessibleDescription = null;
            this.listView4.AccessibleName = null;
            resources.ApplyResources(this.listView4, "listView4");
            this.listView4.BackgroundImage = null;
            this.listView4.ContextMenuStrip = this.contextMenuStrip;
            this.listView4.Font = null;
            this.listView4.LargeImageList = this.imageListLarge;
            this.listView4.Name = "listView4";
            this.tableLayoutPanel3.SetRowSpan(this.listView4, 2);
            this.listView4.SmallImageList = this.imageListLarge;
            this.listView4.StateImageList = this.imageListLarge;
            this.listView4.UseCompatibleStateImageBehavior = false;
            // 
            // groupBox4
            // 
            this.groupBox4.AccessibleDescription = null;
            this.groupBox4.AccessibleName = null;
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.BackgroundImage = null;
            this.groupBox4.Controls.Add(this.pictureBox5);
            this.groupBox4.Font = null;
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.AccessibleDescription = null;
            this.pictureBox5.AccessibleName = null;
            resources.ApplyResources(this.pictureBox5, "pictureBox5");
            this.pictureBox5.BackgroundImage = null;
            this.pictureBox5.Font = null;
            this.pictureBox5.ImageLocation = null;
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.TabStop = false;
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.AccessibleDescription = null;
            this.tableLayoutPanel6.AccessibleName = null;
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.BackgroundImage = null;
            this.tableLayoutPanel6.Controls.Add(this.textBox5, 1, 1);
            this.tableLayoutPanel6.Controls.Add(this.listView5, 0, 0);
            this.tableLayoutPanel6.Font = null;
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // textBox5
            // 
            this.textBox5.AccessibleDescription = null;
            this.textBox5.AccessibleName = null;
            resources.ApplyResources(this.textBox5, "textBox5");
            this.textBox5.BackgroundImage = null;
            this.textBox5.Font = null;
            this.textBox5.Name = "textBox5";
            // 
            // listView5
            // 
            this.listView5.AccessibleDescription = null;
            this.listView5.AccessibleName = null;
            resources.ApplyResources(this.listView5, "listView5");
            this.listView5.BackgroundImage = null;
            this.listView5.ContextMenuStrip = this.contextMenuStrip;
            this.listView5.Font = null;
            this.listView5.LargeImageList = this.imageListLarge;
            this.listView5.Name = "listView5";
            this.tableLayoutPanel6.SetRowSpan(this.listView5, 2);
            this.listView5.SmallImageList = this.imageListLarge;
            this.listView5.StateImageList = this.imageListLarge;
            this.listView5.UseCompatibleStateImageBehavior = false;
            // 
            // groupBox5
            // 
            this.groupBox5.AccessibleDescription = null;
            this.groupBox5.AccessibleName = null;
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.BackgroundImage = null;
            this.groupBox5.Controls.Add(this.pictureBox6);
            this.groupBox5.Font = null;
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // pictureBox6
            // 
            this.pictureBox6.AccessibleDescription = null;
            this.pictureBox6.AccessibleName = null;
            resources.ApplyResources(this.pictureBox6, "pictureBox6");
            this.pictureBox6.BackgroundImage = null;
            this.pictureBox6.Font = null;
            this.pictureBox6.ImageLocation = null;
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.TabStop = false;
            // 
            // TemplatesForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textBoxFileName);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.labelFileName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TemplatesForm";
            this.ShowInTaskbar = false;
            this.tabControl.ResumeLayout(false);
            this.tabPageProductPaper.ResumeLayout(false);
            this.tableLayoutPanelA4Paper.ResumeLayout(false);
            this.tableLayoutPanelA4Paper.PerformLayout();
            this.contextMenuStrip.ResumeLayout(false);
            this.groupBoxProductPreview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxProductPreview)).EndInit();
            this.tabPageExpressAndEnvelope.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxExpressAndEnvelope)).EndInit();
            this.tabPageBarcodeLable.ResumeLayout(false);
            this.tableLayoutPanelBarcodeLablePaper.ResumeLayout(false);
            this.tableLayoutPanelBarcodeLablePaper.PerformLayout();
            this.groupBoxBarcodePaper.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBarcodePaper)).EndInit();
            this.tabPageCertificateCard.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.groupBoxCertificateCard.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCertificateCard)).EndInit();
            this.tabPageBillReport.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.groupBoxBillReport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBillReport)).EndInit();
            this.tabPageOther.ResumeLayout(false);
            this.tableLayoutPanelOther.ResumeLayout(false);
            this.tableLayoutPanelOther.PerformLayout();
            this.groupBoxOther.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOther)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The selected tab decides which list, directory, picture box and description box every
        /// handler works on.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageProductPaper;
        private System.Windows.Forms.TabPage tabPageBarcodeLable;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.PictureBox pictureBoxProductPreview;
        private System.Windows.Forms.ListView listViewProductTemplates;
        private System.Windows.Forms.TextBox textBoxProductDescription;
        private System.Windows.Forms.GroupBox groupBoxProductPreview;
        private System.Windows.Forms.Label labelFileName;
        /// <summary>
        /// This one file-name box is shared by all tabs. It holds a bare name without a directory,
        /// which SetFilePreviewInfo joins to the current tab's directory.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxFileName;
        /// <summary>
        /// Holds the single icon key assigned to every loaded item.
        /// </summary>
        private System.Windows.Forms.ImageList imageListLarge;
        private System.Windows.Forms.TextBox textBoxBarcodePaper;
        private System.Windows.Forms.GroupBox groupBoxBarcodePaper;
        private System.Windows.Forms.PictureBox pictureBoxBarcodePaper;
        private System.Windows.Forms.ListView listViewBarcodePaperTemplates;
        private System.Windows.Forms.TabPage tabPageOther;
        private System.Windows.Forms.TextBox textBoxOther;
        private System.Windows.Forms.GroupBox groupBoxOther;
        private System.Windows.Forms.PictureBox pictureBoxOther;
        private System.Windows.Forms.ListView listViewOtherTemplates;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelA4Paper;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.ListView listView2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelBarcodeLablePaper;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOther;
        /// <summary>
        /// All six template lists share this menu, and its handlers act on the active tab's list
        /// rather than on the list that was clicked.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.TabPage tabPageCertificateCard;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TextBox textBoxCertificateCard;
        private System.Windows.Forms.ListView listViewCertificateCardTemplates;
        private System.Windows.Forms.GroupBox groupBoxCertificateCard;
        private System.Windows.Forms.PictureBox pictureBoxCertificateCard;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.ListView listView3;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.ListView listView4;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.TabPage tabPageBillReport;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.TextBox textBoxBillReport;
        private System.Windows.Forms.ListView listViewBillReportTemplates;
        private System.Windows.Forms.GroupBox groupBoxBillReport;
        private System.Windows.Forms.PictureBox pictureBoxBillReport;
        private System.Windows.Forms.TabPage tabPageExpressAndEnvelope;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.TextBox textBox5;
        private System.Windows.Forms.ListView listView5;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.TextBox textBoxExpressAndEnvelope;
        private System.Windows.Forms.ListView expressAndEnvelopeTemplates;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.PictureBox pictureBoxExpressAndEnvelope;
        #endregion
    }
}
