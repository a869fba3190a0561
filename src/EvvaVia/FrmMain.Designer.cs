namespace EvvaVia
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using EvvaViadll.UI;
    using ZedGraph;
    using Label = System.Windows.Forms.Label;

    public partial class FrmMain
    {
        /// <summary>
        /// Creates the controls that FrmMain.cs declares, lays out the menus, toolbars, status
        /// strip and tabs, and wires each command to its handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.exportDialog = new SaveFileDialog();
            this.openProjectDialog = new OpenFileDialog();
            this.mainMenu = new MenuStrip();
            this.mainToolStrip = new ToolStrip();
            this.drawToolStrip = new ToolStrip();
            this.statusStrip = new StatusStrip();
            this.mainTabs = new TabControl();
            this.designTabPage = new TabPage();
            this.resultTabPage = new TabPage();
            this.drawingPanel = new Panel();
            this.mainSplitContainer = new SplitContainer();
            this.outputSplitContainer = new SplitContainer();
            this.titleLabel = new Label();
            this.resultsLabel = new Label();
            this.plotLabel = new Label();
            this.cadControl1 = new CadControl();
            this.cadControl2 = new CadControl();
            this.chartControl = new ZedGraphControl();
            this.tabOutputData = new TabControl();
            this.generalTabPage = new TabPage();
            this.dataTabPage = new TabPage();
            this.dgvGenaral = new DataGridView();
            this.cellGrid = new DataGridView();

            // File
            this.fileMenu = Menu("&File");
            this.newProjectItem = Item("&New", OnNewDrawingMenuClick);
            this.openProjectItem = Item("&Open...", cmdOpenFile_Event);
            this.saveProjectItem = Item("&Save", cmdSaveFile_Event);
            this.saveAsItem = Item("Save &As...", cmdSaveAs_Event);
            this.fileSeparator1 = new ToolStripSeparator();
            this.exportMenu = Item("Save Drawing as &Image...", SaveDrawingImage);
            this.fileSeparator2 = new ToolStripSeparator();
            this.printMenu = Menu("&Print");
            this.printItem = Item("&Print Drawing...", cmdPrint_Event);
            this.printPreviewItem = Item("Print &Preview", null);
            this.fileSeparator3 = new ToolStripSeparator();
            this.exitItem = Item("E&xit", cmdExit_Event);
            this.importMenu = Item("&Import", null);
            this.fileMenu.DropDownItems.AddRange(new ToolStripItem[] { newProjectItem, openProjectItem, saveProjectItem, saveAsItem,
                fileSeparator1, exportMenu, printItem, fileSeparator3, exitItem });

            // Edit
            this.editMenu = Menu("&Edit");
            this.undoItem = Item("&Undo", OnUndoMenuClick);
            this.redoItem = Item("&Redo", OnRedoMenuClick);
            this.editSeparator1 = new ToolStripSeparator();
            this.cutItem = Item("Cu&t", OnCutMenuClick);
            this.copyItem = Item("&Copy", OnCopyMenuClick);
            this.pasteItem = Item("&Paste", OnPasteMenuClick);
            this.editSeparator2 = new ToolStripSeparator();
            this.deleteItem = Item("&Delete", OnDeleteClick);
            this.selectAllItem = Item("Select &All", null);
            this.editSeparator3 = new ToolStripSeparator();
            this.editMenu.DropDownItems.AddRange(new ToolStripItem[] { undoItem, redoItem, editSeparator1, cutItem, copyItem, pasteItem,
                deleteItem });

            // View
            this.viewMenu = Menu("&View");
            this.cascadeItem = Item("Zoom &Previous", cmdZoomPrevious_Event);
            this.tileItem = Item("&Pan", cmdMoveCanvas_Event);
            this.arrangeIconsItem = Item("&Redraw", cmdRedraw_Event);
            this.viewSeparator1 = new ToolStripSeparator();
            this.showGridItem = Item("Show &Grid", OnGridToggleClick);
            this.snapToGridItem = Item("&Snap", OnSnapToggleClick);
            this.snapToGridItem.Checked = true;
            this.viewSeparator2 = new ToolStripSeparator();
            this.closeAllItem = Item("Reset &Chart View", ResetViewMenu);
            this.viewSeparator3 = new ToolStripSeparator();
            this.viewSeparator4 = new ToolStripSeparator();
            this.windowMenu = Menu("&Window");
            this.layoutMenu = Menu("&Layout");
            this.layoutTabItem = Item("&Tabs", null);
            this.layoutSplitItem = Item("&Split", null);
            this.layoutOverviewItem = Item("&Overview", null);
            this.layoutReportItem = Item("&Report", null);
            this.viewMenu.DropDownItems.AddRange(new ToolStripItem[] { cascadeItem, tileItem, arrangeIconsItem, viewSeparator1,
                showGridItem, snapToGridItem, viewSeparator2, closeAllItem, layoutMenu });

            // Input
            this.toolsMenu = Menu("&Input");
            this.materialItem = Item("&Material...", OnMaterialMenuClick);
            this.settingsItem = Item("&Strand...", OpenStrand);
            this.resistanceItem = Item("&Resistance Factors...", OnResistanceFactorsMenuClick);
            this.optionsItem = Item("S&lenderness...", OpenSlenderness);
            this.loadsItem = Item("L&oads...", OnLoadsMenuClick);
            this.unitsItem = Item("&Units", null);
            this.gridSettingsItem = Item("&Grid Settings...", OnGridSettingsClick);
            this.snapSettingsItem = Item("S&nap Settings...", OnSnapSettingsClick);
            this.toolsMenu.DropDownItems.AddRange(new ToolStripItem[] { materialItem, settingsItem, resistanceItem, optionsItem,
                loadsItem, new ToolStripSeparator(), gridSettingsItem, snapSettingsItem });

            // Analysis
            this.analysisMenu = Menu("&Analysis");
            this.runAnalysisItem = Item("&Run Analysis", OnAnalyzeClick);
            this.viewResultsItem = Item("&Plot Diagram for Several Slenderness Values...", OpenPlotDiagram);
            this.reportItem = Item("R&eport...", OnReportMenuClick);
            this.analysisMenu.DropDownItems.AddRange(new ToolStripItem[] { runAnalysisItem, viewResultsItem, reportItem });

            // Data
            this.dataMenu = Menu("&Data");
            this.dataExportItem = Item("Export &Results Workbook...", OnExportResultsClick);
            this.exportPdfItem = Item("Export &Drawing Tables...", OnExportDrawingTablesClick);
            this.exportCsvItem = Item("Export &Chart Data...", ExportData);
            this.exportSeparator = new ToolStripSeparator();
            this.dataImportItem = Item("&Import", null);
            this.dataClearItem = Item("&Clear", null);
            this.dataSeparator = new ToolStripSeparator();
            this.dataMenu.DropDownItems.AddRange(new ToolStripItem[] { dataExportItem, exportPdfItem, exportCsvItem });

            // Project and help
            this.projectMenu = Item("P&roject Info...", OnProjectInfoClick);
            this.projectSeparator = new ToolStripSeparator();
            this.helpMenu = Menu("&Help");
            this.helpItem = Item("&User Guide", OpenUserGuide);
            this.helpSeparator1 = new ToolStripSeparator();
            this.helpSeparator2 = new ToolStripSeparator();
            this.helpSeparator3 = new ToolStripSeparator();
            this.aboutMenu = Menu("&About");
            this.aboutItem = Item("&About...", ShowAbout);
            this.aboutSeparator = new ToolStripSeparator();
            this.checkUpdateItem = Item("Check for &Updates", null);
            this.licenseItem = Item("&License", null);
            this.licenseSeparator = new ToolStripSeparator();
            this.aboutMenu.DropDownItems.Add(aboutItem);
            this.helpMenu.DropDownItems.AddRange(new ToolStripItem[] { helpItem, helpSeparator1, aboutMenu });
            this.mainMenu.Items.AddRange(new ToolStripItem[] { fileMenu, editMenu, viewMenu, toolsMenu, analysisMenu, dataMenu,
                projectMenu, helpMenu });

            // Main toolbar
            this.newButton = Button("New", OnNewDrawingClick);
            this.openButton = Button("Open", OnOpenDrawingClick);
            this.saveButton = Button("Save", OnSaveDrawingClick);
            this.saveProjectButton = Button("Save As", cmdSaveAs_Event);
            this.printButton = Button("Print", OnPrintClick);
            this.toolbarSeparator1 = new ToolStripSeparator();
            this.undoButton = Button("Undo", OnUndoClick);
            this.redoButton = Button("Redo", OnRedoClick);
            this.cutButton = Button("Cut", OnCutClick);
            this.copyButton = Button("Copy", OnCopyClick);
            this.pasteButton = Button("Paste", OnPasteClick);
            this.toolbarSeparator2 = new ToolStripSeparator();
            this.zoomInButton = Button("Zoom In", cmdZoomIn_Event);
            this.zoomOutButton = Button("Zoom Out", cmdZoomOut_Event);
            this.zoomFitButton = Button("Zoom Extents", cmdZoomExtents_Event);
            this.toolbarSeparator3 = new ToolStripSeparator();
            this.exportButton = Button("Analyze", OnRecalculateRequested);
            this.importButton = Button("Strand", OpenStrandButton);
            this.toolbarSeparator4 = new ToolStripSeparator();
            this.projectToolSeparator1 = new ToolStripSeparator();
            this.projectToolSeparator2 = new ToolStripSeparator();
            this.toolDropDownButton = new ToolStripDropDownButton("Units");
            this.selectToolItem = Item("in, lbf", SelectToolClick);
            this.moveToolItem = Item("in, N", MoveToolClick);
            this.lineToolItem = Item("ft, lbf", LineToolClick);
            this.arcToolItem = Item("ft, kip", ArcToolClick);
            this.polylineToolItem = Item("m, N", PolylineToolClick);
            this.rectangleToolItem = Item("m, lbf", RectangleToolClick);
            this.textToolItem = Item("mm, kN", TextToolClick);
            this.dimensionToolItem = Item("m, kN", DimensionToolClick);
            this.toolDropDownButton.DropDownItems.AddRange(new ToolStripItem[] { textToolItem, dimensionToolItem, polylineToolItem,
                rectangleToolItem, lineToolItem, arcToolItem, selectToolItem, moveToolItem });
            this.toolbarSeparator5 = new ToolStripSeparator();
            this.toolbarSeparator6 = new ToolStripSeparator();
            this.helpButton = Button("Help", OpenUserGuide);
            this.tipsButton = Button("Plot Diagram", OpenPlotDiagramButton);
            this.aboutButton = Button("About", ShowAbout);
            this.supportButton = Button("Report File", OpenReportFile);
            this.mainToolStrip.Items.AddRange(new ToolStripItem[] { newButton, openButton, saveButton, saveProjectButton, printButton,
                toolbarSeparator1, undoButton, redoButton, cutButton, copyButton, pasteButton, toolbarSeparator2, zoomInButton,
                zoomOutButton, zoomFitButton, toolbarSeparator3, importButton, tipsButton, exportButton, toolbarSeparator4,
                toolDropDownButton, toolbarSeparator5, helpButton, supportButton, aboutButton });

            // Draw toolbar
            this.selectButton = Button("Select", cmdSelection_Event);
            this.drawRectButton = Button("Rectangle", (s, e) => DrawRectangleColumn());
            this.drawCircleButton = Button("Circle", (s, e) => DrawCircleColumn());
            this.drawLineButton = Button("Polygon", (s, e) => DrawPolygonColumn());
            this.trimButton = Button("Line", (s, e) => DrawLine());
            this.extendButton = Button("Arc", (s, e) => DrawArc());
            this.offsetButton = Button("Rounded Rectangle", (s, e) => DrawRoundRect());
            this.scaleButton = Button("Polyline", (s, e) => DrawPolygon());
            this.dimensionButton = Button("General Rectangle", (s, e) => DrawRectangle());
            this.textButton = Button("General Circle", (s, e) => DrawCircle());
            this.moveButton = Button("Move", (s, e) => { moveShapesDialog.Init(false); moveShapesDialog.ShowDialog(); });
            this.rotateButton = Button("Rotate", (s, e) => { moveShapesDialog.Init(false); moveShapesDialog.ShowDialog(); });
            this.mirrorButton = Button("Mirror", (s, e) => { moveShapesDialog.Init(false); moveShapesDialog.ShowDialog(); });
            this.drawToolStrip.Items.AddRange(new ToolStripItem[] { selectButton, new ToolStripSeparator(), drawRectButton,
                drawCircleButton, drawLineButton, new ToolStripSeparator(), trimButton, extendButton, offsetButton, scaleButton,
                dimensionButton, textButton, new ToolStripSeparator(), moveButton, rotateButton, mirrorButton });

            // Status strip
            this.mainStatusLabel = new ToolStripStatusLabel("Ready");
            this.statusLabel = new ToolStripStatusLabel();
            this.statusTextLabel = new ToolStripStatusLabel();
            this.statusInfoLabel = new ToolStripStatusLabel();
            this.zoomStatusLabel = new ToolStripStatusLabel();
            this.unitsStatusLabel = new ToolStripStatusLabel();
            this.coordinatesStatusLabel = new ToolStripStatusLabel();
            this.outputSeparator1 = new ToolStripSeparator();
            this.outputSeparator2 = new ToolStripSeparator();
            this.outputSeparator3 = new ToolStripSeparator();
            this.outputSeparator4 = new ToolStripSeparator();
            this.outputSeparator5 = new ToolStripSeparator();
            this.outputSeparator6 = new ToolStripSeparator();
            this.outputSeparator7 = new ToolStripSeparator();
            this.statusStrip.Items.AddRange(new ToolStripItem[] { mainStatusLabel, statusLabel, zoomStatusLabel });

            // Design tab: the drawing canvas
            this.titleLabel.Text = "Section";
            this.titleLabel.Dock = DockStyle.Top;
            this.cadControl1.Dock = DockStyle.Fill;
            this.drawingPanel.Dock = DockStyle.Fill;
            this.drawingPanel.Controls.Add(this.cadControl1);
            this.designTabPage.Text = "Section";
            this.designTabPage.Controls.Add(this.drawingPanel);

            // Results tab: the analysed section, the diagram and the result tables
            this.cadControl2.Dock = DockStyle.Fill;
            this.chartControl.Dock = DockStyle.Fill;
            this.plotLabel.Text = "P-M Interaction Diagram";
            this.plotLabel.Dock = DockStyle.Top;
            this.resultsLabel.Dock = DockStyle.Top;
            this.resultsLabel.Height = 24;
            this.dgvGenaral.Dock = DockStyle.Fill;
            this.dgvGenaral.ReadOnly = true;
            this.cellGrid.Dock = DockStyle.Fill;
            this.cellGrid.ReadOnly = true;
            this.cellGrid.RowPostPaint += DrawRowNumber;
            this.generalTabPage.Text = "General";
            this.generalTabPage.Controls.Add(this.dgvGenaral);
            this.dataTabPage.Text = "Load Checks";
            this.dataTabPage.Controls.Add(this.cellGrid);
            this.tabOutputData.Dock = DockStyle.Fill;
            this.tabOutputData.TabPages.AddRange(new[] { generalTabPage, dataTabPage });
            this.outputSplitContainer.Dock = DockStyle.Fill;
            this.outputSplitContainer.Orientation = Orientation.Horizontal;
            this.outputSplitContainer.Panel1.Controls.Add(this.chartControl);
            this.outputSplitContainer.Panel1.Controls.Add(this.plotLabel);
            this.outputSplitContainer.Panel1.Controls.Add(this.resultsLabel);
            this.outputSplitContainer.Panel2.Controls.Add(this.tabOutputData);
            this.mainSplitContainer.Dock = DockStyle.Fill;
            this.mainSplitContainer.Panel1.Controls.Add(this.cadControl2);
            this.mainSplitContainer.Panel2.Controls.Add(this.outputSplitContainer);
            this.resultTabPage.Text = "Results";
            this.resultTabPage.Controls.Add(this.mainSplitContainer);
            this.mainTabs.Dock = DockStyle.Fill;
            this.mainTabs.TabPages.AddRange(new[] { designTabPage, resultTabPage });
            this.mainTabs.SelectedIndexChanged += MainTabSelectedIndexChanged;

            this.chartControl.MouseMoveEvent += OnGraphMouseMove;

            // Form
            this.ClientSize = new Size(1200, 800);
            this.Controls.Add(this.mainTabs);
            this.Controls.Add(this.drawToolStrip);
            this.Controls.Add(this.mainToolStrip);
            this.Controls.Add(this.mainMenu);
            this.Controls.Add(this.statusStrip);
            this.MainMenuStrip = this.mainMenu;
            this.KeyPreview = true;
            this.KeyDown += OnToolShortcutKeyDown;
            this.Load += FrmMain_Load;
            this.Text = "EvvaVia";
        }

        private static ToolStripMenuItem Menu(string text)
        {
            return new ToolStripMenuItem(text);
        }

        private static ToolStripMenuItem Item(string text, EventHandler click)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text);
            if (click != null)
            {
                item.Click += click;
            }
            return item;
        }

        private static ToolStripButton Button(string text, EventHandler click)
        {
            ToolStripButton button = new ToolStripButton(text);
            button.DisplayStyle = ToolStripItemDisplayStyle.Text;
            if (click != null)
            {
                button.Click += click;
            }
            return button;
        }
    }
}
