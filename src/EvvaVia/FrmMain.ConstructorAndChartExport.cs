/*
 * Builds the main window: it creates its dialogs, lists and empty strings, lets the designer code
 * build the controls, then hooks the two CAD controls' events and the settings dialogs' OK
 * buttons, makes this form the owner of its dialogs and hides several menus. The chart's context
 * menu loses four ZedGraph entries and gains an Export Chart Data item, whose click runs
 * ExportData and then ExportChartData. That export copies five chart value lists, one per column,
 * into a single DataTable and hands it to ExcelOperation under the file name the user picks. Shape
 * edits, property changes, shape additions and file opens all end in RefreshState, and only the
 * first two also set IsShapesOrInputInfoChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using EvvaViadll.Shape;
using EvvaViadll.UI;
using ZedGraph;
using System.Linq;
using System.Drawing.Printing;
using System.Reflection;
using EvvaViadll;
using System.Drawing.Drawing2D;
using PSPMCalc;

namespace EvvaVia
{
    public partial class FrmMain : Form
    {
        public static string licensedto = "PI MACHINERY";
        public FrmMain()
        {
            slendernessForm = new FrmSlenderness();
            strandForm = new FrmStrand();
            MaterialsTypePS = "";
            MaterialsTypeUD = "";
            MaterialsTypeUC = "";
            MaterialsTypeMS = "";
            MaterialsTypeCCR = "";
            MaterialsTypeCCC = "";
            MaterialsTypeBS = "";
            MaterialsTypeAS = "";
            recentFiles = new List<string>();
            cadShapes = new List<CadShape>();
            cadFolderPath = "";
            lastExportPath = "";
            reportDialog = new FrmReport();
            projectInfoDialog = new FrmProjectInfo();
            printer = new Printer();
            // The stream is read from a resource embedded in this assembly, so an image must be
            // embedded under exactly this name or building the form fails here.
            snapshotImage = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("EvvaVia.Resources.Snapshot.png"));
            moveShapesDialog = new FrmMoveShapes();
            gridSettingsForm = new FrmGridSettings();
            snapSettingsForm = new FrmSnapSettings();
            isDrawingEnabled = true;
            filePath = "";
            commandMenuMap = new Dictionary<UnitSystem, string>();
            defaultUnitName = "";
            reportTitle = "";
            inputPath = "";
            outputPath = "";
            statusMessage = "";
            selectedIndexes = new List<int>();
            labelFont = new Font("", 9F, FontStyle.Regular, GraphicsUnit.Point);
            loadNames = new List<string>();
            pageNames = new List<string>();
            resistanceFactorsForm = new FrmResistanceFactors();
            materialForm = new FrmMaterial();
            loadsForm = new FrmLoads();
            plotDiagramDialog = new FrmPlotDiagram();

            // Required for Windows Form Designer support
            InitializeComponent();

            // Handlers are attached only after InitializeComponent because that call creates
            // cadControl1 and cadControl2; subscribing earlier would dereference controls that do
            // not exist yet.
            cadControl1.MouseMove += OnCadMouseMove;
            cadControl1.SnapOn += ShowCoordinates;
            cadControl1.MouseLeave += OnCadMouseLeave;
            cadControl1.MoveOrCopyShapesClick += RefreshView;
            cadControl1.UnitChange += SetUnitSilently;

            cadControl1.OpenEvent += OnOpenFile;
            cadControl1.EditShapeEvent += OnEditShape;
            cadControl1.PropertyGridControl.PropertyChanged += OnPropertyChanged;

            cadControl1.ShapeAdd += OnShapeAdd;

            cadControl2.SelectedShapesChange += RebuildShapeNames;
            cadControl2.MouseMove += ShowCursorCoordinates;
            cadControl2.UnitChange += ChangeUnitSystem;

            // cadControl2 is set up as a view with editing turned off, the grid shown, its
            // property grid hidden and the Select tool active.
            cadControl2.Enable = false;
            cadControl2.ShowGrid = true;
            cadControl2.PropertyGridControl.isShow = false;
            cadControl2.CurrentTool = CurrentTool.Select;

            // The settings dialogs are created once in the constructor and reused, so their OK
            // buttons are wired a single time here rather than each time a dialog is shown.
            gridSettingsForm.btnOK.Click += ApplyGridSettings;
            snapSettingsForm.btnOK.Click += ApplySnapSettings;

            InitializeCommandMenu();
            CreateSessionFolder();

            // Making this form the Owner keeps each dialog above the main window and lets it
            // minimise and close along with it.
            reportDialog.Owner = this;
            snapSettingsForm.Owner = this;
            resistanceFactorsForm.Owner = this;
            materialForm.Owner = this;
            projectInfoDialog.Owner = this;
            loadsForm.Owner = this;
            strandForm.Owner = this;
            slendernessForm.Owner = this;
            plotDiagramDialog.Owner = this;
            moveShapesDialog.BuddyForm = this;

            this.SetFormat(chartControl);
            LocalizationPropertyPageHelper.ChangeLanguage(this);

            helpButton.Visible = false;
            tipsButton.Visible = false;
            aboutMenu.Visible = false;
            aboutItem.Visible = false;
            layoutMenu.Visible = false;
            projectMenu.Visible = false;
        }

        /// <summary>
        /// Runs as the ZedGraph context-menu builder, so it is called each time the chart's menu is
        /// about to open; it also records the chart that raised it in plotControl.
        /// </summary>
        private void AddChartMenuItems(ZedGraph.ZedGraphControl sender, ContextMenuStrip menuStrip, Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
        {
            plotControl = sender;
            string[] ignoreItems = new string[] 
            {
                "Da&ta Information...",
                "&Set Scale To Default",
                "Set Scale To Default Redraw",
                "A&xis Scale Editor..."
            };

            int count = menuStrip.Items.Count;
            for (int i = 0; i < count; i++)
            {
                // The cast throws if an item's Tag holds something other than a string; a null Tag
                // simply matches nothing.
                string tag = (string)menuStrip.Items[i].Tag;
                bool ignore = false;
                for (int j = 0; j < ignoreItems.Length; j += 1)
                    if (tag == ignoreItems[j])
                        ignore = true;
                if (!ignore)
                    continue;

                // After a removal the next item slides into slot i, so i and count are both
                // stepped back. For example, with items [A, B, C] where only B is ignored,
                // removing B at i = 1 resets i to 0, and the loop's i++ then lands on C at index
                // 1.
                menuStrip.Items.Remove(menuStrip.Items[i]);
                i--;
                count--;
            }

            // Added after the filtering, so it always ends up as the last item in the menu.
            ToolStripMenuItem exportMenuItem = new ToolStripMenuItem();
            exportMenuItem.Name = "";
            exportMenuItem.Tag = "";
            exportMenuItem.Text = "Export Chart Data";
            exportMenuItem.Click += new System.EventHandler(ExportData);
            menuStrip.Items.Add(exportMenuItem);
        }

        /// <summary>
        /// Handle the CadControl_ShapeAdd event.
        /// </summary>
        private void OnShapeAdd()
        {
            RefreshState();
        }

        /// <summary>
        /// Exports the chart data to an Excel file.
        /// </summary>
        public void ExportChartData()
        {
            // Every exception is caught so that the wait cursor is always put back; the user is
            // shown the error.
            try
            {
                Cursor = System.Windows.Forms.Cursors.WaitCursor;

                exportDialog.Filter = "";
                if (exportDialog.ShowDialog() == DialogResult.OK)
                {
                    string fileName = exportDialog.FileName;
                    // A new ExcelOperation is built for every export from the chosen path; a
                    // cancelled dialog leaves the earlier one in place.
                    excelOperation = new ExcelOperation(fileName);
                    var datas = new List<DataTable>();
                    var keys = new List<string>();

                    // Only the D series is checked for null. The loop then indexes E, A, B and C
                    // by D's count, so all five lists must be non-null and at least as long as D,
                    // or the indexing throws and the catch below shows the error.
                    if (chartValuesD != null)
                    {
                        var training = new DataTable();
                        // The first two column headers come from the outputPath and statusMessage
                        // fields as they stand at export time.
                        training.Columns.Add(outputPath);
                        training.Columns.Add(statusMessage);
                        training.Columns.Add("x Location(m,mm,ft,inch)");
                        training.Columns.Add("Shear Key");
                        training.Columns.Add("Stage of Development");

                        for (var i = 0; i < chartValuesD.Count; i++)
                        {
                            var row = training.NewRow();
                            // The column order is D, E, A, B, C, not alphabetical: three values in
                            // chartValuesD give three rows, where row i holds D[i], E[i], A[i],
                            // B[i] and C[i].
                            row[0] = chartValuesD[i];
                            row[1] = chartValuesE[i];
                            row[2] = chartValuesA[i];
                            row[3] = chartValuesB[i];
                            row[4] = chartValuesC[i];
                            training.Rows.Add(row);
                        }

                        datas.Add(training);
                        // keys is built in step with datas, one name per table in the same order,
                        // and both go together to ExportTables.
                        keys.Add("Prestressing Training");
                    }
                    // datas is empty whenever chartValuesD is null, so then nothing is written and
                    // no message appears.
                    if (datas.Count > 0)
                    {
                        excelOperation.ExportTables(datas, keys.ToArray());
                        MessageBox.Show("The chart data successful export!", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }

                Cursor = System.Windows.Forms.Cursors.Default;
            }
            catch (Exception ex)
            {
                Cursor = System.Windows.Forms.Cursors.Default;
                MessageBox.Show(ex.Message, NameTranslator.OBInfo[1161], MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Has the standard EventHandler signature so it can be attached to the menu item's Click
        /// event.
        /// </summary>
        protected void ExportData(object sender, System.EventArgs e)
        {
            ExportChartData();
        }

        /// <summary>
        /// Handle the CadControl_PropertyChanged event.
        /// </summary>
        private void OnPropertyChanged()
        {
            // Marks the shapes or inputs as changed before refreshing, so the refresh already sees
            // the flag set.
            this.IsShapesOrInputInfoChanged = true;
            RefreshState();
        }

        private void RefreshState()
        {
        }

        /// <summary>
        /// Handle the CadControl_EditShapeEvent event.
        /// </summary>
        private void OnEditShape()
        {
            this.IsShapesOrInputInfoChanged = true;
            RefreshState();
        }

        /// <summary>
        /// After a file is opened, the inputs and loads are read back from the settings files
        /// before the view state is refreshed.
        /// </summary>
        private void OnOpenFile()
        {
            LoadInputs();
            RefreshState();
        }
    }
}
