namespace RennoVia
{
    partial class ElementsToolForm : global::Fennerel.Forms.Views.ToolWindow
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElementsToolForm));
            this.toolBoxStripButtonWashingSymbol = new Fennerel.Forms.ToolBoxStripButton();
            this.toolStripCommonElement = new Fennerel.Forms.TooBoxToolStrip();
            this.toolStripButtonTextLine = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonText = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonTextLinks = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonMetafile = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonAutoText = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonRectangle = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonCircle = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonEllipse = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonIsocelesTriangle = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonEquilateralTriangle = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonRightAngledTriangle = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonInerraticPolygon = new Fennerel.Forms.ToolBoxStripButton();
            this.toolBoxStripButtonDiamond = new Fennerel.Forms.ToolBoxStripButton();
            this.toolStripButtonDetailContainer = new Fennerel.Forms.ToolBoxStripButton();
            this.buttonBarcode = new System.Windows.Forms.Button();
            this.buttonCommonElement = new System.Windows.Forms.Button();
            this.toolStripMaterial = new Fennerel.Forms.TooBoxToolStrip();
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
            this.labelView1 = new Fennerel.WorkLayers.Label.LabelView();
            this.toolStripCommonElement.SuspendLayout();
            this.toolStripMaterial.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolBoxStripButtonWashingSymbol
            // 
            this.toolBoxStripButtonWashingSymbol.AllowDrop = true;
            this.toolBoxStripButtonWashingSymbol.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonWashingSymbol.DoubleClickEnabled = true;
            this.toolBoxStripButtonWashingSymbol.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            resources.ApplyResources(this.toolBoxStripButtonWashingSymbol, "toolBoxStripButtonWashingSymbol");
            this.toolBoxStripButtonWashingSymbol.Name = "toolBoxStripButtonWashingSymbol";
            this.toolBoxStripButtonWashingSymbol.OperateCode = "WashingSymbol";
            this.toolBoxStripButtonWashingSymbol.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolStripCommonElement
            // 
            this.toolStripCommonElement.BackColor = System.Drawing.Color.White;
            this.toolStripCommonElement.CurrentOperate = null;
            this.toolStripCommonElement.DefaultOperate = "Default";
            this.toolStripCommonElement.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripCommonElement.ImageScalingSize = new System.Drawing.Size(22, 22);
            this.toolStripCommonElement.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonTextLine,
            this.toolBoxStripButtonText,
            this.toolBoxStripButtonTextLinks,
            this.toolBoxStripButtonMetafile,
            this.toolBoxStripButtonAutoText,
            this.toolBoxStripButtonRectangle,
            this.toolBoxStripButtonCircle,
            this.toolBoxStripButtonEllipse,
            this.toolBoxStripButtonIsocelesTriangle,
            this.toolBoxStripButtonEquilateralTriangle,
            this.toolBoxStripButtonRightAngledTriangle,
            this.toolBoxStripButtonInerraticPolygon,
            this.toolBoxStripButtonDiamond,
            this.toolStripButtonDetailContainer});
            this.toolStripCommonElement.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            resources.ApplyResources(this.toolStripCommonElement, "toolStripCommonElement");
            this.toolStripCommonElement.Name = "toolStripCommonElement";
            this.toolStripCommonElement.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStripCommonElement.MouseEnter += new System.EventHandler(this.toolStripCommonElement_MouseEnter);
            // 
            // toolStripButtonTextLine
            // 
            this.toolStripButtonTextLine.AllowDrop = true;
            this.toolStripButtonTextLine.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolStripButtonTextLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonTextLine.DoubleClickEnabled = true;
            this.toolStripButtonTextLine.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            resources.ApplyResources(this.toolStripButtonTextLine, "toolStripButtonTextLine");
            this.toolStripButtonTextLine.Name = "toolStripButtonTextLine";
            this.toolStripButtonTextLine.OperateCode = "TextLine";
            // 
            // toolBoxStripButtonText
            // 
            this.toolBoxStripButtonText.AllowDrop = true;
            this.toolBoxStripButtonText.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBoxStripButtonText.DoubleClickEnabled = true;
            this.toolBoxStripButtonText.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            resources.ApplyResources(this.toolBoxStripButtonText, "toolBoxStripButtonText");
            this.toolBoxStripButtonText.Name = "toolBoxStripButtonText";
            this.toolBoxStripButtonText.OperateCode = "Text";
            this.toolBoxStripButtonText.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonTextLinks
            // 
            this.toolBoxStripButtonTextLinks.AllowDrop = true;
            this.toolBoxStripButtonTextLinks.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonTextLinks.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBoxStripButtonTextLinks.DoubleClickEnabled = true;
            this.toolBoxStripButtonTextLinks.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            resources.ApplyResources(this.toolBoxStripButtonTextLinks, "toolBoxStripButtonTextLinks");
            this.toolBoxStripButtonTextLinks.Name = "toolBoxStripButtonTextLinks";
            this.toolBoxStripButtonTextLinks.OperateCode = "TextLinks";
            this.toolBoxStripButtonTextLinks.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonMetafile
            // 
            this.toolBoxStripButtonMetafile.AllowDrop = true;
            this.toolBoxStripButtonMetafile.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonMetafile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBoxStripButtonMetafile.DoubleClickEnabled = true;
            this.toolBoxStripButtonMetafile.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            resources.ApplyResources(this.toolBoxStripButtonMetafile, "toolBoxStripButtonMetafile");
            this.toolBoxStripButtonMetafile.Name = "toolBoxStripButtonMetafile";
            this.toolBoxStripButtonMetafile.OperateCode = "Metafile";
            this.toolBoxStripButtonMetafile.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonAutoText
            // 
            this.toolBoxStripButtonAutoText.AllowDrop = true;
            this.toolBoxStripButtonAutoText.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonAutoText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBoxStripButtonAutoText.DoubleClickEnabled = true;
            this.toolBoxStripButtonAutoText.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            resources.ApplyResources(this.toolBoxStripButtonAutoText, "toolBoxStripButtonAutoText");
            this.toolBoxStripButtonAutoText.Name = "toolBoxStripButtonAutoText";
            this.toolBoxStripButtonAutoText.OperateCode = "AutoText";
            this.toolBoxStripButtonAutoText.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonRectangle
            // 
            this.toolBoxStripButtonRectangle.AllowDrop = true;
            this.toolBoxStripButtonRectangle.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonRectangle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBoxStripButtonRectangle.DoubleClickEnabled = true;
            this.toolBoxStripButtonRectangle.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            resources.ApplyResources(this.toolBoxStripButtonRectangle, "toolBoxStripButtonRectangle");
            this.toolBoxStripButtonRectangle.Name = "toolBoxStripButtonRectangle";
            this.toolBoxStripButtonRectangle.OperateCode = "Rectangle";
            this.toolBoxStripButtonRectangle.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonCircle
            // 
            this.toolBoxStripButtonCircle.AllowDrop = true;
            this.toolBoxStripButtonCircle.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonCircle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBoxStripButtonCircle.DoubleClickEnabled = true;
            this.toolBoxStripButtonCircle.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            resources.ApplyResources(this.toolBoxStripButtonCircle, "toolBoxStripButtonCircle");
            this.toolBoxStripButtonCircle.Name = "toolBoxStripButtonCircle";
            this.toolBoxStripButtonCircle.OperateCode = "Circle";
            this.toolBoxStripButtonCircle.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonEllipse
            // 
            this.toolBoxStripButtonEllipse.AllowDrop = true;
            this.toolBoxStripButtonEllipse.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonEllipse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBoxStripButtonEllipse.DoubleClickEnabled = true;
            this.toolBoxStripButtonEllipse.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            resources.ApplyResources(this.toolBoxStripButtonEllipse, "toolBoxStripButtonEllipse");
            this.toolBoxStripButtonEllipse.Name = "toolBoxStripButtonEllipse";
            this.toolBoxStripButtonEllipse.OperateCode = "Ellipse";
            this.toolBoxStripButtonEllipse.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonIsocelesTriangle
            // 
            this.toolBoxStripButtonIsocelesTriangle.AllowDrop = true;
            this.toolBoxStripButtonIsocelesTriangle.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonIsocelesTriangle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBoxStripButtonIsocelesTriangle.DoubleClickEnabled = true;
            this.toolBoxStripButtonIsocelesTriangle.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            resources.ApplyResources(this.toolBoxStripButtonIsocelesTriangle, "toolBoxStripButtonIsocelesTriangle");
            this.toolBoxStripButtonIsocelesTriangle.Name = "toolBoxStripButtonIsocelesTriangle";
            this.toolBoxStripButtonIsocelesTriangle.OperateCode = "IsocelesTriangle";
            this.toolBoxStripButtonIsocelesTriangle.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonEquilateralTriangle
            // 
            this.toolBoxStripButtonEquilateralTriangle.AllowDrop = true;
            this.toolBoxStripButtonEquilateralTriangle.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonEquilateralTriangle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBoxStripButtonEquilateralTriangle.DoubleClickEnabled = true;
            this.toolBoxStripButtonEquilateralTriangle.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            resources.ApplyResources(this.toolBoxStripButtonEquilateralTriangle, "toolBoxStripButtonEquilateralTriangle");
            this.toolBoxStripButtonEquilateralTriangle.Name = "toolBoxStripButtonEquilateralTriangle";
            this.toolBoxStripButtonEquilateralTriangle.OperateCode = "EquilateralTriangle";
            this.toolBoxStripButtonEquilateralTriangle.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonRightAngledTriangle
            // 
            this.toolBoxStripButtonRightAngledTriangle.AllowDrop = true;
            this.toolBoxStripButtonRightAngledTriangle.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonRightAngledTriangle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBoxStripButtonRightAngledTriangle.DoubleClickEnabled = true;
            this.toolBoxStripButtonRightAngledTriangle.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            resources.ApplyResources(this.toolBoxStripButtonRightAngledTriangle, "toolBoxStripButtonRightAngledTriangle");
            this.toolBoxStripButtonRightAngledTriangle.Name = "toolBoxStripButtonRightAngledTriangle";
            this.toolBoxStripButtonRightAngledTriangle.OperateCode = "RightAngledTriangle";
            this.toolBoxStripButtonRightAngledTriangle.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonInerraticPolygon
            // 
            this.toolBoxStripButtonInerraticPolygon.AllowDrop = true;
            this.toolBoxStripButtonInerraticPolygon.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonInerraticPolygon.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBoxStripButtonInerraticPolygon.DoubleClickEnabled = true;
            this.toolBoxStripButtonInerraticPolygon.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            resources.ApplyResources(this.toolBoxStripButtonInerraticPolygon, "toolBoxStripButtonInerraticPolygon");
            this.toolBoxStripButtonInerraticPolygon.Name = "toolBoxStripButtonInerraticPolygon";
            this.toolBoxStripButtonInerraticPolygon.OperateCode = "InerraticPolygon";
            this.toolBoxStripButtonInerraticPolygon.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonDiamond
            // 
            this.toolBoxStripButtonDiamond.AllowDrop = true;
            this.toolBoxStripButtonDiamond.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonDiamond.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBoxStripButtonDiamond.DoubleClickEnabled = true;
            this.toolBoxStripButtonDiamond.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            resources.ApplyResources(this.toolBoxStripButtonDiamond, "toolBoxStripButtonDiamond");
            this.toolBoxStripButtonDiamond.Name = "toolBoxStripButtonDiamond";
            this.toolBoxStripButtonDiamond.OperateCode = "Diamond";
            this.toolBoxStripButtonDiamond.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolStripButtonDetailContainer
            // 
            this.toolStripButtonDetailContainer.AllowDrop = true;
            this.toolStripButtonDetailContainer.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolStripButtonDetailContainer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDetailContainer.DoubleClickEnabled = true;
            this.toolStripButtonDetailContainer.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            resources.ApplyResources(this.toolStripButtonDetailContainer, "toolStripButtonDetailContainer");
            this.toolStripButtonDetailContainer.Name = "toolStripButtonDetailContainer";
            this.toolStripButtonDetailContainer.OperateCode = "DetailContainer";
            // 
            // buttonBarcode
            // 
            this.buttonBarcode.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            resources.ApplyResources(this.buttonBarcode, "buttonBarcode");
            this.buttonBarcode.Name = "buttonBarcode";
            this.buttonBarcode.UseVisualStyleBackColor = false;
            this.buttonBarcode.Click += new System.EventHandler(this.buttonBarcode_Click);
            // 
            // buttonCommonElement
            // 
            this.buttonCommonElement.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            resources.ApplyResources(this.buttonCommonElement, "buttonCommonElement");
            this.buttonCommonElement.Name = "buttonCommonElement";
            this.buttonCommonElement.UseVisualStyleBackColor = true;
            this.buttonCommonElement.Click += new System.EventHandler(this.buttonCommonElement_Click);
            // 
            // toolStripMaterial
            // 
            this.toolStripMaterial.BackColor = System.Drawing.Color.White;
            this.toolStripMaterial.CurrentOperate = null;
            this.toolStripMaterial.DefaultOperate = "Default";
            this.toolStripMaterial.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripMaterial.ImageScalingSize = new System.Drawing.Size(22, 22);
            this.toolStripMaterial.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBoxStripButtonCommonSymbol,
            this.toolBoxStripButtonWashingSymbol,
            this.toolBoxStripButtonWarningNotify,
            this.toolBoxStripButtonFlagState,
            this.toolBoxStripButtonSport,
            this.toolBoxStripButtonImage,
            this.toolBoxStripButtonProhibited,
            this.toolBoxStripButtonLogo,
            this.toolBoxStripButtonCertification,
            this.toolBoxStripButtonSchool,
            this.toolBoxStripButtonProduce,
            this.toolBoxStripButtonLife,
            this.toolBoxStripButtonOffice,
            this.toolBoxStripButtonTraffic,
            this.toolBoxStripButtonEnvironmental,
            this.toolBoxStripButtonBusiness,
            this.toolBoxStripButtonArrow});
            this.toolStripMaterial.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Table;
            resources.ApplyResources(this.toolStripMaterial, "toolStripMaterial");
            this.toolStripMaterial.Name = "toolStripMaterial";
            this.toolStripMaterial.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // toolBoxStripButtonCommonSymbol
            // 
            this.toolBoxStripButtonCommonSymbol.AllowDrop = true;
            this.toolBoxStripButtonCommonSymbol.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonCommonSymbol.DoubleClickEnabled = true;
            this.toolBoxStripButtonCommonSymbol.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            resources.ApplyResources(this.toolBoxStripButtonCommonSymbol, "toolBoxStripButtonCommonSymbol");
            this.toolBoxStripButtonCommonSymbol.Name = "toolBoxStripButtonCommonSymbol";
            this.toolBoxStripButtonCommonSymbol.OperateCode = "CommonSymbol";
            this.toolBoxStripButtonCommonSymbol.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonWarningNotify
            // 
            this.toolBoxStripButtonWarningNotify.AllowDrop = true;
            this.toolBoxStripButtonWarningNotify.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonWarningNotify.DoubleClickEnabled = true;
            this.toolBoxStripButtonWarningNotify.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            resources.ApplyResources(this.toolBoxStripButtonWarningNotify, "toolBoxStripButtonWarningNotify");
            this.toolBoxStripButtonWarningNotify.Name = "toolBoxStripButtonWarningNotify";
            this.toolBoxStripButtonWarningNotify.OperateCode = "WarningNotify";
            this.toolBoxStripButtonWarningNotify.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonFlagState
            // 
            this.toolBoxStripButtonFlagState.AllowDrop = true;
            this.toolBoxStripButtonFlagState.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonFlagState.DoubleClickEnabled = true;
            this.toolBoxStripButtonFlagState.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            resources.ApplyResources(this.toolBoxStripButtonFlagState, "toolBoxStripButtonFlagState");
            this.toolBoxStripButtonFlagState.Name = "toolBoxStripButtonFlagState";
            this.toolBoxStripButtonFlagState.OperateCode = "FlagState";
            this.toolBoxStripButtonFlagState.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonSport
            // 
            this.toolBoxStripButtonSport.AllowDrop = true;
            this.toolBoxStripButtonSport.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonSport.DoubleClickEnabled = true;
            this.toolBoxStripButtonSport.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            resources.ApplyResources(this.toolBoxStripButtonSport, "toolBoxStripButtonSport");
            this.toolBoxStripButtonSport.Name = "toolBoxStripButtonSport";
            this.toolBoxStripButtonSport.OperateCode = "Sport";
            this.toolBoxStripButtonSport.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonImage
            // 
            this.toolBoxStripButtonImage.AllowDrop = true;
            this.toolBoxStripButtonImage.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonImage.DoubleClickEnabled = true;
            this.toolBoxStripButtonImage.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            resources.ApplyResources(this.toolBoxStripButtonImage, "toolBoxStripButtonImage");
            this.toolBoxStripButtonImage.Name = "toolBoxStripButtonImage";
            this.toolBoxStripButtonImage.OperateCode = "Image";
            this.toolBoxStripButtonImage.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonProhibited
            // 
            this.toolBoxStripButtonProhibited.AllowDrop = true;
            this.toolBoxStripButtonProhibited.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonProhibited.DoubleClickEnabled = true;
            this.toolBoxStripButtonProhibited.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            resources.ApplyResources(this.toolBoxStripButtonProhibited, "toolBoxStripButtonProhibited");
            this.toolBoxStripButtonProhibited.Name = "toolBoxStripButtonProhibited";
            this.toolBoxStripButtonProhibited.OperateCode = "Prohibited";
            this.toolBoxStripButtonProhibited.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonLogo
            // 
            this.toolBoxStripButtonLogo.AllowDrop = true;
            this.toolBoxStripButtonLogo.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonLogo.DoubleClickEnabled = true;
            this.toolBoxStripButtonLogo.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            resources.ApplyResources(this.toolBoxStripButtonLogo, "toolBoxStripButtonLogo");
            this.toolBoxStripButtonLogo.Name = "toolBoxStripButtonLogo";
            this.toolBoxStripButtonLogo.OperateCode = "Logo";
            this.toolBoxStripButtonLogo.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonCertification
            // 
            this.toolBoxStripButtonCertification.AllowDrop = true;
            this.toolBoxStripButtonCertification.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonCertification.DoubleClickEnabled = true;
            this.toolBoxStripButtonCertification.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            resources.ApplyResources(this.toolBoxStripButtonCertification, "toolBoxStripButtonCertification");
            this.toolBoxStripButtonCertification.Name = "toolBoxStripButtonCertification";
            this.toolBoxStripButtonCertification.OperateCode = "Certification";
            this.toolBoxStripButtonCertification.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonSchool
            // 
            this.toolBoxStripButtonSchool.AllowDrop = true;
            this.toolBoxStripButtonSchool.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonSchool.DoubleClickEnabled = true;
            this.toolBoxStripButtonSchool.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            resources.ApplyResources(this.toolBoxStripButtonSchool, "toolBoxStripButtonSchool");
            this.toolBoxStripButtonSchool.Name = "toolBoxStripButtonSchool";
            this.toolBoxStripButtonSchool.OperateCode = "School";
            this.toolBoxStripButtonSchool.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonProduce
            // 
            this.toolBoxStripButtonProduce.AllowDrop = true;
            this.toolBoxStripButtonProduce.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonProduce.DoubleClickEnabled = true;
            this.toolBoxStripButtonProduce.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            resources.ApplyResources(this.toolBoxStripButtonProduce, "toolBoxStripButtonProduce");
            this.toolBoxStripButtonProduce.Name = "toolBoxStripButtonProduce";
            this.toolBoxStripButtonProduce.OperateCode = "Produce";
            this.toolBoxStripButtonProduce.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonLife
            // 
            this.toolBoxStripButtonLife.AllowDrop = true;
            this.toolBoxStripButtonLife.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonLife.DoubleClickEnabled = true;
            this.toolBoxStripButtonLife.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            resources.ApplyResources(this.toolBoxStripButtonLife, "toolBoxStripButtonLife");
            this.toolBoxStripButtonLife.Name = "toolBoxStripButtonLife";
            this.toolBoxStripButtonLife.OperateCode = "Life";
            this.toolBoxStripButtonLife.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonOffice
            // 
            this.toolBoxStripButtonOffice.AllowDrop = true;
            this.toolBoxStripButtonOffice.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonOffice.DoubleClickEnabled = true;
            this.toolBoxStripButtonOffice.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            resources.ApplyResources(this.toolBoxStripButtonOffice, "toolBoxStripButtonOffice");
            this.toolBoxStripButtonOffice.Name = "toolBoxStripButtonOffice";
            this.toolBoxStripButtonOffice.OperateCode = "Office";
            this.toolBoxStripButtonOffice.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonTraffic
            // 
            this.toolBoxStripButtonTraffic.AllowDrop = true;
            this.toolBoxStripButtonTraffic.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonTraffic.DoubleClickEnabled = true;
            this.toolBoxStripButtonTraffic.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            resources.ApplyResources(this.toolBoxStripButtonTraffic, "toolBoxStripButtonTraffic");
            this.toolBoxStripButtonTraffic.Name = "toolBoxStripButtonTraffic";
            this.toolBoxStripButtonTraffic.OperateCode = "Traffic";
            this.toolBoxStripButtonTraffic.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonEnvironmental
            // 
            this.toolBoxStripButtonEnvironmental.AllowDrop = true;
            this.toolBoxStripButtonEnvironmental.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonEnvironmental.DoubleClickEnabled = true;
            this.toolBoxStripButtonEnvironmental.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            resources.ApplyResources(this.toolBoxStripButtonEnvironmental, "toolBoxStripButtonEnvironmental");
            this.toolBoxStripButtonEnvironmental.Name = "toolBoxStripButtonEnvironmental";
            this.toolBoxStripButtonEnvironmental.OperateCode = "Environmental";
            this.toolBoxStripButtonEnvironmental.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonBusiness
            // 
            this.toolBoxStripButtonBusiness.AllowDrop = true;
            this.toolBoxStripButtonBusiness.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonBusiness.DoubleClickEnabled = true;
            this.toolBoxStripButtonBusiness.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            resources.ApplyResources(this.toolBoxStripButtonBusiness, "toolBoxStripButtonBusiness");
            this.toolBoxStripButtonBusiness.Name = "toolBoxStripButtonBusiness";
            this.toolBoxStripButtonBusiness.OperateCode = "Business";
            this.toolBoxStripButtonBusiness.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolBoxStripButtonArrow
            // 
            this.toolBoxStripButtonArrow.AllowDrop = true;
            this.toolBoxStripButtonArrow.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.toolBoxStripButtonArrow.DoubleClickEnabled = true;
            this.toolBoxStripButtonArrow.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            resources.ApplyResources(this.toolBoxStripButtonArrow, "toolBoxStripButtonArrow");
            this.toolBoxStripButtonArrow.Name = "toolBoxStripButtonArrow";
            this.toolBoxStripButtonArrow.OperateCode = "Arrow";
            this.toolBoxStripButtonArrow.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // labelView1
            // 
            this.labelView1.AllowDrop = true;
            this.labelView1.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.labelView1.CanEditFlag = true;
            this.labelView1.CurrentCanvas = null;
            resources.ApplyResources(this.labelView1, "labelView1");
            this.labelView1.Document = null;
            this.labelView1.DrawDocument = null;
            this.labelView1.GraphicsAngle = ((float)(0f));
            this.labelView1.GraphicsUnit = System.Drawing.GraphicsUnit.Millimeter;
            this.labelView1.Name = "labelView1";
            this.labelView1.OriginLocation = ((System.Drawing.PointF)(resources.GetObject("labelView1.OriginLocation")));
            this.labelView1.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("labelView1.PageSettings")));
            this.labelView1.ShowScale = true;
            this.labelView1.ZoomScale = new System.Drawing.SizeF(1F, 1F);
            // 
            // ElementsToolForm
            // 
            this.AllowDrop = true;
            this.AutoHidePortion = global::RennoVia.Properties.Settings.Default.ElementsToolForm_AutoHidePortion;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.toolStripMaterial);
            this.Controls.Add(this.buttonBarcode);
            this.Controls.Add(this.toolStripCommonElement);
            this.Controls.Add(this.buttonCommonElement);
            this.DataBindings.Add(new System.Windows.Forms.Binding("AutoHidePortion", global::RennoVia.Properties.Settings.Default, "ElementsToolForm_AutoHidePortion", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.HideOnClose = true;
            this.Name = "ElementsToolForm";
            this.toolStripCommonElement.ResumeLayout(false);
            this.toolStripCommonElement.PerformLayout();
            this.toolStripMaterial.ResumeLayout(false);
            this.toolStripMaterial.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Fennerel.Forms.TooBoxToolStrip toolStripCommonElement;

        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonText;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonTextLinks;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonRectangle;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonCircle;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonEllipse;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonIsocelesTriangle;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonEquilateralTriangle;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonRightAngledTriangle;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonDiamond;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonInerraticPolygon;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonAutoText;
        private System.Windows.Forms.Button buttonBarcode;
        private System.Windows.Forms.Button buttonCommonElement;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonMetafile;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonCommonSymbol;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonWarningNotify;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonFlagState;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonSport;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonImage;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonProhibited;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonLogo;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonCertification;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonSchool;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonProduce;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonLife;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonOffice;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonTraffic;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonEnvironmental;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonBusiness;
        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonArrow;
        private Fennerel.Forms.TooBoxToolStrip toolStripMaterial;

        private Fennerel.Forms.ToolBoxStripButton toolBoxStripButtonWashingSymbol;
        private Fennerel.WorkLayers.Label.LabelView labelView1;
        private Fennerel.Forms.ToolBoxStripButton toolStripButtonTextLine;
        private Fennerel.Forms.ToolBoxStripButton toolStripButtonDetailContainer;
    }
}
