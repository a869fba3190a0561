/*
 * Holds the state of the main window as fields: the shapes being drawn and the ones copied for
 * paste, the calculation input and the three result objects, the chart data, the child dialogs,
 * and the menus, toolbars, status labels, tabs, grids and drawing controls. Nearly all reference
 * fields start as null and all bool fields start as false. Only the material type strings,
 * copiedShapes, the three PSPMOutput fields, CurrentSection and the resource manager have
 * initializers. The Label alias makes the plain name Label mean the Windows Forms label in every
 * declaration here, whatever the other imported namespaces also define.
 */
namespace EvvaVia
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using EvvaViadll;
    using EvvaViadll.Shape;
    using EvvaViadll.UI;
    using PSPMCalc;
    using ZedGraph;
    using Label = System.Windows.Forms.Label;

    public partial class FrmMain : Form
    {
        /// <summary>
        /// The child dialog fields have no initializer, so each is null until something assigns it,
        /// and any use before that would throw a NullReferenceException.
        /// </summary>
        private FrmSlenderness slendernessForm;
        private FrmStrand strandForm;
        /// <summary>
        /// A second ZedGraph control besides chartControl. Neither one is created by an
        /// initializer, so both stay null until they are assigned.
        /// </summary>
        private ZedGraphControl plotControl;
        private EvvaViadll.ExcelOperation excelOperation;
        private FrmTips tipsDialog;
        /// <summary>
        /// Whether the slenderness is entered directly (set by BuildPspmInput); the General table
        /// then leaves out the effective length factor and unsupported length rows.
        /// </summary>
        private bool slendernessEnteredDirectly;
        /// <summary>
        /// The same UnitSystem type is the key of commandMenuMap, so the current unit system can be
        /// looked up there directly.
        /// </summary>
        private UnitSystem unitSystem;
        /// <summary>
        /// These eight public material type strings start as empty strings rather than null. Code
        /// that reads them before any material is chosen can compare or join them without a null
        /// check, unless a caller later sets one to null.
        /// </summary>
        public string MaterialsTypePS = string.Empty;
        public string MaterialsTypeUD = string.Empty;
        public string MaterialsTypeUC = string.Empty;
        public string MaterialsTypeMS = string.Empty;
        public string MaterialsTypeCCR = string.Empty;
        public string MaterialsTypeCCC = string.Empty;
        public string MaterialsTypeBS = string.Empty;
        public string MaterialsTypeAS = string.Empty;
        /// <summary>
        /// There is no initializer, so the recent file list is null rather than empty until it is
        /// assigned.
        /// </summary>
        private List<string> recentFiles;
        /// <summary>
        /// These are the live shapes. They are kept apart from copiedShapes, so editing a shape
        /// after a copy does not change what a paste adds.
        /// </summary>
        private List<CadShape> cadShapes;
        /// <summary>Clones of the shapes and strands last copied or cut; paste adds clones of them.</summary>
        private List<CadShape> copiedShapes = new List<CadShape>();
        /// <summary>
        /// Like every bool field here, this starts as false.
        /// </summary>
        private bool confirmExit;
        public string selectedFile;
        /// <summary>
        /// Starts false, so a new form reports that no calculation has run until this is set.
        /// </summary>
        private bool isCalculated;
        private string cadFolderPath;
        private string lastExportPath;
        private FrmReport reportDialog;
        private FrmProjectInfo projectInfoDialog;
        private Printer printer;
        private Bitmap snapshotImage;
        private FrmMoveShapes moveShapesDialog;
        private FrmGridSettings gridSettingsForm;
        private FrmSnapSettings snapSettingsForm;
        private bool isDrawingEnabled;
        /// <summary>
        /// The grid copy helper is null until created, so grid copy and paste need it assigned
        /// first.
        /// </summary>
        private DataGridViewCopyPaster gridCopyPaster;
        private string filePath;
        /// <summary>
        /// A dictionary holds at most one string for each unit system. Adding a second entry for
        /// the same key with Add throws an exception, while using the indexer replaces the first
        /// entry.
        /// </summary>
        private Dictionary<UnitSystem, string> commandMenuMap;
        private string defaultUnitName;
        private string reportTitle;
        /// <summary>
        /// curvePoints is a single PointPairList, and curveSeries holds several of them, so one or
        /// more curves can be built before they are handed to a ZedGraph pane.
        /// </summary>
        private PointPairList curvePoints;
        private List<PointPairList> curveSeries;
        /// <summary>
        /// Five separate lists of doubles named A to E. Each one is null until it is assigned.
        /// </summary>
        private List<double> chartValuesA;
        private List<double> chartValuesB;
        private List<double> chartValuesC;
        private List<double> chartValuesD;
        private List<double> chartValuesE;
        private bool isReportMode;
        /// <summary>
        /// A nested list: the outer list holds groups, and each group is its own list of
        /// SectionState values.
        /// </summary>
        private List<List<SectionState>> pmGroups;
        private string inputPath;
        private string outputPath;
        private string statusMessage;
        /// <summary>
        /// Output is public and is created here along with lastOutput and backupOutput. At
        /// construction they are three distinct PSPMOutput objects. After an assignment such as
        /// lastOutput = Output, the two names share one object instead of holding a copy.
        /// </summary>
        public PSPMOutput Output = new PSPMOutput();
        private PSPMOutput lastOutput = new PSPMOutput();
        private PSPMOutput backupOutput = new PSPMOutput();
        private List<int> selectedIndexes;
        private Font labelFont;
        /// <summary>
        /// pspmInput starts as null, while CurrentSection starts as a fresh PSPMInput. Reading
        /// members of CurrentSection is therefore possible from construction, but reading pspmInput
        /// is not.
        /// </summary>
        private PSPMInput pspmInput;
        private PSPMInput CurrentSection = new PSPMInput();
        /// <summary>
        /// Looks up localized text in the embedded resource set named EvvaVia.Properties.Strings in
        /// this form's assembly. GetString picks the entry that matches the current UI culture and
        /// falls back to the neutral resources when that culture has none.
        /// </summary>
        private ResourceManager rl = new ResourceManager("EvvaVia.Properties.Strings", typeof(FrmMain).Assembly);
        /// <summary>
        /// The analyzer starts as null, so it has to be assigned before any analysis call goes
        /// through this field.
        /// </summary>
        private Analyze analyzer;
        private List<string> loadNames;
        private List<string> pageNames;
        /// <summary>
        /// This flag is separate from isCalculated. One can be true while the other is false, since
        /// nothing here ties them together.
        /// </summary>
        private bool calculationEnabled;
        private FrmResistanceFactors resistanceFactorsForm;
        private FrmMaterial materialForm;
        private FrmLoads loadsForm;
        private FrmPlotDiagram plotDiagramDialog;
        /// <summary>
        /// This container can hold components, so they can be disposed together with the form.
        /// </summary>
        private IContainer components;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel mainStatusLabel;
        private ToolStripStatusLabel statusLabel;
        private SaveFileDialog exportDialog;
        private OpenFileDialog openProjectDialog;
        private MenuStrip mainMenu;
        private ToolStripMenuItem fileMenu;
        private ToolStripMenuItem newProjectItem;
        private ToolStripMenuItem openProjectItem;
        private ToolStripMenuItem saveProjectItem;
        private ToolStripMenuItem saveAsItem;
        private ToolStripMenuItem exitItem;
        private ToolStripMenuItem importMenu;
        private ToolStripMenuItem exportMenu;
        private ToolStripMenuItem printMenu;
        private ToolStripMenuItem printItem;
        private ToolStripMenuItem printPreviewItem;
        private ToolStripMenuItem viewMenu;
        private ToolStripSeparator fileSeparator1;
        private ToolStripSeparator fileSeparator2;
        private ToolStripSeparator fileSeparator3;
        private ToolStripMenuItem editMenu;
        private ToolStripMenuItem undoItem;
        private ToolStripMenuItem redoItem;
        private ToolStripMenuItem cutItem;
        private ToolStripMenuItem copyItem;
        private ToolStripSeparator editSeparator1;
        private ToolStripMenuItem pasteItem;
        private ToolStripSeparator editSeparator2;
        private ToolStripMenuItem selectAllItem;
        private ToolStripMenuItem deleteItem;
        private ToolStripSeparator editSeparator3;
        private ToolStripMenuItem toolsMenu;
        private ToolStripMenuItem optionsItem;
        private ToolStripMenuItem settingsItem;
        private ToolStripMenuItem gridSettingsItem;
        private ToolStripMenuItem snapSettingsItem;
        private ToolStripMenuItem unitsItem;
        private ToolStripMenuItem materialItem;
        private ToolStripMenuItem loadsItem;
        private ToolStripMenuItem resistanceItem;
        private ToolStripMenuItem analysisMenu;
        private ToolStripMenuItem runAnalysisItem;
        private ToolStripMenuItem viewResultsItem;
        private ToolStripMenuItem reportItem;
        private ToolStripMenuItem helpMenu;
        private ToolStripMenuItem helpItem;
        private ToolStripSeparator helpSeparator1;
        private ToolStripSeparator helpSeparator2;
        private ToolStripSeparator helpSeparator3;
        private ToolStripStatusLabel statusTextLabel;
        private ToolStripStatusLabel statusInfoLabel;
        private ToolStripDropDownButton toolDropDownButton;
        private ToolStripMenuItem selectToolItem;
        private ToolStripMenuItem moveToolItem;
        private ToolStripMenuItem lineToolItem;
        private ToolStripMenuItem arcToolItem;
        private ToolStripMenuItem polylineToolItem;
        private ToolStripMenuItem rectangleToolItem;
        private ToolStripMenuItem textToolItem;
        private ToolStripMenuItem dimensionToolItem;
        private ToolStripMenuItem showGridItem;
        private ToolStripMenuItem snapToGridItem;
        private ToolStripMenuItem windowMenu;
        private ToolStripMenuItem cascadeItem;
        private ToolStripMenuItem tileItem;
        private ToolStripMenuItem arrangeIconsItem;
        private ToolStripMenuItem closeAllItem;
        private ToolStripMenuItem layoutMenu;
        private ToolStripMenuItem layoutTabItem;
        private ToolStripMenuItem layoutSplitItem;
        private ToolStripMenuItem layoutOverviewItem;
        private ToolStripMenuItem layoutReportItem;
        private ToolStripSeparator viewSeparator1;
        private ToolStripSeparator viewSeparator2;
        private ToolStripSeparator viewSeparator3;
        private ToolStripSeparator viewSeparator4;
        private ToolStripSeparator toolbarSeparator1;
        private ToolStripSeparator toolbarSeparator2;
        private ToolStripSeparator toolbarSeparator3;
        private ToolStripSeparator toolbarSeparator4;
        private ToolStripSeparator toolbarSeparator5;
        private ToolStripSeparator toolbarSeparator6;
        private ToolStrip mainToolStrip;
        private ToolStripButton newButton;
        private ToolStripButton openButton;
        private ToolStripButton saveButton;
        private ToolStripButton printButton;
        private ToolStripButton undoButton;
        private ToolStripButton redoButton;
        private ToolStripButton cutButton;
        private ToolStripButton copyButton;
        private ToolStripButton pasteButton;
        private ToolStripButton zoomInButton;
        private ToolStripButton zoomOutButton;
        private ToolStripButton zoomFitButton;
        private ToolStrip drawToolStrip;
        private ToolStripButton drawLineButton;
        private ToolStripButton drawRectButton;
        private ToolStripButton drawCircleButton;
        private ToolStripButton selectButton;
        private ToolStripButton moveButton;
        private ToolStripButton rotateButton;
        private ToolStripButton mirrorButton;
        private ToolStripButton trimButton;
        private ToolStripButton extendButton;
        private ToolStripButton offsetButton;
        private ToolStripButton scaleButton;
        private ToolStripButton dimensionButton;
        private ToolStripButton textButton;
        /// <summary>
        /// A panel that is distinct from the two CadControl fields below. The fields alone do not
        /// show which control contains which.
        /// </summary>
        private Panel drawingPanel;
        private TabControl mainTabs;
        private TabPage designTabPage;
        private TabPage resultTabPage;
        private SplitContainer mainSplitContainer;
        private SplitContainer outputSplitContainer;
        private Label titleLabel;
        /// <summary>
        /// cadControl2 is public, like cadControl1, tabOutputData and dgvGenaral, so code outside
        /// the form can reach these controls directly once they exist.
        /// </summary>
        public CadControl cadControl2;
        public TabControl tabOutputData;
        private TabPage generalTabPage;
        /// <summary>
        /// The grid for the General results tab. The slenderness flag above decides which rows this
        /// table leaves out.
        /// </summary>
        public DataGridView dgvGenaral;
        private TabPage dataTabPage;
        private ToolStripSeparator outputSeparator1;
        private ToolStripSeparator outputSeparator2;
        private ToolStripSeparator outputSeparator3;
        private ToolStripSeparator outputSeparator4;
        private ToolStripSeparator outputSeparator5;
        private ToolStripSeparator outputSeparator6;
        private ToolStripSeparator outputSeparator7;
        private ToolStripMenuItem exportCsvItem;
        private ToolStripMenuItem exportPdfItem;
        private ToolStripSeparator exportSeparator;
        public CadControl cadControl1;
        private ToolStripMenuItem dataMenu;
        private ToolStripMenuItem dataImportItem;
        private ToolStripMenuItem dataExportItem;
        private ToolStripMenuItem dataClearItem;
        private ToolStripSeparator dataSeparator;
        /// <summary>
        /// A second DataGridView, separate from dgvGenaral. Both are null until they are created.
        /// </summary>
        private DataGridView cellGrid;
        private Label resultsLabel;
        private Label plotLabel;
        /// <summary>
        /// The chart control for the plot. Its curves come from curvePoints and curveSeries once
        /// those are filled.
        /// </summary>
        private ZedGraphControl chartControl;
        private ToolStripMenuItem projectMenu;
        private ToolStripSeparator projectSeparator;
        private ToolStripButton saveProjectButton;
        private ToolStripButton exportButton;
        private ToolStripButton importButton;
        private ToolStripSeparator projectToolSeparator1;
        private ToolStripSeparator projectToolSeparator2;
        private ToolStripStatusLabel zoomStatusLabel;
        private ToolStripStatusLabel unitsStatusLabel;
        private ToolStripStatusLabel coordinatesStatusLabel;
        private ToolStripMenuItem aboutMenu;
        private ToolStripMenuItem aboutItem;
        private ToolStripSeparator aboutSeparator;
        private ToolStripMenuItem checkUpdateItem;
        private ToolStripMenuItem licenseItem;
        private ToolStripSeparator licenseSeparator;
        private ToolStripButton helpButton;
        private ToolStripButton tipsButton;
        private ToolStripButton aboutButton;
        /// <summary>
        /// This is the last control field. Like the toolbar buttons before it, it stays null until
        /// it is created.
        /// </summary>
        private ToolStripButton supportButton;
    }
}
