namespace RennoVia
{
    partial class BarcodesForm
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonCommonSymbol;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonWarningNotify;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonFlagState;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonSport;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonImage;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonProhibited;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonLogo;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonCertification;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonTraffic;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonSchool;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonProduce;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonLife;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonOffice;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonArrow;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonEnvironmental;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonBusiness;
        private Fennerel.Forms.TooBoxToolStrip toolStrip1DBarcode;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonUPCA;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonUPCE;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonUPCSupplemental2Digit;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonUPCSupplemental5Digit;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonEAN13;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonJAN13;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonEAN8;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonITF14;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonCode39;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonMSIMod10;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonCodabar;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonPostNet;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonBookland;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonCode93;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonCode39Extended;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonCode11;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonLOGMARS;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonCode128;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonCode128A;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonCode128B;
        private Fennerel.Forms.ToolBoxStripButton toolStripButtonCode128C;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonStandard2of5;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonInterleaved2of5;
        private System.Windows.Forms.Button button2DBarcode;
        private System.Windows.Forms.Button button1DBarcode;
        private Fennerel.Forms.TooBoxToolStrip toolStrip2DBarcode;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonQRCode;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonPDF417;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonDataMatrix;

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

        #region Visual Studio 生成的Windows窗体设计器代码
        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BarcodesForm));
            this.toolBoxStripButtonCommonSymbol = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonWarningNotify = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonFlagState = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonSport = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonImage = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonProhibited = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonLogo = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonCertification = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonSchool = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonProduce = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonLife = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonOffice = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonTraffic = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonEnvironmental = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonBusiness = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonArrow = new Fennerel.Forms.ToolBoxStripButton();
            this.toolStrip1DBarcode = new Fennerel.Forms.TooBoxToolStrip();
            this.toolBoxStripButtonUPCA = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonUPCE = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonUPCSupplemental2Digit = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonUPCSupplemental5Digit = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonEAN13 = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonJAN13 = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonEAN8 = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonITF14 = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonCode39 = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonMSIMod10 = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonCodabar = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonPostNet = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonBookland = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonCode93 = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonCode39Extended = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonCode11 = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonLOGMARS = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonCode128 = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonCode128A = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonCode128B = new Fennerel.Forms.ToolBoxStripButton();
            this.toolStripButtonCode128C = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonStandard2of5 = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonInterleaved2of5 = new Fennerel.Forms.ToolBoxStripButton();
            this.button2DBarcode = new System.Windows.Forms.Button();
            this.button1DBarcode = new System.Windows.Forms.Button();
            this.toolStrip2DBarcode = new Fennerel.Forms.TooBoxToolStrip();
            this.toolBoxStripButtonQRCode = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonPDF417 = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonDataMatrix = new Fennerel.Forms.ToolBoxStripButton();
            this.toolStrip1DBarcode.SuspendLayout();
            this.toolStrip2DBarcode.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolBoxStripButtonCommonSymbol
            // 
            resources.ApplyResources(this.toolBoxStripButtonCommonSymbol, "toolBoxStripButtonCommonSymbol");
            this.toolBoxStripButtonCommonSymbol.AllowDrop = true;
            this.toolBoxStripButtonCommonSymbol.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonCommonSymbol.DoubleClickEnabled = true;
            this.toolBoxStripButtonCommonSymbol.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonCommonSymbol.Name = "toolBoxStripButtonCommonSymbol";
            this.toolBoxStripButtonCommonSymbol.OperateCode = "CommonSymbol";
            this.toolBoxStripButtonCommonSymbol.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonWarningNotify
            // 
            resources.ApplyResources(this.toolBoxStripButtonWarningNotify, "toolBoxStripButtonWarningNotify");
            this.toolBoxStripButtonWarningNotify.AllowDrop = true;
            this.toolBoxStripButtonWarningNotify.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonWarningNotify.DoubleClickEnabled = true;
            this.toolBoxStripButtonWarningNotify.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonWarningNotify.Name = "toolBoxStripButtonWarningNotify";
            this.toolBoxStripButtonWarningNotify.OperateCode = "WarningNotify";
            this.toolBoxStripButtonWarningNotify.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonFlagState
            // 
            resources.ApplyResources(this.toolBoxStripButtonFlagState, "toolBoxStripButtonFlagState");
            this.toolBoxStripButtonFlagState.AllowDrop = true;
            this.toolBoxStripButtonFlagState.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonFlagState.DoubleClickEnabled = true;
            this.toolBoxStripButtonFlagState.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonFlagState.Name = "toolBoxStripButtonFlagState";
            this.toolBoxStripButtonFlagState.OperateCode = "FlagState";
            this.toolBoxStripButtonFlagState.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonSport
            // 
            resources.ApplyResources(this.toolBoxStripButtonSport, "toolBoxStripButtonSport");
            this.toolBoxStripButtonSport.AllowDrop = true;
            this.toolBoxStripButtonSport.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonSport.DoubleClickEnabled = true;
            this.toolBoxStripButtonSport.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonSport.Name = "toolBoxStripButtonSport";
            this.toolBoxStripButtonSport.OperateCode = "Sport";
            this.toolBoxStripButtonSport.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonImage
            // 
            resources.ApplyResources(this.toolBoxStripButtonImage, "toolBoxStripButtonImage");
            this.toolBoxStripButtonImage.AllowDrop = true;
            this.toolBoxStripButtonImage.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonImage.DoubleClickEnabled = true;
            this.toolBoxStripButtonImage.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonImage.Name = "toolBoxStripButtonImage";
            this.toolBoxStripButtonImage.OperateCode = "Image";
            this.toolBoxStripButtonImage.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonProhibited
            // 
            resources.ApplyResources(this.toolBoxStripButtonProhibited, "toolBoxStripButtonProhibited");
            this.toolBoxStripButtonProhibited.AllowDrop = true;
            this.toolBoxStripButtonProhibited.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonProhibited.DoubleClickEnabled = true;
            this.toolBoxStripButtonProhibited.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonProhibited.Name = "toolBoxStripButtonProhibited";
            this.toolBoxStripButtonProhibited.OperateCode = "Prohibited";
            this.toolBoxStripButtonProhibited.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonLogo
            // 
            resources.ApplyResources(this.toolBoxStripButtonLogo, "toolBoxStripButtonLogo");
            this.toolBoxStripButtonLogo.AllowDrop = true;
            this.toolBoxStripButtonLogo.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonLogo.DoubleClickEnabled = true;
            this.toolBoxStripButtonLogo.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonLogo.Name = "toolBoxStripButtonLogo";
            this.toolBoxStripButtonLogo.OperateCode = "Logo";
            this.toolBoxStripButtonLogo.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonCertification
            // 
            resources.ApplyResources(this.toolBoxStripButtonCertification, "toolBoxStripButtonCertification");
            this.toolBoxStripButtonCertification.AllowDrop = true;
            this.toolBoxStripButtonCertification.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonCertification.DoubleClickEnabled = true;
            this.toolBoxStripButtonCertification.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonCertification.Name = "toolBoxStripButtonCertification";
            this.toolBoxStripButtonCertification.OperateCode = "Certification";
            this.toolBoxStripButtonCertification.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonSchool
            // 
            resources.ApplyResources(this.toolBoxStripButtonSchool, "toolBoxStripButtonSchool");
            this.toolBoxStripButtonSchool.AllowDrop = true;
            this.toolBoxStripButtonSchool.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonSchool.DoubleClickEnabled = true;
            this.toolBoxStripButtonSchool.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonSchool.Name = "toolBoxStripButtonSchool";
            this.toolBoxStripButtonSchool.OperateCode = "School";
            this.toolBoxStripButtonSchool.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonProduce
            // 
            resources.ApplyResources(this.toolBoxStripButtonProduce, "toolBoxStripButtonProduce");
            this.toolBoxStripButtonProduce.AllowDrop = true;
            this.toolBoxStripButtonProduce.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonProduce.DoubleClickEnabled = true;
            this.toolBoxStripButtonProduce.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonProduce.Name = "toolBoxStripButtonProduce";
            this.toolBoxStripButtonProduce.OperateCode = "Produce";
            this.toolBoxStripButtonProduce.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonLife
            // 
            resources.ApplyResources(this.toolBoxStripButtonLife, "toolBoxStripButtonLife");
            this.toolBoxStripButtonLife.AllowDrop = true;
            this.toolBoxStripButtonLife.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonLife.DoubleClickEnabled = true;
            this.toolBoxStripButtonLife.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonLife.Name = "toolBoxStripButtonLife";
            this.toolBoxStripButtonLife.OperateCode = "Life";
            this.toolBoxStripButtonLife.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonOffice
            // 
            resources.ApplyResources(this.toolBoxStripButtonOffice, "toolBoxStripButtonOffice");
            this.toolBoxStripButtonOffice.AllowDrop = true;
            this.toolBoxStripButtonOffice.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonOffice.DoubleClickEnabled = true;
            this.toolBoxStripButtonOffice.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonOffice.Name = "toolBoxStripButtonOffice";
            this.toolBoxStripButtonOffice.OperateCode = "Office";
            this.toolBoxStripButtonOffice.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonTraffic
            // 
            resources.ApplyResources(this.toolBoxStripButtonTraffic, "toolBoxStripButtonTraffic");
            this.toolBoxStripButtonTraffic.AllowDrop = true;
            this.toolBoxStripButtonTraffic.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonTraffic.DoubleClickEnabled = true;
            this.toolBoxStripButtonTraffic.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonTraffic.Name = "toolBoxStripButtonTraffic";
            this.toolBoxStripButtonTraffic.OperateCode = "Traffic";
            this.toolBoxStripButtonTraffic.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonEnvironmental
            // 
            resources.ApplyResources(this.toolBoxStripButtonEnvironmental, "toolBoxStripButtonEnvironmental");
            this.toolBoxStripButtonEnvironmental.AllowDrop = true;
            this.toolBoxStripButtonEnvironmental.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonEnvironmental.DoubleClickEnabled = true;
            this.toolBoxStripButtonEnvironmental.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonEnvironmental.Name = "toolBoxStripButtonEnvironmental";
            this.toolBoxStripButtonEnvironmental.OperateCode = "Environmental";
            this.toolBoxStripButtonEnvironmental.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonBusiness
            // 
            resources.ApplyResources(this.toolBoxStripButtonBusiness, "toolBoxStripButtonBusiness");
            this.toolBoxStripButtonBusiness.AllowDrop = true;
            this.toolBoxStripButtonBusiness.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonBusiness.DoubleClickEnabled = true;
            this.toolBoxStripButtonBusiness.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonBusiness.Name = "toolBoxStripButtonBusiness";
            this.toolBoxStripButtonBusiness.OperateCode = "Business";
            this.toolBoxStripButtonBusiness.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonArrow
            // 
            resources.ApplyResources(this.toolBoxStripButtonArrow, "toolBoxStripButtonArrow");
            this.toolBoxStripButtonArrow.AllowDrop = true;
            this.toolBoxStripButtonArrow.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonArrow.DoubleClickEnabled = true;
            this.toolBoxStripButtonArrow.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonArrow.Name = "toolBoxStripButtonArrow";
            this.toolBoxStripButtonArrow.OperateCode = "Arrow";
            this.toolBoxStripButtonArrow.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolStrip1DBarcode
            // 
            resources.ApplyResources(this.toolStrip1DBarcode, "toolStrip1DBarcode");
            this.toolStrip1DBarcode.BackColor = System.Drawing.Color.White;
            this.toolStrip1DBarcode.CurrentOperate = null;
            this.toolStrip1DBarcode.DefaultOperate = "Default";
            this.toolStrip1DBarcode.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1DBarcode.ImageScalingSize = new System.Drawing.Size(22, 22);
            this.toolStrip1DBarcode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBoxStripButtonUPCA,
            this.toolBoxStripButtonUPCE,
            this.toolBoxStripButtonUPCSupplemental2Digit,
            this.toolBoxStripButtonUPCSupplemental5Digit,
            this.toolBoxStripButtonEAN13,
            this.toolBoxStripButtonJAN13,
            this.toolBoxStripButtonEAN8,
            this.toolBoxStripButtonITF14,
            this.toolBoxStripButtonCode39,
            this.toolBoxStripButtonMSIMod10,
            this.toolBoxStripButtonCodabar,
            this.toolBoxStripButtonPostNet,
            this.toolBoxStripButtonBookland,
            this.toolBoxStripButtonCode93,
            this.toolBoxStripButtonCode39Extended,
            this.toolBoxStripButtonCode11,
            this.toolBoxStripButtonLOGMARS,
            this.toolBoxStripButtonCode128,
            this.toolBoxStripButtonCode128A,
            this.toolBoxStripButtonCode128B,
            this.toolStripButtonCode128C,
            this.toolBoxStripButtonStandard2of5,
            this.toolBoxStripButtonInterleaved2of5});
            this.toolStrip1DBarcode.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStrip1DBarcode.Name = "toolStrip1DBarcode";
            this.toolStrip1DBarcode.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // toolBoxStripButtonUPCA
            // 
            resources.ApplyResources(this.toolBoxStripButtonUPCA, "toolBoxStripButtonUPCA");
            this.toolBoxStripButtonUPCA.AllowDrop = true;
            this.toolBoxStripButtonUPCA.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonUPCA.DoubleClickEnabled = true;
            this.toolBoxStripButtonUPCA.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonUPCA.Image = global::RennoVia.Properties.Resources.Barcode;
            this.toolBoxStripButtonUPCA.Name = "toolBoxStripButtonUPCA";
            this.toolBoxStripButtonUPCA.OperateCode = "UPCA";
            this.toolBoxStripButtonUPCA.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonUPCE
            // 
            resources.ApplyResources(this.toolBoxStripButtonUPCE, "toolBoxStripButtonUPCE");
            this.toolBoxStripButtonUPCE.AllowDrop = true;
            this.toolBoxStripButtonUPCE.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonUPCE.DoubleClickEnabled = true;
            this.toolBoxStripButtonUPCE.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonUPCE.Image = global::RennoVia.Properties.Resources.Barcode;
            this.toolBoxStripButtonUPCE.Name = "toolBoxStripButtonUPCE";
            this.toolBoxStripButtonUPCE.OperateCode = "UPCE";
            this.toolBoxStripButtonUPCE.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonUPCSupplemental2Digit
            // 
            resources.ApplyResources(this.toolBoxStripButtonUPCSupplemental2Digit, "toolBoxStripButtonUPCSupplemental2Digit");
            this.toolBoxStripButtonUPCSupplemental2Digit.AllowDrop = true;
            this.toolBoxStripButtonUPCSupplemental2Digit.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonUPCSupplemental2Digit.DoubleClickEnabled = true;
            this.toolBoxStripButtonUPCSupplemental2Digit.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonUPCSupplemental2Digit.Image = global::RennoVia.Properties.Resources.Barcode;
            this.toolBoxStripButtonUPCSupplemental2Digit.Name = "toolBoxStripButtonUPCSupplemental2Digit";
            this.toolBoxStripButtonUPCSupplemental2Digit.OperateCode = "UPCSupplemental2Digit";
            this.toolBoxStripButtonUPCSupplemental2Digit.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonUPCSupplemental5Digit
            // 
            resources.ApplyResources(this.toolBoxStripButtonUPCSupplemental5Digit, "toolBoxStripButtonUPCSupplemental5Digit");
            this.toolBoxStripButtonUPCSupplemental5Digit.AllowDrop = true;
            this.toolBoxStripButtonUPCSupplemental5Digit.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonUPCSupplemental5Digit.DoubleClickEnabled = true;
            this.toolBoxStripButtonUPCSupplemental5Digit.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonUPCSupplemental5Digit.Image = global::RennoVia.Properties.Resources.Barcode;
            this.toolBoxStripButtonUPCSupplemental5Digit.Name = "toolBoxStripButtonUPCSupplemental5Digit";
            this.toolBoxStripButtonUPCSupplemental5Digit.OperateCode = "UPCSupplemental5Digit";
            this.toolBoxStripButtonUPCSupplemental5Digit.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonEAN13
            // 
            resources.ApplyResources(this.toolBoxStripButtonEAN13, "toolBoxStripButtonEAN13");
            this.toolBoxStripButtonEAN13.AllowDrop = true;
            this.toolBoxStripButtonEAN13.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonEAN13.DoubleClickEnabled = true;
            this.toolBoxStripButtonEAN13.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonEAN13.Image = global::RennoVia.Properties.Resources.Barcode;
            this.toolBoxStripButtonEAN13.Name = "toolBoxStripButtonEAN13";
            this.toolBoxStripButtonEAN13.OperateCode = "EAN13";
            this.toolBoxStripButtonEAN13.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonJAN13
            // 
            resources.ApplyResources(this.toolBoxStripButtonJAN13, "toolBoxStripButtonJAN13");
            this.toolBoxStripButtonJAN13.AllowDrop = true;
            this.toolBoxStripButtonJAN13.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonJAN13.DoubleClickEnabled = true;
            this.toolBoxStripButtonJAN13.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonJAN13.Image = global::RennoVia.Properties.Resources.Barcode;
            this.toolBoxStripButtonJAN13.Name = "toolBoxStripButtonJAN13";
            this.toolBoxStripButtonJAN13.OperateCode = "JAN13";
            this.toolBoxStripButtonJAN13.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonEAN8
            // 
            resources.ApplyResources(this.toolBoxStripButtonEAN8, "toolBoxStripButtonEAN8");
            this.toolBoxStripButtonEAN8.AllowDrop = true;
            this.toolBoxStripButtonEAN8.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonEAN8.DoubleClickEnabled = true;
            this.toolBoxStripButtonEAN8.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonEAN8.Image = global::RennoVia.Properties.Resources.Barcode;
            this.toolBoxStripButtonEAN8.Name = "toolBoxStripButtonEAN8";
            this.toolBoxStripButtonEAN8.OperateCode = "EAN8";
            this.toolBoxStripButtonEAN8.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonITF14
            // 
            resources.ApplyResources(this.toolBoxStripButtonITF14, "toolBoxStripButtonITF14");
            this.toolBoxStripButtonITF14.AllowDrop = true;
            this.toolBoxStripButtonITF14.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonITF14.DoubleClickEnabled = true;
            this.toolBoxStripButtonITF14.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonITF14.Image = global::RennoVia.Properties.Resources.Barcode;
            this.toolBoxStripButtonITF14.Name = "toolBoxStripButtonITF14";
            this.toolBoxStripButtonITF14.OperateCode = "ITF14";
            this.toolBoxStripButtonITF14.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonCode39
            // 
            resources.ApplyResources(this.toolBoxStripButtonCode39, "toolBoxStripButtonCode39");
            this.toolBoxStripButtonCode39.AllowDrop = true;
            this.toolBoxStripButtonCode39.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonCode39.DoubleClickEnabled = true;
            this.toolBoxStripButtonCode39.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonCode39.Image = global::RennoVia.Properties.Resources.Barcode;
            this.toolBoxStripButtonCode39.Name = "toolBoxStripButtonCode39";
            this.toolBoxStripButtonCode39.OperateCode = "Code39";
            this.toolBoxStripButtonCode39.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonMSIMod10
            // 
            resources.ApplyResources(this.toolBoxStripButtonMSIMod10, "toolBoxStripButtonMSIMod10");
            this.toolBoxStripButtonMSIMod10.AllowDrop = true;
            this.toolBoxStripButtonMSIMod10.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonMSIMod10.DoubleClickEnabled = true;
            this.toolBoxStripButtonMSIMod10.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonMSIMod10.Image = global::RennoVia.Properties.Resources.Barcode;
            this.toolBoxStripButtonMSIMod10.Name = "toolBoxStripButtonMSIMod10";
            this.toolBoxStripButtonMSIMod10.OperateCode = "MSIMod10";
            this.toolBoxStripButtonMSIMod10.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonCodabar
            // 
            resources.ApplyResources(this.toolBoxStripButtonCodabar, "toolBoxStripButtonCodabar");
            this.toolBoxStripButtonCodabar.AllowDrop = true;
            this.toolBoxStripButtonCodabar.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonCodabar.DoubleClickEnabled = true;
            this.toolBoxStripButtonCodabar.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonCodabar.Image = global::RennoVia.Properties.Resources.Barcode;
            this.toolBoxStripButtonCodabar.Name = "toolBoxStripButtonCodabar";
            this.toolBoxStripButtonCodabar.OperateCode = "Codabar";
            this.toolBoxStripButtonCodabar.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonPostNet
            // 
            resources.ApplyResources(this.toolBoxStripButtonPostNet, "toolBoxStripButtonPostNet");
            this.toolBoxStripButtonPostNet.AllowDrop = true;
            this.toolBoxStripButtonPostNet.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonPostNet.DoubleClickEnabled = true;
            this.toolBoxStripButtonPostNet.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonPostNet.Image = global::RennoVia.Properties.Resources.Barcode;
            this.toolBoxStripButtonPostNet.Name = "toolBoxStripButtonPostNet";
            this.toolBoxStripButtonPostNet.OperateCode = "PostNet";
            this.toolBoxStripButtonPostNet.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonBookland
            // 
            resources.ApplyResources(this.toolBoxStripButtonBookland, "toolBoxStripButtonBookland");
            this.toolBoxStripButtonBookland.AllowDrop = true;
            this.toolBoxStripButtonBookland.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonBookland.DoubleClickEnabled = true;
            this.toolBoxStripButtonBookland.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonBookland.Image = global::RennoVia.Properties.Resources.Barcode;
            this.toolBoxStripButtonBookland.Name = "toolBoxStripButtonBookland";
            this.toolBoxStripButtonBookland.OperateCode = "Bookland";
            this.toolBoxStripButtonBookland.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonCode93
            // 
            resources.ApplyResources(this.toolBoxStripButtonCode93, "toolBoxStripButtonCode93");
            this.toolBoxStripButtonCode93.AllowDrop = true;
            this.toolBoxStripButtonCode93.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonCode93.DoubleClickEnabled = true;
            this.toolBoxStripButtonCode93.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonCode93.Image = global::RennoVia.Properties.Resources.Barcode;
            this.toolBoxStripButtonCode93.Name = "toolBoxStripButtonCode93";
            this.toolBoxStripButtonCode93.OperateCode = "Code93";
            this.toolBoxStripButtonCode93.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonCode39Extended
            // 
            resources.ApplyResources(this.toolBoxStripButtonCode39Extended, "toolBoxStripButtonCode39Extended");
            this.toolBoxStripButtonCode39Extended.AllowDrop = true;
            this.toolBoxStripButtonCode39Extended.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonCode39Extended.DoubleClickEnabled = true;
            this.toolBoxStripButtonCode39Extended.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonCode39Extended.Image = global::RennoVia.Properties.Resources.Barcode;
            this.toolBoxStripButtonCode39Extended.Name = "toolBoxStripButtonCode39Extended";
            this.toolBoxStripButtonCode39Extended.OperateCode = "Code39Extended";
            this.toolBoxStripButtonCode39Extended.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonCode11
            // 
            resources.ApplyResources(this.toolBoxStripButtonCode11, "toolBoxStripButtonCode11");
            this.toolBoxStripButtonCode11.AllowDrop = true;
            this.toolBoxStripButtonCode11.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonCode11.DoubleClickEnabled = true;
            this.toolBoxStripButtonCode11.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonCode11.Image = global::RennoVia.Properties.Resources.Barcode;
            this.toolBoxStripButtonCode11.Name = "toolBoxStripButtonCode11";
            this.toolBoxStripButtonCode11.OperateCode = "Code11";
            this.toolBoxStripButtonCode11.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonLOGMARS
            // 
            resources.ApplyResources(this.toolBoxStripButtonLOGMARS, "toolBoxStripButtonLOGMARS");
            this.toolBoxStripButtonLOGMARS.AllowDrop = true;
            this.toolBoxStripButtonLOGMARS.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonLOGMARS.DoubleClickEnabled = true;
            this.toolBoxStripButtonLOGMARS.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonLOGMARS.Image = global::RennoVia.Properties.Resources.Barcode;
            this.toolBoxStripButtonLOGMARS.Name = "toolBoxStripButtonLOGMARS";
            this.toolBoxStripButtonLOGMARS.OperateCode = "LOGMARS";
            this.toolBoxStripButtonLOGMARS.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonCode128
            // 
            resources.ApplyResources(this.toolBoxStripButtonCode128, "toolBoxStripButtonCode128");
            this.toolBoxStripButtonCode128.AllowDrop = true;
            this.toolBoxStripButtonCode128.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonCode128.DoubleClickEnabled = true;
            this.toolBoxStripButtonCode128.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonCode128.Image = global::RennoVia.Properties.Resources.Barcode;
            this.toolBoxStripButtonCode128.Name = "toolBoxStripButtonCode128";
            this.toolBoxStripButtonCode128.OperateCode = "Code128";
            this.toolBoxStripButtonCode128.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonCode128A
            // 
            resources.ApplyResources(this.toolBoxStripButtonCode128A, "toolBoxStripButtonCode128A");
            this.toolBoxStripButtonCode128A.AllowDrop = true;
            this.toolBoxStripButtonCode128A.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonCode128A.DoubleClickEnabled = true;
            this.toolBoxStripButtonCode128A.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonCode128A.Image = global::RennoVia.Properties.Resources.Barcode;
            this.toolBoxStripButtonCode128A.Name = "toolBoxStripButtonCode128A";
            this.toolBoxStripButtonCode128A.OperateCode = "Code128A";
            this.toolBoxStripButtonCode128A.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonCode128B
            // 
            resources.ApplyResources(this.toolBoxStripButtonCode128B, "toolBoxStripButtonCode128B");
            this.toolBoxStripButtonCode128B.AllowDrop = true;
            this.toolBoxStripButtonCode128B.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonCode128B.DoubleClickEnabled = true;
            this.toolBoxStripButtonCode128B.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonCode128B.Image = global::RennoVia.Properties.Resources.Barcode;
            this.toolBoxStripButtonCode128B.Name = "toolBoxStripButtonCode128B";
            this.toolBoxStripButtonCode128B.OperateCode = "Code128B";
            this.toolBoxStripButtonCode128B.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolStripButtonCode128C
            // 
            resources.ApplyResources(this.toolStripButtonCode128C, "toolStripButtonCode128C");
            this.toolStripButtonCode128C.AllowDrop = true;
            this.toolStripButtonCode128C.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolStripButtonCode128C.DoubleClickEnabled = true;
            this.toolStripButtonCode128C.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolStripButtonCode128C.Image = global::RennoVia.Properties.Resources.Barcode;
            this.toolStripButtonCode128C.Name = "toolStripButtonCode128C";
            this.toolStripButtonCode128C.OperateCode = "Code128C";
            this.toolStripButtonCode128C.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonStandard2of5
            // 
            resources.ApplyResources(this.toolBoxStripButtonStandard2of5, "toolBoxStripButtonStandard2of5");
            this.toolBoxStripButtonStandard2of5.AllowDrop = true;
            this.toolBoxStripButtonStandard2of5.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonStandard2of5.DoubleClickEnabled = true;
            this.toolBoxStripButtonStandard2of5.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonStandard2of5.Image = global::RennoVia.Properties.Resources.Barcode;
            this.toolBoxStripButtonStandard2of5.Name = "toolBoxStripButtonStandard2of5";
            this.toolBoxStripButtonStandard2of5.OperateCode = "Standard2of5";
            this.toolBoxStripButtonStandard2of5.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonInterleaved2of5
            // 
            resources.ApplyResources(this.toolBoxStripButtonInterleaved2of5, "toolBoxStripButtonInterleaved2of5");
            this.toolBoxStripButtonInterleaved2of5.AllowDrop = true;
            this.toolBoxStripButtonInterleaved2of5.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonInterleaved2of5.DoubleClickEnabled = true;
            this.toolBoxStripButtonInterleaved2of5.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonInterleaved2of5.Image = global::RennoVia.Properties.Resources.Barcode;
            this.toolBoxStripButtonInterleaved2of5.Name = "toolBoxStripButtonInterleaved2of5";
            this.toolBoxStripButtonInterleaved2of5.OperateCode = "Interleaved2of5";
            this.toolBoxStripButtonInterleaved2of5.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // button2DBarcode
            // 
            resources.ApplyResources(this.button2DBarcode, "button2DBarcode");
            this.button2DBarcode.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.button2DBarcode.Name = "button2DBarcode";
            this.button2DBarcode.UseVisualStyleBackColor = false;
            this.button2DBarcode.Click += new System.EventHandler(this.button2DBarcode_Click);
            // 
            // button1DBarcode
            // 
            resources.ApplyResources(this.button1DBarcode, "button1DBarcode");
            this.button1DBarcode.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.button1DBarcode.Name = "button1DBarcode";
            this.button1DBarcode.UseVisualStyleBackColor = false;
            this.button1DBarcode.Click += new System.EventHandler(this.button1DBarcode_Click);
            // 
            // toolStrip2DBarcode
            // 
            resources.ApplyResources(this.toolStrip2DBarcode, "toolStrip2DBarcode");
            this.toolStrip2DBarcode.BackColor = System.Drawing.Color.White;
            this.toolStrip2DBarcode.CurrentOperate = null;
            this.toolStrip2DBarcode.DefaultOperate = "Default";
            this.toolStrip2DBarcode.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2DBarcode.ImageScalingSize = new System.Drawing.Size(22, 22);
            this.toolStrip2DBarcode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBoxStripButtonQRCode,
            this.toolBoxStripButtonPDF417,
            this.toolBoxStripButtonDataMatrix});
            this.toolStrip2DBarcode.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStrip2DBarcode.Name = "toolStrip2DBarcode";
            this.toolStrip2DBarcode.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // toolBoxStripButtonQRCode
            // 
            resources.ApplyResources(this.toolBoxStripButtonQRCode, "toolBoxStripButtonQRCode");
            this.toolBoxStripButtonQRCode.AllowDrop = true;
            this.toolBoxStripButtonQRCode.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonQRCode.DoubleClickEnabled = true;
            this.toolBoxStripButtonQRCode.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonQRCode.Image = global::RennoVia.Properties.Resources.XRenQRCode;
            this.toolBoxStripButtonQRCode.Name = "toolBoxStripButtonQRCode";
            this.toolBoxStripButtonQRCode.OperateCode = "QRCode";
            this.toolBoxStripButtonQRCode.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonPDF417
            // 
            resources.ApplyResources(this.toolBoxStripButtonPDF417, "toolBoxStripButtonPDF417");
            this.toolBoxStripButtonPDF417.AllowDrop = true;
            this.toolBoxStripButtonPDF417.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonPDF417.DoubleClickEnabled = true;
            this.toolBoxStripButtonPDF417.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonPDF417.Image = global::RennoVia.Properties.Resources.PDF417;
            this.toolBoxStripButtonPDF417.Name = "toolBoxStripButtonPDF417";
            this.toolBoxStripButtonPDF417.OperateCode = "PDF417";
            this.toolBoxStripButtonPDF417.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonDataMatrix
            // 
            resources.ApplyResources(this.toolBoxStripButtonDataMatrix, "toolBoxStripButtonDataMatrix");
            this.toolBoxStripButtonDataMatrix.AllowDrop = true;
            this.toolBoxStripButtonDataMatrix.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonDataMatrix.DoubleClickEnabled = true;
            this.toolBoxStripButtonDataMatrix.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonDataMatrix.Name = "toolBoxStripButtonDataMatrix";
            this.toolBoxStripButtonDataMatrix.OperateCode = "DataMatrix";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AllowDrop = true;
            this.AutoHidePortion = global::RennoVia.Properties.Settings.Default.BarcodeToolForm_AutoHidePortion;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.toolStrip1DBarcode);
            this.Controls.Add(this.button1DBarcode);
            this.Controls.Add(this.toolStrip2DBarcode);
            this.Controls.Add(this.button2DBarcode);
            this.DataBindings.Add(new System.Windows.Forms.Binding("AutoHidePortion", global::RennoVia.Properties.Settings.Default, "BarcodeToolForm_AutoHidePortion", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.HideOnClose = true;
            this.Name = "BarcodesForm";
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.ToolBoxForm_Layout);
            this.toolStrip1DBarcode.ResumeLayout(false);
            this.toolStrip1DBarcode.PerformLayout();
            this.toolStrip2DBarcode.ResumeLayout(false);
            this.toolStrip2DBarcode.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
