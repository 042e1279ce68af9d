/*
 * Runs a step-by-step Windows Forms wizard that packs chosen routes, scenarios and asset folders
 * from an install folder into a zip file with the .rpk extension. Each step is a panel, and all
 * panels are stacked at one spot. Each Next or Previous handler disables and hides its own panel
 * and shows the neighbouring one, so only one step is live at a time. The install folder lives in
 * directorySearchBox.Text and can be typed, browsed, read from the registry or found by searching
 * C:\. The contents trees, drag and drop, and package creation all read that folder. createClick
 * turns the package trees into paths, writes every file into the zip relative to that folder, then
 * appends route and scenario XML entries cut from the install's own XML files.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Zip;

namespace Packager
{
    /// <summary>
    /// The single form holds all seven wizard panels, the shared navigation flags and every helper
    /// for searching, tree editing and zip writing. Nothing runs on a worker thread. Long loops
    /// call Application.DoEvents so the window keeps painting and Cancel can still be clicked while
    /// a search or a package write is running.
    /// </summary>
    public class Form1 : System.Windows.Forms.Form
    {
        //----------------------------------------------------------------------------------------------------------------------------------------
        #region Variable declarations
        //----------------------------------------------------------------------------------------------------------------------------------------

        //---------------- Panels -------------------

        // Panels - panels is used to navigate between the RailSim package creation window stens
        // PackagerIntroPanel - This is the starting point for RailSim packager. This should give an explanation to the user of what to expect and how to work in the
        // RailSim Packager
        private System.Windows.Forms.Panel packagerIntroPanel;
        // namePackagePanel - 
        private System.Windows.Forms.Panel namePackagePanel;
        // packageUpPackagePanel
        private System.Windows.Forms.Panel createPackagePanel;

        // packagerFinishedPanel
        private System.Windows.Forms.Panel packagerFinishedPanel;

        // selectInstallDirectoryPanel
        private System.Windows.Forms.Panel selectInstallDirectoryPanel;
        // selectPackageLocationPanel
        private System.Windows.Forms.Panel selectPackageLocationPanel;
        // choosePackageContents
        private System.Windows.Forms.Panel choosePackageContents;



        //---------------- Buttons ----------------

        // NextPackagerIntro - 
        private System.Windows.Forms.Button NextPackagerIntro;
        // nextNamePackage - 
        private System.Windows.Forms.Button nextNamePackage;
        // nextFindDirectory
        private System.Windows.Forms.Button nextFindDirectory;
        // nextCreatePackagePanel
        private System.Windows.Forms.Button nextCreatePackagePanel;
        // nextSelectPackageLocationPanel
        private System.Windows.Forms.Button nextSelectPackageLocationPanel;
        // nextChoosePackageContents
        private System.Windows.Forms.Button nextChoosePackageContents;

        // CancelPackagerIntro
        private System.Windows.Forms.Button CancelPackagerIntro;
        // cancelNamePackage
        private System.Windows.Forms.Button cancelNamePackage;
        // cancelCreatePackagePanel
        private System.Windows.Forms.Button cancelCreatePackagePanel;
        // cancelPakagerFinished
        private System.Windows.Forms.Button cancelPakagerFinished;
        // cancelFindDirectory
        private System.Windows.Forms.Button cancelFindDirectory;
        // cancelChoosePackageContents
        private System.Windows.Forms.Button cancelChoosePackageContents;

        // previousFindDirectory
        private System.Windows.Forms.Button previousFindDirectory;
        // previousNamePackage
        private System.Windows.Forms.Button previousNamePackage;
        // previousCreatePackagePanel
        private System.Windows.Forms.Button previousCreatePackagePanel;
        // previousSelectPackageLocationPanel
        private System.Windows.Forms.Button previousSelectPackageLocationPanel;
        // previousChoosePackageContents
        private System.Windows.Forms.Button previousChoosePackageContents;


        // cancelSelectPackageLocationPanel - 
        private System.Windows.Forms.Button cancelSelectPackageLocationPanel;
        // automaticSearch
        private System.Windows.Forms.Button automaticSearch;
        // returnToStart
        private System.Windows.Forms.Button returnToStart;
        // railSimDirectorySelect
        private System.Windows.Forms.Button railSimDirectorySelect;

        // create
        private System.Windows.Forms.Button create;

        //choosePackageLocationButton
        private System.Windows.Forms.Button choosePackageLocationButton;

        // packageContentsAdd
        private System.Windows.Forms.Button packageContentsAdd;
        // packageContentsRemove
        private System.Windows.Forms.Button packageContentsRemove;

        //----------- Picture Boxes ---------------

        // RailSimPictureBox - Holds the RailSim Logo picture. RailSimPictureBox is parented by the RailSimPackager Form
        private System.Windows.Forms.PictureBox railSimPictureBox;

        //----------- Labels ----------------------

        // PackagerIntroLabel - This label has it's index in the set of labels that the RailSim package creator Form handles
        private System.Windows.Forms.Label PackagerIntroLabel;

        // label3 - This label has it's index in the set of labels that the RailSim package creator Form handles
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// label4 on the create panel, packagerFinished on the finished panel and label16 on the
        /// directory panel are hidden labels whose text names their panel. label5 is the visible
        /// intro text loaded from the form's resources.
        /// </summary>
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label packagerFinished;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label16;

        // directorySearchBar
        private System.Windows.Forms.ProgressBar directorySearchBar;
        // automaticSearchInfo
        private System.Windows.Forms.Label automaticSearchInfo;
        // informationLabelChooseDirectory2
        private System.Windows.Forms.Label informationLabelChooseDirectory2;
        // informationLabelChooseDirectory
        private System.Windows.Forms.Label informationLabelChooseDirectory;

        // FolderBrowserDialog
        private System.Windows.Forms.FolderBrowserDialog railSimDirectoryBrowser;

        // directorySearchBox
        private System.Windows.Forms.TextBox directorySearchBox;
        // searchingLabelChooseDirectory
        private System.Windows.Forms.Label searchingLabelChooseDirectory;

        // packageNameBox
        private System.Windows.Forms.TextBox packageNameBox;
        // invalidNameError
        private System.Windows.Forms.Label invalidNameError;

        // label6
        private System.Windows.Forms.Label label6;

        // label9
        private System.Windows.Forms.Label label9;

        // confirmFilelist
        private System.Windows.Forms.Label confirmFilelist;
        // confirmPackageName
        private System.Windows.Forms.Label confirmPackageName;
        // creationProgressBar 
        private System.Windows.Forms.ProgressBar creationProgressBar;

        // label8
        private System.Windows.Forms.Label label8;

        // packageLocationBox
        private System.Windows.Forms.TextBox packageLocationBox;
        // label10
        private System.Windows.Forms.Label label10;
        /// <summary>
        /// Opened by choosePackageLocationButtonClick. Its SelectedPath is copied into
        /// packageLocationBox, and that change runs the folder-exists check in
        /// packageLocationBoxTextChanged.
        /// </summary>
        private System.Windows.Forms.FolderBrowserDialog choosePackageLocationBrowser;

        // NoSuchFileError
        private System.Windows.Forms.Label NoSuchFileError;

        // creationInfoText
        private System.Windows.Forms.Label creationInfoText;

        // packagerFinishedResult
        private System.Windows.Forms.Label packagerFinishedResult;
        // packagerFinishedInfo
        private System.Windows.Forms.Label packagerFinishedInfo;
        // label11

        private System.Windows.Forms.Label label11;


        /// <summary>
        /// Hidden label on the choosePackageContents panel whose text is "Test"; nothing in the
        /// code reads it.
        /// </summary>
        private System.Windows.Forms.Label label14;

        // label12
        private System.Windows.Forms.Label label12;
        // label13
        private System.Windows.Forms.Label label13;

        /// <summary>
        /// Tab index 0 of both tab controls is "Routes and Scenarios" and index 1 is "Assets".
        /// packageContentsAddClick and treeDragDrop copy directoryContents.SelectedIndex onto
        /// packageContents, so the two controls must keep their tabs in the same order.
        /// </summary>
        private System.Windows.Forms.TabControl directoryContents;
        private System.Windows.Forms.TabControl packageContents;
        private System.Windows.Forms.TabPage packageContentsRaS;
        /// <summary>
        /// Package side for routes. Its nodes follow the shape Routes\&lt;route&gt;\Content and
        /// Routes\&lt;route&gt;\Scenarios\&lt;scenario&gt;, which getPackageContents turns into
        /// file system paths.
        /// </summary>
        private System.Windows.Forms.TreeView packageContentsRaSDisplay;
        private System.Windows.Forms.TabPage packageContentsAssets;
        /// <summary>
        /// Package side for assets. Folder nodes may hold a single "TEMP" child until expanded, and
        /// getPackageContents reads such a node as the whole folder.
        /// </summary>
        private System.Windows.Forms.TreeView packageContentsAssetsDisplay;
        private System.Windows.Forms.TabPage directoryContentsRaS;
        private System.Windows.Forms.TreeView directoryContentsRaSDisplay;
        private System.Windows.Forms.TabPage directoryContentsAssets;
        private System.Windows.Forms.TreeView directoryContentsAssetsDisplay;

        /// <summary>
        /// Status line under the creation progress bar. writeFile shows the file being packed here,
        /// and createClick writes "Processing Routes and Scenarios" and then "Packaging Complete".
        /// </summary>
        private Label currentPackingFile;

        /* Required designer variable.*/
        private System.ComponentModel.Container components = null;

        // illegalCharacters are the set of characters that cannot be contained within the name of newRailSimPackage
        private char[] illegalCharacters = {'.', ':', '/', '\\', '*', '?', '"', '>', '<', '|'};

        /// <summary>
        /// Set by the -Developer argument. It lets Assets\Brimedor be listed and dropped.
        /// </summary>
        private bool developer;

        //Used in the window resizing to establish the starting size of the window and advance from there as needed
        private int currentSize;

        // Bool to decide whether an automatic search for the RailSim Window is needed
        private bool allowAutoSearch = true;

        // Used to allow the info of the directory to update only when screen is opened again.
        private bool updateContents = true;

        //Used to decide what to write to file
        private String currentDirectory = "";

        /// <summary>
        /// Marks one properties block in the lines of an XML file read by findXML. start and end
        /// are indexes into that line array, and id is the value getID reads from the block.
        /// </summary>
        struct idLocation
        {
            public String id;
            /// <summary>
            /// Index of the line that begins with the block's start tag.
            /// </summary>
            public int start;
            /// <summary>
            /// Index of the block's last line. The idLocation overload of addID sets it to one less
            /// than the next block's start, and findXML sets it for the final block.
            /// </summary>
            public int end;
        }

        
        #endregion

        //----------------------------------------------------------------------------------------------------------------------------------------

        #region Constructors and routines for initialisation of RailSim Packager
        //----------------------------------------------------------------------------------------------------------------------------------------
        public Form1(String[] args)
        {
            //Starter for the RailSim Packager

            currentDirectory = removeEXE(Application.ExecutablePath);
            // Only the first argument is checked, and the comparison is exact and case-sensitive,
            // so "-developer" or a flag in second place leaves developer false.
            if (args.Length > 0 && args[0] == "-Developer")
            {
                developer = true;
            }
            
			InitializeComponent();
			// The form scales itself while loading, which raises Resize before Form1_Load runs.
			currentSize = this.Size.Height;
		}

        /// <summary>
        /// Returns the folder part of a backslash path by splitting it and joining every segment
        /// but the last. For "C:\Tools\Packager.exe" the segments are C:, Tools and Packager.exe,
        /// and the result is "C:\Tools". A path with no backslash, or an empty path, gives "". The
        /// result is stored in currentDirectory, where findXML looks for serz.exe.
        /// </summary>
        private String removeEXE(String path)
        {
            String[] temp = breakDownPath(path);
            String output = "";
            if (path.Length > 0)
            {
                for (int i = 0; i < temp.Length - 1; i++)
                {
                    output += temp[i];
                    // The separator goes only between kept segments, so the result never ends with
                    // a backslash and callers can append "\\serz.exe".
                    if (i < temp.Length - 2)
                    {
                        output += "\\";
                    }
                }
            }
            return output;
        }
        /* Clean up any resources being used.
		 * 
		 * @parameter disposing - true if managed and unmanaged resource must be disposed.
		 *						 false if only unmanaged must be disposed.
		 */
        /// Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            // Child components are disposed only on an explicit Dispose. When the finalizer runs,
            // disposing is false and only the base class cleans up.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
		
        #region Windows Form Designer generated code
        /// <summary>
        /// 
        /// Component Initialisation 
        /// 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.packagerIntroPanel = new System.Windows.Forms.Panel();
			this.label5 = new System.Windows.Forms.Label();
			this.NextPackagerIntro = new System.Windows.Forms.Button();
			this.CancelPackagerIntro = new System.Windows.Forms.Button();
			this.PackagerIntroLabel = new System.Windows.Forms.Label();
			this.namePackagePanel = new System.Windows.Forms.Panel();
			this.label6 = new System.Windows.Forms.Label();
			this.invalidNameError = new System.Windows.Forms.Label();
			this.packageNameBox = new System.Windows.Forms.TextBox();
			this.previousNamePackage = new System.Windows.Forms.Button();
			this.nextNamePackage = new System.Windows.Forms.Button();
			this.cancelNamePackage = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.createPackagePanel = new System.Windows.Forms.Panel();
			this.currentPackingFile = new System.Windows.Forms.Label();
			this.create = new System.Windows.Forms.Button();
			this.confirmFilelist = new System.Windows.Forms.Label();
			this.confirmPackageName = new System.Windows.Forms.Label();
			this.creationProgressBar = new System.Windows.Forms.ProgressBar();
			this.label9 = new System.Windows.Forms.Label();
			this.creationInfoText = new System.Windows.Forms.Label();
			this.previousCreatePackagePanel = new System.Windows.Forms.Button();
			this.nextCreatePackagePanel = new System.Windows.Forms.Button();
			this.cancelCreatePackagePanel = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.packagerFinishedPanel = new System.Windows.Forms.Panel();
			this.label11 = new System.Windows.Forms.Label();
			this.packagerFinishedInfo = new System.Windows.Forms.Label();
			this.packagerFinishedResult = new System.Windows.Forms.Label();
			this.returnToStart = new System.Windows.Forms.Button();
			this.cancelPakagerFinished = new System.Windows.Forms.Button();
			this.packagerFinished = new System.Windows.Forms.Label();
			this.selectInstallDirectoryPanel = new System.Windows.Forms.Panel();
			this.directorySearchBar = new System.Windows.Forms.ProgressBar();
			this.nextFindDirectory = new System.Windows.Forms.Button();
			this.cancelFindDirectory = new System.Windows.Forms.Button();
			this.searchingLabelChooseDirectory = new System.Windows.Forms.Label();
			this.automaticSearchInfo = new System.Windows.Forms.Label();
			this.automaticSearch = new System.Windows.Forms.Button();
			this.informationLabelChooseDirectory2 = new System.Windows.Forms.Label();
			this.informationLabelChooseDirectory = new System.Windows.Forms.Label();
			this.directorySearchBox = new System.Windows.Forms.TextBox();
			this.railSimDirectorySelect = new System.Windows.Forms.Button();
			this.previousFindDirectory = new System.Windows.Forms.Button();
			this.label16 = new System.Windows.Forms.Label();
			this.railSimDirectoryBrowser = new System.Windows.Forms.FolderBrowserDialog();
			this.selectPackageLocationPanel = new System.Windows.Forms.Panel();
			this.NoSuchFileError = new System.Windows.Forms.Label();
			this.packageLocationBox = new System.Windows.Forms.TextBox();
			this.choosePackageLocationButton = new System.Windows.Forms.Button();
			this.label10 = new System.Windows.Forms.Label();
			this.previousSelectPackageLocationPanel = new System.Windows.Forms.Button();
			this.nextSelectPackageLocationPanel = new System.Windows.Forms.Button();
			this.cancelSelectPackageLocationPanel = new System.Windows.Forms.Button();
			this.label8 = new System.Windows.Forms.Label();
			this.choosePackageLocationBrowser = new System.Windows.Forms.FolderBrowserDialog();
			this.choosePackageContents = new System.Windows.Forms.Panel();
			this.label13 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.packageContentsRemove = new System.Windows.Forms.Button();
			this.packageContentsAdd = new System.Windows.Forms.Button();
			this.packageContents = new System.Windows.Forms.TabControl();
			this.packageContentsRaS = new System.Windows.Forms.TabPage();
			this.packageContentsRaSDisplay = new System.Windows.Forms.TreeView();
			this.packageContentsAssets = new System.Windows.Forms.TabPage();
			this.packageContentsAssetsDisplay = new System.Windows.Forms.TreeView();
			this.previousChoosePackageContents = new System.Windows.Forms.Button();
			this.nextChoosePackageContents = new System.Windows.Forms.Button();
			this.cancelChoosePackageContents = new System.Windows.Forms.Button();
			this.directoryContents = new System.Windows.Forms.TabControl();
			this.directoryContentsRaS = new System.Windows.Forms.TabPage();
			this.directoryContentsRaSDisplay = new System.Windows.Forms.TreeView();
			this.directoryContentsAssets = new System.Windows.Forms.TabPage();
			this.directoryContentsAssetsDisplay = new System.Windows.Forms.TreeView();
			this.label14 = new System.Windows.Forms.Label();
			this.railSimPictureBox = new System.Windows.Forms.PictureBox();
			this.packagerIntroPanel.SuspendLayout();
			this.namePackagePanel.SuspendLayout();
			this.createPackagePanel.SuspendLayout();
			this.packagerFinishedPanel.SuspendLayout();
			this.selectInstallDirectoryPanel.SuspendLayout();
			this.selectPackageLocationPanel.SuspendLayout();
			this.choosePackageContents.SuspendLayout();
			this.packageContents.SuspendLayout();
			this.packageContentsRaS.SuspendLayout();
			this.packageContentsAssets.SuspendLayout();
			this.directoryContents.SuspendLayout();
			this.directoryContentsRaS.SuspendLayout();
			this.directoryContentsAssets.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.railSimPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// packagerIntroPanel
			// 
			this.packagerIntroPanel.Controls.Add(this.label5);
			this.packagerIntroPanel.Controls.Add(this.NextPackagerIntro);
			this.packagerIntroPanel.Controls.Add(this.CancelPackagerIntro);
			this.packagerIntroPanel.Controls.Add(this.PackagerIntroLabel);
			this.packagerIntroPanel.Location = new System.Drawing.Point(0, 120);
			this.packagerIntroPanel.Name = "packagerIntroPanel";
			this.packagerIntroPanel.Size = new System.Drawing.Size(504, 240);
			this.packagerIntroPanel.TabIndex = 16;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(32, 56);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(424, 96);
			this.label5.TabIndex = 18;
			this.label5.Text = resources.GetString("label5.Text");
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// NextPackagerIntro
			// 
			this.NextPackagerIntro.Location = new System.Drawing.Point(344, 208);
			this.NextPackagerIntro.Name = "NextPackagerIntro";
			this.NextPackagerIntro.Size = new System.Drawing.Size(75, 23);
			this.NextPackagerIntro.TabIndex = 17;
			this.NextPackagerIntro.Text = "Next >";
			this.NextPackagerIntro.Click += new System.EventHandler(this.nextPackagerIntroClick);
			// 
			// CancelPackagerIntro
			// 
			this.CancelPackagerIntro.Location = new System.Drawing.Point(424, 208);
			this.CancelPackagerIntro.Name = "CancelPackagerIntro";
			this.CancelPackagerIntro.Size = new System.Drawing.Size(75, 23);
			this.CancelPackagerIntro.TabIndex = 16;
			this.CancelPackagerIntro.Text = "Cancel";
			this.CancelPackagerIntro.Click += new System.EventHandler(this.CancelClick);
			// 
			// PackagerIntroLabel
			// 
			this.PackagerIntroLabel.Location = new System.Drawing.Point(400, 16);
			this.PackagerIntroLabel.Name = "PackagerIntroLabel";
			this.PackagerIntroLabel.Size = new System.Drawing.Size(100, 23);
			this.PackagerIntroLabel.TabIndex = 0;
			this.PackagerIntroLabel.Text = "PackagerIntro";
			this.PackagerIntroLabel.Visible = false;
			// 
			// namePackagePanel
			// 
			this.namePackagePanel.Controls.Add(this.label6);
			this.namePackagePanel.Controls.Add(this.invalidNameError);
			this.namePackagePanel.Controls.Add(this.packageNameBox);
			this.namePackagePanel.Controls.Add(this.previousNamePackage);
			this.namePackagePanel.Controls.Add(this.nextNamePackage);
			this.namePackagePanel.Controls.Add(this.cancelNamePackage);
			this.namePackagePanel.Controls.Add(this.label3);
			this.namePackagePanel.Enabled = false;
			this.namePackagePanel.Location = new System.Drawing.Point(1586, 12);
			this.namePackagePanel.Name = "namePackagePanel";
			this.namePackagePanel.Size = new System.Drawing.Size(504, 240);
			this.namePackagePanel.TabIndex = 19;
			this.namePackagePanel.Visible = false;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 56);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(488, 24);
			this.label6.TabIndex = 22;
			this.label6.Text = "Please enter a name for your package";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// invalidNameError
			// 
			this.invalidNameError.Location = new System.Drawing.Point(8, 152);
			this.invalidNameError.Name = "invalidNameError";
			this.invalidNameError.Size = new System.Drawing.Size(488, 24);
			this.invalidNameError.TabIndex = 21;
			this.invalidNameError.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// packageNameBox
			// 
			this.packageNameBox.Location = new System.Drawing.Point(40, 104);
			this.packageNameBox.Name = "packageNameBox";
			this.packageNameBox.Size = new System.Drawing.Size(416, 20);
			this.packageNameBox.TabIndex = 20;
			this.packageNameBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.createNameEnter);
			this.packageNameBox.TextChanged += new System.EventHandler(this.packageNameBoxText);
			// 
			// previousNamePackage
			// 
			this.previousNamePackage.Location = new System.Drawing.Point(264, 208);
			this.previousNamePackage.Name = "previousNamePackage";
			this.previousNamePackage.Size = new System.Drawing.Size(75, 23);
			this.previousNamePackage.TabIndex = 19;
			this.previousNamePackage.Text = "< Previous";
			this.previousNamePackage.Click += new System.EventHandler(this.previousNamePackageClick);
			// 
			// nextNamePackage
			// 
			this.nextNamePackage.Enabled = false;
			this.nextNamePackage.Location = new System.Drawing.Point(344, 208);
			this.nextNamePackage.Name = "nextNamePackage";
			this.nextNamePackage.Size = new System.Drawing.Size(75, 23);
			this.nextNamePackage.TabIndex = 17;
			this.nextNamePackage.Text = "Next >";
			this.nextNamePackage.Click += new System.EventHandler(this.nextNamePackageClick);
			// 
			// cancelNamePackage
			// 
			this.cancelNamePackage.Location = new System.Drawing.Point(424, 208);
			this.cancelNamePackage.Name = "cancelNamePackage";
			this.cancelNamePackage.Size = new System.Drawing.Size(75, 23);
			this.cancelNamePackage.TabIndex = 16;
			this.cancelNamePackage.Text = "Cancel";
			this.cancelNamePackage.Click += new System.EventHandler(this.CancelClick);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(400, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 23);
			this.label3.TabIndex = 0;
			this.label3.Text = "namePackage";
			this.label3.Visible = false;
			// 
			// createPackagePanel
			// 
			this.createPackagePanel.Controls.Add(this.currentPackingFile);
			this.createPackagePanel.Controls.Add(this.create);
			this.createPackagePanel.Controls.Add(this.confirmFilelist);
			this.createPackagePanel.Controls.Add(this.confirmPackageName);
			this.createPackagePanel.Controls.Add(this.creationProgressBar);
			this.createPackagePanel.Controls.Add(this.label9);
			this.createPackagePanel.Controls.Add(this.creationInfoText);
			this.createPackagePanel.Controls.Add(this.previousCreatePackagePanel);
			this.createPackagePanel.Controls.Add(this.nextCreatePackagePanel);
			this.createPackagePanel.Controls.Add(this.cancelCreatePackagePanel);
			this.createPackagePanel.Controls.Add(this.label4);
			this.createPackagePanel.Enabled = false;
			this.createPackagePanel.Location = new System.Drawing.Point(524, 274);
			this.createPackagePanel.Name = "createPackagePanel";
			this.createPackagePanel.Size = new System.Drawing.Size(504, 240);
			this.createPackagePanel.TabIndex = 20;
			this.createPackagePanel.Visible = false;
			// 
			// currentPackingFile
			// 
			this.currentPackingFile.Location = new System.Drawing.Point(8, 176);
			this.currentPackingFile.Name = "currentPackingFile";
			this.currentPackingFile.Size = new System.Drawing.Size(488, 16);
			this.currentPackingFile.TabIndex = 38;
			this.currentPackingFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// create
			// 
			this.create.Location = new System.Drawing.Point(264, 208);
			this.create.Name = "create";
			this.create.Size = new System.Drawing.Size(75, 23);
			this.create.TabIndex = 37;
			this.create.Text = "Create";
			this.create.Click += new System.EventHandler(this.createClick);
			// 
			// confirmFilelist
			// 
			this.confirmFilelist.Location = new System.Drawing.Point(8, 112);
			this.confirmFilelist.Name = "confirmFilelist";
			this.confirmFilelist.Size = new System.Drawing.Size(488, 16);
			this.confirmFilelist.TabIndex = 36;
			this.confirmFilelist.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// confirmPackageName
			// 
			this.confirmPackageName.Location = new System.Drawing.Point(8, 56);
			this.confirmPackageName.Name = "confirmPackageName";
			this.confirmPackageName.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.confirmPackageName.Size = new System.Drawing.Size(488, 16);
			this.confirmPackageName.TabIndex = 35;
			this.confirmPackageName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// creationProgressBar
			// 
			this.creationProgressBar.Location = new System.Drawing.Point(8, 144);
			this.creationProgressBar.Name = "creationProgressBar";
			this.creationProgressBar.Size = new System.Drawing.Size(488, 24);
			this.creationProgressBar.TabIndex = 33;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 80);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(488, 23);
			this.label9.TabIndex = 32;
			this.label9.Text = "in the location specified below";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// creationInfoText
			// 
			this.creationInfoText.Location = new System.Drawing.Point(8, 24);
			this.creationInfoText.Name = "creationInfoText";
			this.creationInfoText.Size = new System.Drawing.Size(488, 23);
			this.creationInfoText.TabIndex = 31;
			this.creationInfoText.Text = "Press Create to create your new package called";
			this.creationInfoText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// previousCreatePackagePanel
			// 
			this.previousCreatePackagePanel.Location = new System.Drawing.Point(184, 208);
			this.previousCreatePackagePanel.Name = "previousCreatePackagePanel";
			this.previousCreatePackagePanel.Size = new System.Drawing.Size(75, 23);
			this.previousCreatePackagePanel.TabIndex = 19;
			this.previousCreatePackagePanel.Text = "< Previous";
			this.previousCreatePackagePanel.Click += new System.EventHandler(this.previousCreatePackagePanelClick);
			// 
			// nextCreatePackagePanel
			// 
			this.nextCreatePackagePanel.Enabled = false;
			this.nextCreatePackagePanel.Location = new System.Drawing.Point(344, 208);
			this.nextCreatePackagePanel.Name = "nextCreatePackagePanel";
			this.nextCreatePackagePanel.Size = new System.Drawing.Size(75, 23);
			this.nextCreatePackagePanel.TabIndex = 17;
			this.nextCreatePackagePanel.Text = "Next >";
			this.nextCreatePackagePanel.Click += new System.EventHandler(this.nextCreatePackagePanelClick);
			// 
			// cancelCreatePackagePanel
			// 
			this.cancelCreatePackagePanel.Location = new System.Drawing.Point(424, 208);
			this.cancelCreatePackagePanel.Name = "cancelCreatePackagePanel";
			this.cancelCreatePackagePanel.Size = new System.Drawing.Size(75, 23);
			this.cancelCreatePackagePanel.TabIndex = 16;
			this.cancelCreatePackagePanel.Text = "Cancel";
			this.cancelCreatePackagePanel.Click += new System.EventHandler(this.CancelClick);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(400, 16);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 23);
			this.label4.TabIndex = 0;
			this.label4.Text = "packageUpPackage";
			this.label4.Visible = false;
			// 
			// packagerFinishedPanel
			// 
			this.packagerFinishedPanel.Controls.Add(this.label11);
			this.packagerFinishedPanel.Controls.Add(this.packagerFinishedInfo);
			this.packagerFinishedPanel.Controls.Add(this.packagerFinishedResult);
			this.packagerFinishedPanel.Controls.Add(this.returnToStart);
			this.packagerFinishedPanel.Controls.Add(this.cancelPakagerFinished);
			this.packagerFinishedPanel.Controls.Add(this.packagerFinished);
			this.packagerFinishedPanel.Enabled = false;
			this.packagerFinishedPanel.Location = new System.Drawing.Point(1054, 264);
			this.packagerFinishedPanel.Name = "packagerFinishedPanel";
			this.packagerFinishedPanel.Size = new System.Drawing.Size(504, 240);
			this.packagerFinishedPanel.TabIndex = 21;
			this.packagerFinishedPanel.Visible = false;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(8, 144);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(488, 23);
			this.label11.TabIndex = 35;
			this.label11.Text = "What would you like to do?";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// packagerFinishedInfo
			// 
			this.packagerFinishedInfo.Location = new System.Drawing.Point(8, 56);
			this.packagerFinishedInfo.Name = "packagerFinishedInfo";
			this.packagerFinishedInfo.Size = new System.Drawing.Size(488, 23);
			this.packagerFinishedInfo.TabIndex = 34;
			this.packagerFinishedInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// packagerFinishedResult
			// 
			this.packagerFinishedResult.Location = new System.Drawing.Point(8, 88);
			this.packagerFinishedResult.Name = "packagerFinishedResult";
			this.packagerFinishedResult.Size = new System.Drawing.Size(488, 23);
			this.packagerFinishedResult.TabIndex = 33;
			this.packagerFinishedResult.Text = "Was Succesfully Created";
			this.packagerFinishedResult.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// returnToStart
			// 
			this.returnToStart.Location = new System.Drawing.Point(8, 208);
			this.returnToStart.Name = "returnToStart";
			this.returnToStart.Size = new System.Drawing.Size(88, 23);
			this.returnToStart.TabIndex = 19;
			this.returnToStart.Text = "Return to Start";
			this.returnToStart.Click += new System.EventHandler(this.returnToStartClick);
			// 
			// cancelPakagerFinished
			// 
			this.cancelPakagerFinished.Location = new System.Drawing.Point(424, 208);
			this.cancelPakagerFinished.Name = "cancelPakagerFinished";
			this.cancelPakagerFinished.Size = new System.Drawing.Size(75, 23);
			this.cancelPakagerFinished.TabIndex = 16;
			this.cancelPakagerFinished.Text = "Finish";
			this.cancelPakagerFinished.Click += new System.EventHandler(this.CancelClick);
			// 
			// packagerFinished
			// 
			this.packagerFinished.Location = new System.Drawing.Point(400, 16);
			this.packagerFinished.Name = "packagerFinished";
			this.packagerFinished.Size = new System.Drawing.Size(100, 23);
			this.packagerFinished.TabIndex = 0;
			this.packagerFinished.Text = "packageUpPackage";
			this.packagerFinished.Visible = false;
			// 
			// selectInstallDirectoryPanel
			// 
			this.selectInstallDirectoryPanel.Controls.Add(this.directorySearchBar);
			this.selectInstallDirectoryPanel.Controls.Add(this.nextFindDirectory);
			this.selectInstallDirectoryPanel.Controls.Add(this.cancelFindDirectory);
			this.selectInstallDirectoryPanel.Controls.Add(this.searchingLabelChooseDirectory);
			this.selectInstallDirectoryPanel.Controls.Add(this.automaticSearchInfo);
			this.selectInstallDirectoryPanel.Controls.Add(this.automaticSearch);
			this.selectInstallDirectoryPanel.Controls.Add(this.informationLabelChooseDirectory2);
			this.selectInstallDirectoryPanel.Controls.Add(this.informationLabelChooseDirectory);
			this.selectInstallDirectoryPanel.Controls.Add(this.directorySearchBox);
			this.selectInstallDirectoryPanel.Controls.Add(this.railSimDirectorySelect);
			this.selectInstallDirectoryPanel.Controls.Add(this.previousFindDirectory);
			this.selectInstallDirectoryPanel.Controls.Add(this.label16);
			this.selectInstallDirectoryPanel.Enabled = false;
			this.selectInstallDirectoryPanel.Location = new System.Drawing.Point(1054, 12);
			this.selectInstallDirectoryPanel.Name = "selectInstallDirectoryPanel";
			this.selectInstallDirectoryPanel.Size = new System.Drawing.Size(504, 240);
			this.selectInstallDirectoryPanel.TabIndex = 22;
			this.selectInstallDirectoryPanel.Visible = false;
			// 
			// directorySearchBar
			// 
			this.directorySearchBar.Enabled = false;
			this.directorySearchBar.Location = new System.Drawing.Point(48, 109);
			this.directorySearchBar.Name = "directorySearchBar";
			this.directorySearchBar.Size = new System.Drawing.Size(336, 24);
			this.directorySearchBar.TabIndex = 30;
			this.directorySearchBar.Visible = false;
			// 
			// nextFindDirectory
			// 
			this.nextFindDirectory.Enabled = false;
			this.nextFindDirectory.Location = new System.Drawing.Point(344, 208);
			this.nextFindDirectory.Name = "nextFindDirectory";
			this.nextFindDirectory.Size = new System.Drawing.Size(75, 23);
			this.nextFindDirectory.TabIndex = 34;
			this.nextFindDirectory.Text = "Next >";
			this.nextFindDirectory.Click += new System.EventHandler(this.nextFindDirectoryClick);
			// 
			// cancelFindDirectory
			// 
			this.cancelFindDirectory.Location = new System.Drawing.Point(424, 208);
			this.cancelFindDirectory.Name = "cancelFindDirectory";
			this.cancelFindDirectory.Size = new System.Drawing.Size(75, 23);
			this.cancelFindDirectory.TabIndex = 33;
			this.cancelFindDirectory.Text = "Cancel";
			this.cancelFindDirectory.Click += new System.EventHandler(this.CancelClick);
			// 
			// searchingLabelChooseDirectory
			// 
			this.searchingLabelChooseDirectory.Location = new System.Drawing.Point(136, 48);
			this.searchingLabelChooseDirectory.Name = "searchingLabelChooseDirectory";
			this.searchingLabelChooseDirectory.Size = new System.Drawing.Size(240, 23);
			this.searchingLabelChooseDirectory.TabIndex = 29;
			this.searchingLabelChooseDirectory.Text = "Searching for RailSim Install location...";
			this.searchingLabelChooseDirectory.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.searchingLabelChooseDirectory.Visible = false;
			// 
			// automaticSearchInfo
			// 
			this.automaticSearchInfo.Location = new System.Drawing.Point(8, 152);
			this.automaticSearchInfo.Name = "automaticSearchInfo";
			this.automaticSearchInfo.Size = new System.Drawing.Size(336, 24);
			this.automaticSearchInfo.TabIndex = 28;
			this.automaticSearchInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// automaticSearch
			// 
			this.automaticSearch.Location = new System.Drawing.Point(356, 152);
			this.automaticSearch.Name = "automaticSearch";
			this.automaticSearch.Size = new System.Drawing.Size(104, 23);
			this.automaticSearch.TabIndex = 27;
			this.automaticSearch.Text = "Automatic Search";
			this.automaticSearch.Click += new System.EventHandler(this.setupInstallChooseDirectoryClick);
			// 
			// informationLabelChooseDirectory2
			// 
			this.informationLabelChooseDirectory2.Location = new System.Drawing.Point(8, 72);
			this.informationLabelChooseDirectory2.Name = "informationLabelChooseDirectory2";
			this.informationLabelChooseDirectory2.Size = new System.Drawing.Size(488, 24);
			this.informationLabelChooseDirectory2.TabIndex = 26;
			this.informationLabelChooseDirectory2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// informationLabelChooseDirectory
			// 
			this.informationLabelChooseDirectory.Location = new System.Drawing.Point(8, 32);
			this.informationLabelChooseDirectory.Name = "informationLabelChooseDirectory";
			this.informationLabelChooseDirectory.Size = new System.Drawing.Size(488, 24);
			this.informationLabelChooseDirectory.TabIndex = 25;
			this.informationLabelChooseDirectory.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// directorySearchBox
			// 
			this.directorySearchBox.Location = new System.Drawing.Point(48, 113);
			this.directorySearchBox.Name = "directorySearchBox";
			this.directorySearchBox.Size = new System.Drawing.Size(336, 20);
			this.directorySearchBox.TabIndex = 24;
			this.directorySearchBox.WordWrap = false;
			this.directorySearchBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.locateDirectoryEnter);
			this.directorySearchBox.TextChanged += new System.EventHandler(this.chooseDirectoryTextChanged);
			// 
			// railSimDirectorySelect
			// 
			this.railSimDirectorySelect.Location = new System.Drawing.Point(384, 112);
			this.railSimDirectorySelect.Name = "railSimDirectorySelect";
			this.railSimDirectorySelect.Size = new System.Drawing.Size(75, 23);
			this.railSimDirectorySelect.TabIndex = 23;
			this.railSimDirectorySelect.Text = "Browse";
			this.railSimDirectorySelect.Click += new System.EventHandler(this.railSimDirectorySelectClick);
			// 
			// previousFindDirectory
			// 
			this.previousFindDirectory.Location = new System.Drawing.Point(264, 208);
			this.previousFindDirectory.Name = "previousFindDirectory";
			this.previousFindDirectory.Size = new System.Drawing.Size(75, 23);
			this.previousFindDirectory.TabIndex = 18;
			this.previousFindDirectory.Text = "< Previous";
			this.previousFindDirectory.Click += new System.EventHandler(this.previousFindDirectoryClick);
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(400, 16);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(100, 23);
			this.label16.TabIndex = 0;
			this.label16.Text = "FindInstallDirectory";
			this.label16.Visible = false;
			// 
			// selectPackageLocationPanel
			// 
			this.selectPackageLocationPanel.Controls.Add(this.NoSuchFileError);
			this.selectPackageLocationPanel.Controls.Add(this.packageLocationBox);
			this.selectPackageLocationPanel.Controls.Add(this.choosePackageLocationButton);
			this.selectPackageLocationPanel.Controls.Add(this.label10);
			this.selectPackageLocationPanel.Controls.Add(this.previousSelectPackageLocationPanel);
			this.selectPackageLocationPanel.Controls.Add(this.nextSelectPackageLocationPanel);
			this.selectPackageLocationPanel.Controls.Add(this.cancelSelectPackageLocationPanel);
			this.selectPackageLocationPanel.Controls.Add(this.label8);
			this.selectPackageLocationPanel.Enabled = false;
			this.selectPackageLocationPanel.Location = new System.Drawing.Point(524, 28);
			this.selectPackageLocationPanel.Name = "selectPackageLocationPanel";
			this.selectPackageLocationPanel.Size = new System.Drawing.Size(504, 240);
			this.selectPackageLocationPanel.TabIndex = 23;
			this.selectPackageLocationPanel.Visible = false;
			// 
			// NoSuchFileError
			// 
			this.NoSuchFileError.Location = new System.Drawing.Point(8, 152);
			this.NoSuchFileError.Name = "NoSuchFileError";
			this.NoSuchFileError.Size = new System.Drawing.Size(488, 23);
			this.NoSuchFileError.TabIndex = 29;
			this.NoSuchFileError.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// packageLocationBox
			// 
			this.packageLocationBox.Location = new System.Drawing.Point(48, 104);
			this.packageLocationBox.Name = "packageLocationBox";
			this.packageLocationBox.Size = new System.Drawing.Size(336, 20);
			this.packageLocationBox.TabIndex = 28;
			this.packageLocationBox.WordWrap = false;
			this.packageLocationBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.chooseDeploymentLocationEnter);
			this.packageLocationBox.TextChanged += new System.EventHandler(this.packageLocationBoxTextChanged);
			// 
			// choosePackageLocationButton
			// 
			this.choosePackageLocationButton.Location = new System.Drawing.Point(384, 104);
			this.choosePackageLocationButton.Name = "choosePackageLocationButton";
			this.choosePackageLocationButton.Size = new System.Drawing.Size(75, 23);
			this.choosePackageLocationButton.TabIndex = 27;
			this.choosePackageLocationButton.Text = "Browse";
			this.choosePackageLocationButton.Click += new System.EventHandler(this.choosePackageLocationButtonClick);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 48);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(488, 24);
			this.label10.TabIndex = 26;
			this.label10.Text = "Please Select where you would like your RailSim Package to be deployed";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// previousSelectPackageLocationPanel
			// 
			this.previousSelectPackageLocationPanel.Location = new System.Drawing.Point(264, 208);
			this.previousSelectPackageLocationPanel.Name = "previousSelectPackageLocationPanel";
			this.previousSelectPackageLocationPanel.Size = new System.Drawing.Size(75, 23);
			this.previousSelectPackageLocationPanel.TabIndex = 18;
			this.previousSelectPackageLocationPanel.Text = "< Previous";
			this.previousSelectPackageLocationPanel.Click += new System.EventHandler(this.previousSelectPackageLocationPanelClick);
			// 
			// nextSelectPackageLocationPanel
			// 
			this.nextSelectPackageLocationPanel.Enabled = false;
			this.nextSelectPackageLocationPanel.Location = new System.Drawing.Point(344, 208);
			this.nextSelectPackageLocationPanel.Name = "nextSelectPackageLocationPanel";
			this.nextSelectPackageLocationPanel.Size = new System.Drawing.Size(75, 23);
			this.nextSelectPackageLocationPanel.TabIndex = 17;
			this.nextSelectPackageLocationPanel.Text = "Next >";
			this.nextSelectPackageLocationPanel.Click += new System.EventHandler(this.nextSelectPackageLocationPanelClick);
			// 
			// cancelSelectPackageLocationPanel
			// 
			this.cancelSelectPackageLocationPanel.Location = new System.Drawing.Point(424, 208);
			this.cancelSelectPackageLocationPanel.Name = "cancelSelectPackageLocationPanel";
			this.cancelSelectPackageLocationPanel.Size = new System.Drawing.Size(75, 23);
			this.cancelSelectPackageLocationPanel.TabIndex = 16;
			this.cancelSelectPackageLocationPanel.Text = "Cancel";
			this.cancelSelectPackageLocationPanel.Click += new System.EventHandler(this.CancelClick);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(400, 16);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(100, 23);
			this.label8.TabIndex = 0;
			this.label8.Text = "selectPackageLocation";
			this.label8.Visible = false;
			// 
			// choosePackageContents
			// 
			this.choosePackageContents.AllowDrop = true;
			this.choosePackageContents.Controls.Add(this.label13);
			this.choosePackageContents.Controls.Add(this.label12);
			this.choosePackageContents.Controls.Add(this.packageContentsRemove);
			this.choosePackageContents.Controls.Add(this.packageContentsAdd);
			this.choosePackageContents.Controls.Add(this.packageContents);
			this.choosePackageContents.Controls.Add(this.previousChoosePackageContents);
			this.choosePackageContents.Controls.Add(this.nextChoosePackageContents);
			this.choosePackageContents.Controls.Add(this.cancelChoosePackageContents);
			this.choosePackageContents.Controls.Add(this.directoryContents);
			this.choosePackageContents.Controls.Add(this.label14);
			this.choosePackageContents.Enabled = false;
			this.choosePackageContents.Location = new System.Drawing.Point(1578, 265);
			this.choosePackageContents.Name = "choosePackageContents";
			this.choosePackageContents.Size = new System.Drawing.Size(504, 240);
			this.choosePackageContents.TabIndex = 24;
			this.choosePackageContents.Visible = false;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(288, 8);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(200, 24);
			this.label13.TabIndex = 26;
			this.label13.Text = "Package Contents";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(16, 8);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(200, 24);
			this.label12.TabIndex = 25;
			this.label12.Text = "Directory Contents";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// packageContentsRemove
			// 
			this.packageContentsRemove.AllowDrop = true;
			this.packageContentsRemove.Location = new System.Drawing.Point(224, 144);
			this.packageContentsRemove.Name = "packageContentsRemove";
			this.packageContentsRemove.Size = new System.Drawing.Size(56, 24);
			this.packageContentsRemove.TabIndex = 24;
			this.packageContentsRemove.Text = "Remove";
			this.packageContentsRemove.Click += new System.EventHandler(this.packageContentsRemoveClick);
			// 
			// packageContentsAdd
			// 
			this.packageContentsAdd.AllowDrop = true;
			this.packageContentsAdd.Location = new System.Drawing.Point(224, 88);
			this.packageContentsAdd.Name = "packageContentsAdd";
			this.packageContentsAdd.Size = new System.Drawing.Size(56, 24);
			this.packageContentsAdd.TabIndex = 23;
			this.packageContentsAdd.Text = "Add >";
			this.packageContentsAdd.Click += new System.EventHandler(this.packageContentsAddClick);
			// 
			// packageContents
			// 
			this.packageContents.AllowDrop = true;
			this.packageContents.Controls.Add(this.packageContentsRaS);
			this.packageContents.Controls.Add(this.packageContentsAssets);
			this.packageContents.Location = new System.Drawing.Point(288, 32);
			this.packageContents.Name = "packageContents";
			this.packageContents.SelectedIndex = 0;
			this.packageContents.Size = new System.Drawing.Size(200, 168);
			this.packageContents.TabIndex = 22;
			// 
			// packageContentsRaS
			// 
			this.packageContentsRaS.Controls.Add(this.packageContentsRaSDisplay);
			this.packageContentsRaS.Location = new System.Drawing.Point(4, 22);
			this.packageContentsRaS.Name = "packageContentsRaS";
			this.packageContentsRaS.Size = new System.Drawing.Size(192, 142);
			this.packageContentsRaS.TabIndex = 0;
			this.packageContentsRaS.Text = "Routes and Scenarios";
			// 
			// packageContentsRaSDisplay
			// 
			this.packageContentsRaSDisplay.AllowDrop = true;
			this.packageContentsRaSDisplay.Location = new System.Drawing.Point(0, 0);
			this.packageContentsRaSDisplay.Name = "packageContentsRaSDisplay";
			this.packageContentsRaSDisplay.Size = new System.Drawing.Size(192, 144);
			this.packageContentsRaSDisplay.TabIndex = 0;
			this.packageContentsRaSDisplay.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeDragDrop);
			this.packageContentsRaSDisplay.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeDragEnter);
			this.packageContentsRaSDisplay.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeItemDrag);
			// 
			// packageContentsAssets
			// 
			this.packageContentsAssets.Controls.Add(this.packageContentsAssetsDisplay);
			this.packageContentsAssets.Location = new System.Drawing.Point(4, 22);
			this.packageContentsAssets.Name = "packageContentsAssets";
			this.packageContentsAssets.Size = new System.Drawing.Size(192, 142);
			this.packageContentsAssets.TabIndex = 1;
			this.packageContentsAssets.Text = "Assets";
			this.packageContentsAssets.Visible = false;
			// 
			// packageContentsAssetsDisplay
			// 
			this.packageContentsAssetsDisplay.AllowDrop = true;
			this.packageContentsAssetsDisplay.Location = new System.Drawing.Point(0, 0);
			this.packageContentsAssetsDisplay.Name = "packageContentsAssetsDisplay";
			this.packageContentsAssetsDisplay.Size = new System.Drawing.Size(192, 144);
			this.packageContentsAssetsDisplay.TabIndex = 0;
			this.packageContentsAssetsDisplay.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeDragDrop);
			this.packageContentsAssetsDisplay.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.GenerateNodeContents);
			this.packageContentsAssetsDisplay.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeDragEnter);
			this.packageContentsAssetsDisplay.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeItemDrag);
			// 
			// previousChoosePackageContents
			// 
			this.previousChoosePackageContents.Location = new System.Drawing.Point(264, 208);
			this.previousChoosePackageContents.Name = "previousChoosePackageContents";
			this.previousChoosePackageContents.Size = new System.Drawing.Size(75, 23);
			this.previousChoosePackageContents.TabIndex = 21;
			this.previousChoosePackageContents.Text = "< Previous";
			this.previousChoosePackageContents.Click += new System.EventHandler(this.previousChoosePackageContentsClick);
			// 
			// nextChoosePackageContents
			// 
			this.nextChoosePackageContents.Enabled = false;
			this.nextChoosePackageContents.Location = new System.Drawing.Point(344, 208);
			this.nextChoosePackageContents.Name = "nextChoosePackageContents";
			this.nextChoosePackageContents.Size = new System.Drawing.Size(75, 23);
			this.nextChoosePackageContents.TabIndex = 20;
			this.nextChoosePackageContents.Text = "Next >";
			this.nextChoosePackageContents.Click += new System.EventHandler(this.nextChoosePackageContentsClick);
			// 
			// cancelChoosePackageContents
			// 
			this.cancelChoosePackageContents.Location = new System.Drawing.Point(424, 208);
			this.cancelChoosePackageContents.Name = "cancelChoosePackageContents";
			this.cancelChoosePackageContents.Size = new System.Drawing.Size(75, 23);
			this.cancelChoosePackageContents.TabIndex = 19;
			this.cancelChoosePackageContents.Text = "Cancel";
			this.cancelChoosePackageContents.Click += new System.EventHandler(this.CancelClick);
			// 
			// directoryContents
			// 
			this.directoryContents.AllowDrop = true;
			this.directoryContents.Controls.Add(this.directoryContentsRaS);
			this.directoryContents.Controls.Add(this.directoryContentsAssets);
			this.directoryContents.Location = new System.Drawing.Point(16, 32);
			this.directoryContents.Name = "directoryContents";
			this.directoryContents.SelectedIndex = 0;
			this.directoryContents.Size = new System.Drawing.Size(200, 200);
			this.directoryContents.TabIndex = 1;
			// 
			// directoryContentsRaS
			// 
			this.directoryContentsRaS.Controls.Add(this.directoryContentsRaSDisplay);
			this.directoryContentsRaS.Location = new System.Drawing.Point(4, 22);
			this.directoryContentsRaS.Name = "directoryContentsRaS";
			this.directoryContentsRaS.Size = new System.Drawing.Size(192, 174);
			this.directoryContentsRaS.TabIndex = 0;
			this.directoryContentsRaS.Text = "Routes and Scenarios";
			// 
			// directoryContentsRaSDisplay
			// 
			this.directoryContentsRaSDisplay.AllowDrop = true;
			this.directoryContentsRaSDisplay.Location = new System.Drawing.Point(0, 0);
			this.directoryContentsRaSDisplay.Name = "directoryContentsRaSDisplay";
			this.directoryContentsRaSDisplay.Size = new System.Drawing.Size(192, 176);
			this.directoryContentsRaSDisplay.TabIndex = 0;
			this.directoryContentsRaSDisplay.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeDragDrop);
			this.directoryContentsRaSDisplay.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeDragEnter);
			this.directoryContentsRaSDisplay.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeItemDrag);
			// 
			// directoryContentsAssets
			// 
			this.directoryContentsAssets.Controls.Add(this.directoryContentsAssetsDisplay);
			this.directoryContentsAssets.Location = new System.Drawing.Point(4, 22);
			this.directoryContentsAssets.Name = "directoryContentsAssets";
			this.directoryContentsAssets.Size = new System.Drawing.Size(192, 174);
			this.directoryContentsAssets.TabIndex = 1;
			this.directoryContentsAssets.Text = "Assets";
			// 
			// directoryContentsAssetsDisplay
			// 
			this.directoryContentsAssetsDisplay.AllowDrop = true;
			this.directoryContentsAssetsDisplay.Location = new System.Drawing.Point(0, 0);
			this.directoryContentsAssetsDisplay.Name = "directoryContentsAssetsDisplay";
			this.directoryContentsAssetsDisplay.Size = new System.Drawing.Size(192, 176);
			this.directoryContentsAssetsDisplay.TabIndex = 0;
			this.directoryContentsAssetsDisplay.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeDragDrop);
			this.directoryContentsAssetsDisplay.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.GenerateNodeContents);
			this.directoryContentsAssetsDisplay.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeDragEnter);
			this.directoryContentsAssetsDisplay.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeItemDrag);
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(400, 16);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(100, 23);
			this.label14.TabIndex = 0;
			this.label14.Text = "Test";
			this.label14.Visible = false;
			// 
			// railSimPictureBox
			// 
			this.railSimPictureBox.Image = global::Packager.Properties.Resources.RailSim_Logo;
			this.railSimPictureBox.Location = new System.Drawing.Point(0, 0);
			this.railSimPictureBox.Name = "railSimPictureBox";
			this.railSimPictureBox.Size = new System.Drawing.Size(513, 120);
			this.railSimPictureBox.TabIndex = 8;
			this.railSimPictureBox.TabStop = false;
			// 
			// Form1
			// 
			this.AllowDrop = true;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(505, 358);
			this.Controls.Add(this.choosePackageContents);
			this.Controls.Add(this.selectPackageLocationPanel);
			this.Controls.Add(this.selectInstallDirectoryPanel);
			this.Controls.Add(this.packagerFinishedPanel);
			this.Controls.Add(this.createPackagePanel);
			this.Controls.Add(this.namePackagePanel);
			this.Controls.Add(this.packagerIntroPanel);
			this.Controls.Add(this.railSimPictureBox);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "RailSim Packager";
			this.Resize += new System.EventHandler(this.ResizeWindow);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.packagerIntroPanel.ResumeLayout(false);
			this.namePackagePanel.ResumeLayout(false);
			this.namePackagePanel.PerformLayout();
			this.createPackagePanel.ResumeLayout(false);
			this.packagerFinishedPanel.ResumeLayout(false);
			this.selectInstallDirectoryPanel.ResumeLayout(false);
			this.selectInstallDirectoryPanel.PerformLayout();
			this.selectPackageLocationPanel.ResumeLayout(false);
			this.selectPackageLocationPanel.PerformLayout();
			this.choosePackageContents.ResumeLayout(false);
			this.packageContents.ResumeLayout(false);
			this.packageContentsRaS.ResumeLayout(false);
			this.packageContentsAssets.ResumeLayout(false);
			this.directoryContents.ResumeLayout(false);
			this.directoryContentsRaS.ResumeLayout(false);
			this.directoryContentsAssets.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.railSimPictureBox)).EndInit();
			this.ResumeLayout(false);
        }
		#endregion
		
		 /* Main method. Used at RailSimPackager startup to start the RailSimProgram - no different to any other application in c#
		 * 
		 * @parameter args string[] - input parameters for the program - will be used for debugging purposes
		 */
		[STAThread]
		static void Main(string[] args) 
		{
			// Blocks until the form closes. The command-line arguments are passed on so the
			// constructor can see -Developer.
			Application.Run(new Form1(args));
		}
        #endregion

        //--------------------------------------------------------------------------------------------------------------------------------------
        #region On Load Event
        //--------------------------------------------------------------------------------------------------------------------------------------
        
        //Standard routine
        private void Form1_Load(object sender, System.EventArgs e)
        {
            // Sets current size to currentSize variable - this starter size for the window is used when resizeWindow is called
            currentSize = this.Size.Height;
            // Width is locked: the minimum is the loaded size, and the maximum width below equals
            // it. Height can grow only up to the primary monitor's height, or not at all if the
            // monitor is shorter than the window. ResizeWindow therefore only has vertical changes
            // to handle.
            this.MaximizeBox = false;
            this.MinimumSize = new Size(Size.Width, Size.Height);
            Screen primaryMonitor = Screen.PrimaryScreen;
            int monitorHeight = primaryMonitor.Bounds.Height;
            // Example: a 768-pixel-high monitor and a 420-pixel-high form allow heights from 420
            // to 768. A 400-pixel monitor pins the height at 420.
            if (monitorHeight > Size.Height)
            {
                this.MaximumSize = new Size(Size.Width, monitorHeight);
            }
            else
            {
                this.MaximumSize = new Size(Size.Width, Size.Height);
            }
            
            #region tabStepDebugging
            // These tab indexes replace the designer's numbers with one sequence across all
            // panels. Tab order stays sensible because only the controls of the visible, enabled
            // panel can take focus.
            NextPackagerIntro.TabIndex = 0;
            CancelPackagerIntro.TabIndex = 1;
            previousFindDirectory.TabIndex = 2;
            nextFindDirectory.TabIndex = 3;
            cancelFindDirectory.TabIndex = 4;
            directorySearchBox.TabIndex = 5;
            railSimDirectorySelect.TabIndex = 6;
            automaticSearch.TabIndex = 7;


            // RailSimPackager screen (chooseDirectory) Panel
            previousChoosePackageContents.TabIndex = 8;
            nextChoosePackageContents.TabIndex = 9;
            cancelChoosePackageContents.TabIndex = 10;
            directoryContents.TabIndex = 11;
            packageContents.TabIndex = 12;
            packageContentsRaS.TabIndex = 13;
            packageContentsRaSDisplay.TabIndex = 14;
            packageContentsAssets.TabIndex = 15;
            packageContentsAssetsDisplay.TabIndex = 16;
            directoryContentsRaS.TabIndex = 17;
            directoryContentsRaSDisplay.TabIndex = 18;
            directoryContentsAssets.TabIndex = 19;
            directoryContentsAssetsDisplay.TabIndex = 20;
            packageContentsAdd.TabIndex = 21;
            packageContentsRemove.TabIndex = 22;
            previousNamePackage.TabIndex = 23;
            nextNamePackage.TabIndex = 24;
            cancelNamePackage.TabIndex = 25;
            packageNameBox.TabIndex = 26;
            previousSelectPackageLocationPanel.TabIndex = 27;
            nextSelectPackageLocationPanel.TabIndex = 28;
            cancelSelectPackageLocationPanel.TabIndex = 29;
            packageLocationBox.TabIndex = 30;
            choosePackageLocationButton.TabIndex = 31;
            previousCreatePackagePanel.TabIndex = 32;
            create.TabIndex = 33;
            nextCreatePackagePanel.TabIndex = 34;
            cancelCreatePackagePanel.TabIndex = 35;
            cancelPakagerFinished.TabIndex = 36;
            returnToStart.TabIndex = 37;
            #endregion
            // Setting the visible panel to be the first panel in the list to appear - the RailSim logo now works
            namePackagePanel.Location = new System.Drawing.Point(0, 120);
            // The designer places the panels far apart; here they are all moved to (0, 120), just
            // under the 120-pixel-high logo, so whichever panel is visible sits in the same spot.
            packagerIntroPanel.Location = new System.Drawing.Point(0, 120);
            selectPackageLocationPanel.Location = new System.Drawing.Point(0, 120);
            selectInstallDirectoryPanel.Location = new System.Drawing.Point(0, 120);
            createPackagePanel.Location = new System.Drawing.Point(0, 120);
            packagerFinishedPanel.Location = new System.Drawing.Point(0, 120);
            choosePackageContents.Location = new System.Drawing.Point(0, 120);

            // Set focus onto nextPackagerIntro automatically
            NextPackagerIntro.Focus();
        }
        #endregion

        //--------------------------------------------------------------------------------------------------------------------------------------
        #region Main Window Functions
        //--------------------------------------------------------------------------------------------------------------------------------------

        // Main Window Functions are basic end of session controls, that control how each screen may appear if a new panel is added to the Form1 component
        #region CancelClick
        // If RailSimPackager is closing, give the cancel option an index of 0 or 1 (as in front of next in the go to previous or next stack
        // based navigation system.
        private void CancelClick(Object sender, System.EventArgs e)
        {
            // stop any processes that may be continuing on in the background
            allowAutoSearch = false;

            // exit the program simply and quickly
            Console.WriteLine("Packager Exiting");
            // allowAutoSearch is cleared first. If a search in findRailSimFile is running, this
            // click is handled inside one of its DoEvents calls, and the flag makes every level of
            // the recursion return an empty array.
            Application.Exit();
        }
        #endregion
        #endregion
        //----------------------------------------------------------------------------------------------------------------------------------------
        #region RailSim Packager Intro Panel
        //---------------------------------------------------------------------------------------------------------------------------------------

        //---------------------------- RailSim Packager Intro Panel - Event Listeners for Components ------------------------------------

        // Good example of how new panels are set up to respond to buttons pressed etc. Inherom Architecture for panels to react to?
        #region nextPackagerIntroClick
        private void nextPackagerIntroClick(Object sender, System.EventArgs e)
        {
            // Update the screen - return it back to the usual format first
            Application.DoEvents();
            // Remove anything that may be left of the window by the call of auto or manual choose directory
            if (informationLabelChooseDirectory.Text != "Please Select your RailSim install directory below" && informationLabelChooseDirectory2.Text != "Or altenatvely try using the Automatic Search function" && informationLabelChooseDirectory.Text != "RailSim was found in the location below" && informationLabelChooseDirectory2.Text != "Please make sure that this is the RailSim install location that contains the content to be packaged")
            {
                // The four inequalities are joined with AND, so the labels and box are reset only
                // when neither label shows the initial or the found message. Example: on the first
                // visit both labels are empty, so the box is cleared and the initial text is set.
                // After a successful find, the first label reads "RailSim was found in the
                // location below", the condition is false, and the found path is kept.
                directorySearchBox.Text = "";
                initialTextText();
            }
            packagerIntroPanel.Enabled = false;
            packagerIntroPanel.Visible = false;
            // Runs on every visit to the directory step. When the registry gives a location,
            // writing it into directorySearchBox fires chooseDirectoryTextChanged, which validates
            // the folder and may enable Next before the focus choice below.
            findRailSim();
            // Now Turn on selectInstallDirectoryPanel
            selectInstallDirectoryPanel.Visible = true;
            selectInstallDirectoryPanel.Enabled = true;
            // Set focus onto first element with focus
            if (nextFindDirectory.Enabled)
            {
                nextFindDirectory.Focus();
            }
            else
            {
                directorySearchBox.Focus();
            }
        }
        #endregion
        //-------- find Rail Sim Directory Panel - Event Listeners for Components ---------------

        // previousFindDirectoryClick - put all active visibilities into non-visible mode. Then move back to previous screen again
        #region previousFindDirectoryClick
        private void previousFindDirectoryClick(Object sender, System.EventArgs e)
        {
            selectInstallDirectoryPanel.Enabled = false;
            selectInstallDirectoryPanel.Visible = false;
            packagerIntroPanel.Visible = true;
            packagerIntroPanel.Enabled = true;
            // Set focus onto next panel initial position
            NextPackagerIntro.Focus();
        }
        #endregion


        // Used to activate the setupInstallChooseDirectory function which is a workhorse of many things really
        // but does help ChooseInstallDirectory to start with RailSim loaded
        #region setupInstallChooseDirectoryClick
        private void setupInstallChooseDirectoryClick(Object sender, System.EventArgs e)
        {
            // The search runs on the UI thread and returns only when it ends or is cancelled, so
            // focus moves to Next only after a result is shown.
            setupInstallChooseDirectory();
            // Set focus onto first element with focus
            nextFindDirectory.Focus();
        }

        /// <summary>
        /// Reads the InstallLocation value from a fixed uninstall key under HKEY_LOCAL_MACHINE,
        /// opened read-only because the second argument is false. OpenSubKey returns null when the
        /// key is missing, which leaves location empty.
        /// </summary>
        private void findRailSim()
        {
            String location = "";
            RegistryKey key = Registry.LocalMachine;
            key = key.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\{0824EE6D-137F-4B83-9628-8E7B000BEBA6}", false);
            if (key != null)
            {
                // A key without the value reads as "", the same as no key.
                location = key.GetValue("InstallLocation", "").ToString();
                key.Close();
                Console.WriteLine(location);
                // A trailing backslash is dropped because later code appends "\\Assets" and
                // "\\Content\\Routes" to this text. For example, "D:\Games\RailSim\" becomes
                // "D:\Games\RailSim".
                if (location.Length > 0 && location[location.Length - 1] == '\\')
                {
                    location = location.Substring(0, location.Length - 1);
                }
            }
            // When nothing is found, only the labels change; directorySearchBox keeps whatever it
            // held.
            if (location == "")
            {
                autoSearchFailureText();
            }
            else
            {
                // Setting Text fires chooseDirectoryTextChanged, so the found folder is checked
                // for the plugins and Content markers like a typed one. If the text is already
                // this value, no event fires and the earlier state stays.
                directorySearchBox.Text = location;
            }
        }
        #endregion

        
        //--------------------- choose Install Directory Panel - Event Listeners for Components -----------------
        #region railSimDirectorySelectClick
        private void railSimDirectorySelectClick(Object sender, System.EventArgs e)
        {
            // Forces setupDirectoryContentsWindow to rebuild the directory trees on the next Next
            // click, even if the same folder is chosen again.
            updateContents = true;
            Console.WriteLine("Directory Browser Opened");
            if (railSimDirectoryBrowser.ShowDialog() != DialogResult.Cancel)
            {
                string path = railSimDirectoryBrowser.SelectedPath;
                DirectoryInfo dir = new DirectoryInfo(path);
                // Assigning Text fires chooseDirectoryTextChanged only when the text actually
                // changes. The direct call below also covers re-picking the folder already shown,
                // so validation always runs after a pick.
                directorySearchBox.Text = dir.FullName;
                manualDirectoryChoice(dir, true);
            }
            Console.WriteLine("Directory Browser Closed");
            nextFindDirectory.Focus();
        }
        #endregion


   
        #region chooseDirectoryTextChanged
        /// <summary>
        /// Runs on every keystroke in directorySearchBox. new DirectoryInfo throws for an empty
        /// string or invalid path characters. manualDirectoryChoice catches only
        /// DirectoryNotFoundException, so other failures, such as access being denied, also land in
        /// the catch below and show the invalid-folder text.
        /// </summary>
        private void chooseDirectoryTextChanged(Object sender, System.EventArgs e)
        {
            Console.WriteLine("Text Input");
            updateContents = true;
            try
            {
                DirectoryInfo dir = new DirectoryInfo(directorySearchBox.Text);
                manualDirectoryChoice(dir, true);
            }
            catch
            {
                Console.WriteLine();
                Console.WriteLine("no file");
                Console.WriteLine();
                nextFindDirectory.Enabled = false;
                if (directorySearchBox.Text == "")
                {
                    noTextText();
                }
                else
                {
                    invalidDirectoryText();
                }
            }
        }
        #endregion
        #region nextFindDirectoryClick
        /// <summary>
        /// The trees are rebuilt only when updateContents is set. Going back to change nothing and
        /// pressing Next again keeps the package contents already chosen.
        /// setupDirectoryContentsWindow clears the package trees as well, so picking a new folder
        /// empties the selection.
        /// </summary>
        private void nextFindDirectoryClick(Object sender, System.EventArgs e)
        {
            // Update the screen - return it back to the usual format first
            selectInstallDirectoryPanel.Enabled = false;
            selectInstallDirectoryPanel.Visible = false;
            if (updateContents)
            {
                setupDirectoryContentsWindow();
                updateContents = false;
            }
            // Now Turn on selectInstallDirectoryPanel
            choosePackageContents.Visible = true;
            choosePackageContents.Enabled = true;
            if (nextChoosePackageContents.Enabled)
            {
                nextChoosePackageContents.Focus();
            }
            else
            {
                directoryContents.Focus();
            }
        }
        #endregion

        //------------------ Search for Install Location functionality ------------------

        //GUI code - start search, end search. Called by setupInstallChooseDirectory
        #region starting/ending search functions
        private void startingSearch()
        {
            // Clearing the box fires chooseDirectoryTextChanged, which sets the no-text message.
            // The labels are then hidden so that message does not show during the search.
            directorySearchBar.Visible = true;
            directorySearchBar.Enabled = true;
            directorySearchBox.Text = "";
            // Update forces an immediate repaint, because the search that follows keeps the UI
            // thread busy and would otherwise delay painting.
            directorySearchBox.Update();
            directorySearchBox.Enabled = false;
            directorySearchBox.Update();
            informationLabelChooseDirectory.Visible = false;
            informationLabelChooseDirectory2.Visible = false;
            automaticSearchInfo.Visible = false;
            railSimDirectorySelect.Enabled = false;
            nextFindDirectory.Enabled = false;
            previousFindDirectory.Enabled = false;
            searchingLabelChooseDirectory.Visible = true;
            searchingLabelChooseDirectory.Update();
        }
        /// <summary>
        /// Restores the controls that startingSearch disabled. It leaves nextFindDirectory alone,
        /// because setupInstallChooseDirectory and the text-change validation have already decided
        /// it.
        /// </summary>
        private void endingSearch()
        {
            directorySearchBar.Value = 0;
            directorySearchBar.Enabled = false;
            directorySearchBar.Visible = false;
            directorySearchBox.Enabled = true;
            directorySearchBox.Update();
            searchingLabelChooseDirectory.Visible = false;
            informationLabelChooseDirectory.Visible = true;
            informationLabelChooseDirectory2.Visible = true;
            automaticSearchInfo.Visible = true;
            railSimDirectorySelect.Enabled = true;
            automaticSearch.Enabled = true;
            previousFindDirectory.Enabled = true;
            cancelFindDirectory.Enabled = true;
            automaticSearch.Text = "Automatic Search";
        }
        #endregion

        // Routines used for the search system as a whole
        
        // Set up and find Rail Sim on the system - it should do it automatically for most people
        private void setupInstallChooseDirectory()
        {
            // Update the screen - return it back to the usual format first
            startingSearch();

            // Set Auto search so the search can be halted and the process can happen
            Console.WriteLine("Trying to find RailSim directory");
            // The search covers drive C: only; installs on other drives are found through the
            // registry, browsing or typing.
            DirectoryInfo dir = new DirectoryInfo("c:\\");
            allowAutoSearch = true;
            // The depth counts C:\ as 1, and a folder at depth 7 is not scanned. With limit 7,
            // C:\a\b\c\d\e (depth 6) is searched but C:\a\b\c\d\e\f is not.
            FileInfo[] resultant = findRailSimFile(dir, 0, 7);
            if (resultant.Length > 0)
            {
                FileInfo temp = resultant[0];
                if (resultant.Length > 1)
                {
                    // With several confirmed installs, the copy of RailSim.exe with the earliest
                    // last-write time is chosen.
                    temp = getEarliestRailSimFile(resultant);
                }
                nextFindDirectory.Enabled = true;
                // Writing the folder fires chooseDirectoryTextChanged, which runs
                // manualDirectoryChoice. validDirectoryText then sets the found message again.
                directorySearchBox.Text = temp.DirectoryName;
                validDirectoryText();
            }
            else
            {
                // Clearing the box triggers the no-text message through the text-change handler.
                // The auto-search failure text set next replaces it.
                directorySearchBox.Text = "";
                autoSearchFailureText();
            }

            //set components to enabled
            endingSearch();
        }

        //Create Initial Directory File List
        private FileInfo getEarliestRailSimFile(FileInfo[] railSimFiles)
        {
            // The caller passes at least one file. Only a strictly earlier time replaces the
            // current best, because CompareTo returns -1 only when less, so on a tie the first
            // file wins. Example: times 3, 1, 1 give index 1.
            DateTime earliestFile = railSimFiles[0].LastWriteTime;
            FileInfo bestMatch = railSimFiles[0];
            for (int i = 1; i < railSimFiles.Length; i++)
            {
                if (railSimFiles[i].LastWriteTime.CompareTo(earliestFile) == -1)
                {
                    Console.WriteLine("Success");
                    earliestFile = railSimFiles[i].LastWriteTime;
                    bestMatch = railSimFiles[i];
                }
                else
                {
                    Console.WriteLine("Failure");
                }
            }
            return bestMatch;
        }

        // recursive function used to find the location of RailSim.exe on a system - searches everywhere on a system - the whole
        // file structure done iteratively. Variable depth limits how far down the traversal should go before it passes back up
        private FileInfo[] findRailSimFile(DirectoryInfo dir, int currentDepth, int depthLimit)
        {
            // Update the screen - return it back to the usual format first
            Application.DoEvents();
            // If cancel is chosen from the screen, chooseInstallDirectory is stopped on upward traversal, and quits
            if (!allowAutoSearch)
            {
                // Checked on entry at every level so a Cancel click, seen during a DoEvents call,
                // stops further descent at once.
                return new FileInfo[0];
            }

            FileInfo[] resultant = new FileInfo[0];
            // The depth is incremented before the limit test, so the top call made with 0 treats
            // C:\ as depth 1.
            currentDepth = currentDepth + 1;
            // depth limit avoids folders such as C:\Windows\Web which are applicable for locating RailSim file folders
            // Also helps to speed up the search process.
            if (currentDepth != depthLimit)
            {
                try
                {
                    // A denied GetFiles or GetDirectories throws UnauthorizedAccessException,
                    // which is caught at the end of this level. That folder is skipped, any finds
                    // already added here are kept, and the search goes on in the caller's other
                    // folders.
                    FileInfo[] dirFiles = dir.GetFiles();
                    for (int i = 0; i < dirFiles.Length; i++)
                    {
                        // The name comparison is exact and case-sensitive. The executable counts
                        // only when a plugins subfolder holds GameManager.rsp or a Content
                        // subfolder holds Routes.xml.
                        if (dirFiles[i].Name == "RailSim.exe")
                        {
                            /* After the thought that perhaps a searcher may be fooled into thinking an update file is the full extent of the install, the file structure
                             * should also confirm the location of a RailSim install by checking that there is a content folder and a plugins folder, that contain
                             * the tell sell files such as Routes.xml and GameManager.rsp. There is no point in having an assumption that contentless or plugin-less
                             * files that have a routes file or a plugins folder are the right version without thorough checking through.
                             */
                            DirectoryInfo[] subDirs = dir.GetDirectories();
                            for (int j = 0; j < subDirs.Length; j++)
                            {
                                //Check for plugins directory & GameManager.rsp file
                                if (subDirs[j].Name == "plugins")
                                {
                                    Console.WriteLine("plugins found - checking for GameManager.rsp");
                                    Console.WriteLine(subDirs[j].FullName);
                                    FileInfo[] currentFiles = subDirs[j].GetFiles();
                                                        
                                    // Iterate through files in plugins directory
                                    for (int k = 0; k < currentFiles.Length; k++)
                                    {
                                        // Check if gameManager file exists in plugins directory
                                        if (currentFiles[k].Name == "GameManager.rsp")
                                        {
                                            // The executable is added once for each marker found,
                                            // so an install with both markers appears twice in the
                                            // result. getEarliestRailSimFile treats such equal
                                            // entries as a tie.
                                            resultant = addFile(resultant, dirFiles[i]);
                                            Console.Write("GameManager.rsp found - adding file - ");
                                            Console.WriteLine(currentFiles[k].FullName);
                                        }
                                    }
                                }

                                //Check for Content directory & Routes.xml file
                                if (subDirs[j].Name == "Content")
                                {
                                    Console.WriteLine("Content found - checking for Routes.xml");
                                    Console.WriteLine(subDirs[j].FullName);
                                    FileInfo[] currentFiles = subDirs[j].GetFiles();
                                                        
                                    // Iterate through files in plugins directory
                                    for (int k = 0; k < currentFiles.Length; k++)
                                    {
                                        // Check if gameManager file exists in plugins directory
                                        if (currentFiles[k].Name == "Routes.xml")
                                        {
                                            resultant = addFile(resultant, dirFiles[i]);
                                            Console.Write("Routes.xml found - adding file - ");
                                            Console.WriteLine(currentFiles[k].FullName);
                                        }
                                    }
                                }

                            }
                            
                            Console.Write("FILE FOUND at - ");
                            Console.WriteLine(dirFiles[i].FullName);
                            
                        }
                        // Runs once per file in the folder, keeping the window responsive and
                        // letting CancelClick clear allowAutoSearch mid-scan.
                        Application.DoEvents();
                    }

                    DirectoryInfo[] subDir = dir.GetDirectories();

                    // set up progress bar so it works
                    if(currentDepth == 1)
                    {
                        // Only the top level drives the bar. For 20 folders under C:\, the maximum
                        // is 20 and the first step sets 1, so the bar fills after the 19th folder
                        // finishes and the last step is clamped.
                        directorySearchBar.Maximum = subDir.Length;
                        directorySearchBar.Step = 1;
                        directorySearchBar.PerformStep();
                    }

                    for (int i = 0; i < subDir.Length; i++)
                    {
                        // Each child's finds are appended after the ones already collected, so
                        // results keep the order folders were listed in.
                        resultant = addFileList(resultant, findRailSimFile(subDir[i], currentDepth, depthLimit));
                        if (currentDepth == 1)
                        {
                            directorySearchBar.PerformStep();
                        }
                    }
                }
                catch (UnauthorizedAccessException)
                {
                    Console.WriteLine("UnauthorizedAccessException thrown");
                }
            }

            // Confirms whether to return the array of found locations for the RailSim.exe location to the recursion
            if (allowAutoSearch)
            {
                // After a cancel, every level returns an empty array even if it found files, so
                // setupInstallChooseDirectory sees no result.
                return resultant;
            }
            else
            {
                return new FileInfo[0];
            }
        }

        // Allows file lists to concatenate - used in the Automatic Search for RailSim
        private FileInfo[] addFileList(FileInfo[] railSimFileLocation, FileInfo[] additionalLocations)
        {
           // Builds a new array of exact length with the first list followed by the second.
           // Neither input is changed.
           FileInfo[] resultant = new FileInfo[railSimFileLocation.Length + additionalLocations.Length];
            for (int i = 0; i < railSimFileLocation.Length; i++)
            {
                resultant[i] = railSimFileLocation[i];
            }
            for (int i = 0; i < additionalLocations.Length; i++)
            {
                resultant[i + railSimFileLocation.Length] = additionalLocations[i];
            }
            // Return right sized string!
            return resultant;
        }

        // Allows a file to concatenate onto a FileInfo array - used in Automatic Search for RailSim
        private FileInfo[] addFile(FileInfo[] railSimFileLocation, FileInfo file)
        {
            // Returns a new array one longer with the file last. The input array is left as it
            // was.
            FileInfo[] resultant = new FileInfo[railSimFileLocation.Length + 1];
            for (int i = 0; i < railSimFileLocation.Length; i++)
            {
                resultant[i] = railSimFileLocation[i];
            }
            resultant[resultant.Length - 1] = file;
            return resultant;
        }

        // used by automatic search and manual search to discover RailSim Directory - error true if enables you to have text and/or file warnings
        // relating to the reason why the search may have failed
        private void manualDirectoryChoice(DirectoryInfo dir, Boolean errors)
        {
            // Looks only at the direct subfolders of dir. Either marker on its own,
            // GameManager.rsp inside plugins or Routes.xml inside Content, makes the folder
            // choosable. The break leaves only the file loop, so the folder scan continues.
            Boolean choosable = false;
            try
            {
                DirectoryInfo[] subDirs = dir.GetDirectories();
                for (int j = 0; j < subDirs.Length; j++)
                {
                    //Check for plugins directory & GameManager.rsp file
                    if (subDirs[j].Name == "plugins")
                    {
                        Console.WriteLine("plugins found - checking for GameManager.rsp");
                        Console.WriteLine(subDirs[j].FullName);
                        FileInfo[] currentFiles = subDirs[j].GetFiles();
                                            
                        // Iterate through files in plugins directory
                        for (int k = 0; k < currentFiles.Length; k++)
                        {
                            // Check if gameManager file exists in plugins directory
                            if (currentFiles[k].Name == "GameManager.rsp")
                            {
                                choosable = true;
                                break;
                            }
                        }
                    }

                    //Check for Content directory & Routes.xml file
                    if (subDirs[j].Name == "Content")
                    {
                        Console.WriteLine("Content found - checking for Routes.xml");
                        Console.WriteLine(subDirs[j].FullName);
                        FileInfo[] currentFiles = subDirs[j].GetFiles();
                                            
                        // Iterate through files in plugins directory
                        for (int k = 0; k < currentFiles.Length; k++)
                        {
                            // Check if gameManager file exists in plugins directory
                            if (currentFiles[k].Name == "Routes.xml")
                            {
                                choosable = true;
                                break;
                            }
                        }
                    }
                }

                // Confirm that the directory is valid - i.e. contains plugins directory and GameManager.rsp file and a Routes.xml file
                if(choosable)
                {
                    // Enabling Next here is what lets nextFindDirectoryClick and the Enter key in
                    // directorySearchBox move to the contents step.
                    nextFindDirectory.Enabled = true;
                    validDirectoryText();

                }
                else
                {
                    if (errors)
                    {
                        notRailSimDirectoryText();
                    }
                    else
                    {
                        clearText();
                    }
                    nextFindDirectory.Enabled = false;
                    Console.WriteLine("Selected Directory is not a RailSim directory structure");
                }
            }
            // not a file!
            catch (DirectoryNotFoundException)
            {
                // GetDirectories throws this when the typed folder does not exist. Next is
                // disabled, and the message depends on whether the box is empty.
                nextFindDirectory.Enabled = false;
                if (directorySearchBox.Text == "" && errors != false)
                {
                    noTextText();
                }
                else
                {
                    if (errors)
                    {
                        invalidDirectoryText();
                    }
                    else
                    {
                        clearText();
                    }
                }
            }
        }

        // Prompts to use in information box of Rail Sim Directory search routine
        private void notRailSimDirectoryText()
        {
            // The message helpers set only the two information labels. nextPackagerIntroClick
            // compares those labels against the initial and found strings, so editing those
            // strings changes that check.
            informationLabelChooseDirectory.ForeColor = Color.Red;
            informationLabelChooseDirectory.Text = "RailSim not found in this Directory";
            informationLabelChooseDirectory2.Text = "Please select your RailSim install folder using the options below";
        }
        private void initialTextText()
        {
            informationLabelChooseDirectory.ForeColor = Color.Black;
            informationLabelChooseDirectory.Text = "Please Select your RailSim install directory below";
            informationLabelChooseDirectory2.Text = "Or altenatvely try using the Automatic Search function";
        }
        /// <summary>
        /// Same words as initialTextText but in red, used when the box is emptied rather than on
        /// first display.
        /// </summary>
        private void noTextText()
        {
            informationLabelChooseDirectory.ForeColor = Color.Red;
            informationLabelChooseDirectory.Text = "Please Select your RailSim install directory below";
            informationLabelChooseDirectory2.Text = "Or altenatvely try using the Automatic Search function";
        }
        private void invalidDirectoryText()
        {
            informationLabelChooseDirectory.ForeColor = Color.Red;
            informationLabelChooseDirectory.Text = "The folder below does not exist on your system";
            informationLabelChooseDirectory2.Text = "Please select your RailSim install folder using the options below";
        }
        private void validDirectoryText()
        {
            informationLabelChooseDirectory.ForeColor = Color.Black;
            informationLabelChooseDirectory.Text = "RailSim was found in the location below";
            informationLabelChooseDirectory2.Text = "Please make sure that this is the RailSim install location that contains the content to be packaged";
        }
        private void autoSearchFailureText()
        {
            informationLabelChooseDirectory.ForeColor = Color.Red;
            informationLabelChooseDirectory.Text = "Your RailSim install directory could not be found";
            informationLabelChooseDirectory2.Text = "Please locate your RailSim install by clicking on browse below";
        }

        #endregion
        //-------------------- Directory Contents Buttons - Choose Package Contents Panel ----------------
        private void clearText()
        {
            // Clearing the box fires chooseDirectoryTextChanged, which writes the no-text message.
            // The two lines after it then blank both labels again.
            directorySearchBox.Text = "";
            informationLabelChooseDirectory.Text = "";
            informationLabelChooseDirectory2.Text = "";
        }
        #region previousChoosePackageContentsClick
        /// <summary>
        /// Returns to the directory step without touching updateContents, so the trees stay as they
        /// are unless the folder is then changed.
        /// </summary>
        private void previousChoosePackageContentsClick(Object sender, System.EventArgs e)
        {
            choosePackageContents.Enabled = false;
            choosePackageContents.Visible = false;
            selectInstallDirectoryPanel.Visible = true;
            selectInstallDirectoryPanel.Enabled = true;
            // Set focus onto first element with focus
            if (nextFindDirectory.Enabled)
            {
                nextFindDirectory.Focus();
            }
            else
            {
                directorySearchBox.Focus();
            }
        }

        // Setup routine for Directory Content Window (panel choosePackageContents)

        // Used to take the chosen directory and fill the contents folder to form the window directory contents
        private void setupDirectoryContentsWindow()
        {
            // All four trees are cleared, including the package side, because the old selection
            // may not exist under a newly chosen folder.
            directoryContentsRaSDisplay.Nodes.Clear();
            directoryContentsAssetsDisplay.Nodes.Clear();
            packageContentsRaSDisplay.Nodes.Clear();
            packageContentsAssetsDisplay.Nodes.Clear();

            // Both paths are built by plain concatenation onto the box text, which findRailSim and
            // the browse dialog supply without a trailing backslash.
            String assetsPath = directorySearchBox.Text + "\\Assets";
            String contentPath = directorySearchBox.Text + "\\Content\\Routes";
            if (Directory.Exists(assetsPath))
            {
                // Each direct subfolder of Assets becomes a root node, and addContents adds its
                // immediate entries. Deeper levels are filled when a node is expanded, through
                // GenerateNodeContents.
                DirectoryInfo[] assetDirContents = new DirectoryInfo(assetsPath).GetDirectories();

                for (int i = 0; i < assetDirContents.Length; i++)
                {
                    // Assets\Brimedor is hidden unless the program is started with -Developer.
                    if (assetDirContents[i].Name != "Brimedor" || developer)
                    {
                        Console.WriteLine("Adding dir - " + assetDirContents[i].Name);
                        TreeNode node = directoryContentsAssetsDisplay.Nodes.Add(assetDirContents[i].Name);

                        // add all the contents of the directory
                        addContents(node, assetDirContents[i]);
                    }
                }
            }
            if (Directory.Exists(contentPath))
            {
                DirectoryInfo[] routeDirs = new DirectoryInfo(contentPath).GetDirectories();
                // All routes sit under one "Routes" root. Every route gets a "Content" child, and
                // a "Scenarios" child listing scenario folder names when that folder exists.
                // getPackageContents and addRouteAndScenariosToList rely on this shape.
                TreeNode parentNode = directoryContentsRaSDisplay.Nodes.Add("Routes");
                for (int j = 0; j < routeDirs.Length; j++)
                {
                    TreeNode currentRoute = parentNode.Nodes.Add(routeDirs[j].Name);
                    currentRoute.Nodes.Add("Content");
                    if (Directory.Exists(routeDirs[j].FullName + "\\Scenarios"))
                    {
                        Console.WriteLine("Adding route - " + routeDirs[j].Name);
                        TreeNode ScenarioNode = currentRoute.Nodes.Add("Scenarios");
                        DirectoryInfo[] scenarios = new DirectoryInfo(routeDirs[j].FullName + "\\Scenarios").GetDirectories();
                        for (int i = 0; i < scenarios.Length; i++)
                        {
                            Console.WriteLine("Adding scenario - " + scenarios[i].Name);
                            ScenarioNode.Nodes.Add(scenarios[i].Name);
                        }
                    }
                }
            }
        }

        // recursive routine to add contents to a package
        private void addContents(TreeNode node, DirectoryInfo directory)
        {
            // gets all the contents of the driectory so that it can then add them to the treeview node branch in question
            DirectoryInfo[] driectoryContents = directory.GetDirectories();
            // Subfolders are added before files, so within any node folders come first. Files
            // never get children, so they cannot be expanded.
            FileInfo[] fileContents = directory.GetFiles();
            for (int i = 0; i < driectoryContents.Length; i++)
            {
                TreeNode newNode = node.Nodes.Add(driectoryContents[i].Name);
                if (!isEmpty(driectoryContents[i]))
                {
                    // A non-empty subfolder gets a placeholder child named "TEMP" so the tree
                    // shows an expand box. GenerateNodeContents swaps it for real entries, and
                    // getPackageContents reads a node whose only child is "TEMP" as the whole
                    // folder.
                    newNode.Nodes.Add("TEMP");
                }
            }
            for (int i = 0; i < fileContents.Length; i++)
            {
                node.Nodes.Add(fileContents[i].Name);
            }
        }
        #endregion
        // ------------- ChoosePackageContents panel events -------------------------
        #region packageContentsAddClick
        private void packageContentsAddClick(System.Object sender, System.EventArgs e)
        {
            // Tab 0 is routes and scenarios, and anything else is assets. After adding, the
            // package side switches to the same tab so the new node is in view.
            if (directoryContents.SelectedIndex == 0)
            {
                // add RaS to package contents RaS
                if (directoryContentsRaSDisplay.SelectedNode != null)
                {
                    addNode(packageContentsRaSDisplay, directoryContentsRaSDisplay.SelectedNode);
                    packageContents.SelectedIndex = directoryContents.SelectedIndex;

                }
            }
            else
            {
                // add assets to package contents assets
                if (directoryContentsAssetsDisplay.SelectedNode != null)
                {
                    addNode(packageContentsAssetsDisplay, directoryContentsAssetsDisplay.SelectedNode);
                    packageContents.SelectedIndex = directoryContents.SelectedIndex;
                }
            }
        }
        //Adding node to treeview - node represent real tree we are adding from, tree represents treeview we are adding to
        private void addNode(System.Windows.Forms.TreeView tree, System.Windows.Forms.TreeNode node)
        {
            // Next on the contents step is enabled as soon as one node is added;
            // packageContentsRemoveClick disables it again when both package trees are empty.
            nextChoosePackageContents.Enabled = true;
            // Not found - need to break down node into it's branch and insert it
            // breaks down FullPath into its component parts. I.e. A file two sub folders deep will return directories A...
            // \\B...\\C...\\File. Is source of bug?
            String[] breakDown = breakDownPath(node.FullPath);
            traversePath(tree.Nodes, breakDown, 0, node);
        }

        /// <summary>
        /// Splits at every backslash. "A\B\C" gives A, B and C. "A\\B" gives A, an empty segment
        /// and B. A leading backslash gives an empty first segment. A trailing backslash adds no
        /// empty last segment. An empty string gives an empty array.
        /// </summary>
        private String[] breakDownPath(String path)
        {
            String[] result = new String[0];
            int start = 0;
            for (int i = 0; i < path.Length; i++)
            {
                if (path[i].CompareTo('\\') == 0)
                {
                    result = addLine(result, path.Substring(start, i - start));
                    start = i + 1;
                }
            }
            if (start < path.Length)
            {
                result = addLine(result, path.Substring(start, path.Length - start));
            }
            return result;
        }

        /// <summary>
        /// Finds or creates nodes for every segment but the last in the destination collection,
        /// then puts a clone of node at the last level. Example: adding "Routes\R1\Scenarios" to an
        /// empty tree creates Routes and R1, then appends a copy of the Scenarios subtree. Adding
        /// "Routes\R1" later replaces that R1 with a copy of the full source R1.
        /// </summary>
        private void traversePath(System.Windows.Forms.TreeNodeCollection nodes, String[] route, int index, TreeNode node)
        {
            if (index != route.Length - 1)
            {
                //check node for text contained - if found traverse further down tree
                // otherwise add branch to bottom of the tree store - which is done at the else at the base of
                // the if-else chain (outside of this if)

                // Could cause bugs - as it doesn't cater for many children cases
                String line = route[index];
                Boolean flag = false;
                for (int i = 0; i < nodes.Count; i++)
                {
                    // Only the first child with matching text is followed; matching is exact and
                    // case-sensitive.
                    if (nodes[i].Text == line)
                    {
                        flag = true;
                        index++;
                        if (index < route.Length)
                        {
                            // Recursion walks into the matching child with the next segment.
                            traversePath(nodes[i].Nodes, route, index, node);
                        }
                        break;
                    }
                }
                if (!flag)
                {
                    // A missing segment is created as a plain node with no children, and the walk
                    // continues beneath it.
                    TreeNode newNode = nodes.Add(route[index]);
                    index++;
                    if (index < route.Length)
                    {
                        traversePath(newNode.Nodes, route, index, node);
                    }

                }
            }
            else
            {
                //search nodes for right piece - if found break and set to found - if not found set to not found
                //If not found add it to the right location and break
                Boolean foundEnd = false;
                for (int i = 0; i < nodes.Count; i++)
                {
                    if (nodes[i].Text == node.Text)
                    {
                        // A node with the same text is removed and a fresh clone is inserted at
                        // the same index, so sibling order is kept. Clone copies the whole
                        // subtree, so the destination never shares nodes with the source tree.
                        nodes[i].Nodes.Clear();
                        nodes.Remove(nodes[i]);
                        TreeNode tempNode = (TreeNode)node.Clone();
                        nodes.Insert(i, tempNode);

                        // set found
                        foundEnd = true;
                    }
                }
                if (!foundEnd)
                {
                    // THIS WORKS - IT OVERWRITES THE EXISTING DIRECTORY WITH ANY CHANGES OR ADDITIONS
                    //You need to insert each version WITHIN this bracket - solves problem!
                    nodes.Add((TreeNode)node.Clone());
                }
            }
        }
        #endregion
        #region packageContentsRemoveClick
        /// <summary>
        /// Removes the selected node with everything under it from the package tab in front.
        /// </summary>
        private void packageContentsRemoveClick(System.Object sender, System.EventArgs e)
        {
            if (packageContents.SelectedIndex == 0)
            {
                // remove RaS from package contents RaS
                if (packageContentsRaSDisplay.SelectedNode != null)
                {
                    packageContentsRaSDisplay.SelectedNode.Remove();
                }
            }
            else
            {
                // remove assets from package contents assets
                if (packageContentsAssetsDisplay.SelectedNode != null)
                {
                    packageContentsAssetsDisplay.SelectedNode.Remove();
                }
            }
            // Assets to make sure all icons need to be removed from package contents to move to next level
            if (packageContentsRaSDisplay.Nodes.Count == 0 && packageContentsAssetsDisplay.Nodes.Count == 0)
            {
                // Next is disabled only when both package trees are empty; emptying one tab while
                // the other still has nodes keeps it enabled.
                nextChoosePackageContents.Enabled = false;
            }
        }
        #endregion

        /// <summary>
        /// Handles BeforeExpand for both asset trees. An asset node's FullPath starts at its folder
        /// under Assets, so appending it to "&lt;install&gt;\Assets\" gives the real folder for
        /// nodes in either tree. Clones dropped into the package tree carry the same texts, so
        /// expanding works there too.
        /// </summary>
        private void GenerateNodeContents(System.Object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            // Check if packageContentsRaS or packageContentsAssets, as this routine is specific to Assets trees
            // and not RaS or FileSystem trees

            TreeNode node = e.Node;
            string path = directorySearchBox.Text + "\\Assets\\" + node.FullPath;
            DirectoryInfo thisDir = new DirectoryInfo(path);
        
            // Fills a node only while it has no children or just the "TEMP" placeholder, so a node
            // already filled is not read from disk again.
            if (node.Nodes.Count < 1 || (node.Nodes.Count == 1 && node.Nodes[0].Text == "TEMP"))
            {
                node.Nodes.Clear();
                addContents(node, thisDir);
            }
        }

        /// <summary>
        /// Returns true only when the folder has no subfolders and no files. Both are listed in
        /// full even when the first one already settles the answer.
        /// </summary>
        private Boolean isEmpty(DirectoryInfo dir)
        {
            DirectoryInfo[] directoryContents = dir.GetDirectories();
            FileInfo[] fileContent = dir.GetFiles();
            if (directoryContents.Length > 0 || fileContent.Length > 0)
            {
                return false;
            }
            return true;
        }

        private void treeItemDrag(System.Object sender, System.Windows.Forms.ItemDragEventArgs e)
        {
            // The dragged TreeNode itself becomes the drag data. treeDragDrop reads node.TreeView
            // to learn which tree it came from.
            this.DoDragDrop(e.Item, DragDropEffects.Move);
        }

        private void treeDragEnter(System.Object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Every drag entering any of the four trees is accepted as a move, including file
            // drops from Explorer. treeDragDrop decides what is actually done.
            e.Effect = DragDropEffects.Move;
        }

        private void treeDragDrop(System.Object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
            {
                TreeView dropSender = (TreeView)sender;
                Point dropPoint = dropSender.PointToClient(new Point(e.X, e.Y));
                TreeNode node = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
                TreeView sourceParentTree = node.TreeView;
                // Only three moves take effect: a directory routes node goes into the package
                // routes tree, a directory assets node goes into the package assets tree, and a
                // package node dropped on either directory tree is removed from the package. Which
                // package tab it lands on does not matter.
                if (sourceParentTree == directoryContentsRaSDisplay)
                {
                    if (dropSender == packageContentsRaSDisplay || dropSender == packageContentsAssetsDisplay)
                    {
                        // loop - if nodes less than or equal to 0 - if found at a point - replace it, otheriwse add onto the end
                        addNode(packageContentsRaSDisplay, node);
                        // The package side shows the tab currently selected on the directory side,
                        // which is the tab the dragged node came from.
                        packageContents.SelectedIndex = directoryContents.SelectedIndex;

                    }
                }
                else if (sourceParentTree == directoryContentsAssetsDisplay)
                {
                    if (dropSender == packageContentsRaSDisplay || dropSender == packageContentsAssetsDisplay)
                    {
                        addNode(packageContentsAssetsDisplay, node);
                        packageContents.SelectedIndex = directoryContents.SelectedIndex;
                    }
                }
                else if ((sourceParentTree == packageContentsRaSDisplay || sourceParentTree == packageContentsAssetsDisplay) && ((dropSender == directoryContentsRaSDisplay) || (dropSender == directoryContentsAssetsDisplay)))
                {
                    node.Remove();
                }
            }
            else if (e.Data.GetDataPresent("FileDrop", false))
            {
                // "FileDrop" is the standard Windows data format for files dragged from Explorer.
                // It carries full paths, which are kept only if they lie under the install's
                // Assets or Content\Routes folder.
                String[] droppedPaths = (String[])e.Data.GetData("FileDrop");
                Console.WriteLine("FILE LOCATIONS - ");

                for (int i = 0; i < droppedPaths.Length; i++)
                {
                    Console.WriteLine(droppedPaths[i]);
                    // Both prefixes end in a backslash. With the folder "D:\RS", a drop of
                    // "D:\RS\Assets\Kuju\Rail" leaves the relative path "Kuju\Rail", while
                    // "D:\RS\Assets" itself does not match.
                    String pathAssets = directorySearchBox.Text + "\\Assets\\";
                    String pathContent = directorySearchBox.Text + "\\Content\\Routes\\";
                    if (checkRoute(droppedPaths[i], pathAssets))
                    {
                        // Folders under Assets\Brimedor are taken only when the program is started
                        // with -Developer.
                        if (!checkRoute(droppedPaths[i], pathAssets + "Brimedor") || developer)
                        {
                            addAssetsToList(droppedPaths[i].Substring(pathAssets.Length, droppedPaths[i].Length - pathAssets.Length), droppedPaths[i]);
                            packageContents.SelectedIndex = 1;
                        }
                    }
                    else if(checkRoute(droppedPaths[i], pathContent))
                    {
                        // "Routes\" is put in front so the relative path starts like the directory
                        // routes tree. For example, "<install>\Content\Routes\R\Scenarios\S"
                        // becomes "Routes\R\Scenarios\S".
                        addRouteAndScenariosToList("Routes\\" + droppedPaths[i].Substring(pathContent.Length, droppedPaths[i].Length - pathContent.Length));
                        packageContents.SelectedIndex = 0;
                    }
                }
            }
        }
        /// <summary>
        /// Case-sensitive prefix test. A path shorter than the tag returns false instead of
        /// throwing from Substring.
        /// </summary>
        private Boolean checkRoute(String path, String tag)
        {
            if (path.Length >= tag.Length && path.Substring(0, tag.Length) == tag)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// path is relative to Assets and wholePath is the dropped path on disk. The new node takes
        /// the last segment, and traversePath creates plain nodes for any parent folders.
        /// </summary>
        private void addAssetsToList(String path, String wholePath)
        {
            if (path.Length > 0)
            {
                nextChoosePackageContents.Enabled = true;
                String[] breakDown = breakDownPath(path);
                TreeNode newNode = new TreeNode(breakDown[breakDown.Length - 1]);
                if (Directory.Exists(wholePath))
                {
                    // The placeholder is added only when the dropped folder has subfolders. A
                    // folder with just files gets no children, and getPackageContents still reads
                    // such a leaf as the whole folder.
                    if (new DirectoryInfo(wholePath).GetDirectories().Length > 0)
                    {
                        newNode.Nodes.Add("TEMP");
                    }
                }
                traversePath(packageContentsAssetsDisplay.Nodes, breakDown, 0, newNode);
            }
        }
        /// <summary>
        /// Accepts three shapes of route path. Routes\&lt;id&gt; with a 36-character id adds the
        /// whole route. Routes\&lt;id&gt;\Scenarios adds the route's scenarios only.
        /// Routes\&lt;id&gt;\Scenarios\&lt;sid&gt; adds a single scenario. Other shapes are logged
        /// and ignored.
        /// </summary>
        private void addRouteAndScenariosToList(String path)
        {
            Console.WriteLine("Sorting out Route");
            if (path.Length > 0)
            {
                String[] breakDown = breakDownPath(path);

                // The two-segment shape requires a 36-character route folder name. The
                // three-segment shape only requires the last segment to be "Scenarios".
                if ((breakDown.Length == 2 && breakDown[1].Length == 36) || (breakDown.Length == 3 && breakDown[2] == "Scenarios"))
                {
                    nextChoosePackageContents.Enabled = true;
                    TreeNode rootNode = new TreeNode(breakDown[0]);
                    TreeNode routeNode = rootNode.Nodes.Add(breakDown[1]);
                    // Find out if route contains scenarios, and if it does add them to scenarios trees.
                    DirectoryInfo[] routeContents = new DirectoryInfo(directorySearchBox.Text + "\\Content\\Routes\\" + breakDown[1]).GetDirectories();
                    if (breakDown.Length == 2)
                    {
                        // The "Content" child marks a whole route. A route node without it yields
                        // only its scenario paths in getPackageContents.
                        routeNode.Nodes.Add("Content");
                    }
                    for (int i = 0; i < routeContents.Length; i++)
                    {
                        if (routeContents[i].Name == "Scenarios")
                        {
                            DirectoryInfo[] scenarios = routeContents[i].GetDirectories();
                            if (scenarios.Length > 0)
                            {
                                TreeNode scenarioNode = routeNode.Nodes.Add(routeContents[i].Name);
                                for (int j = 0; j < scenarios.Length; j++)
                                {
                                    // Only scenario folders whose names are 36 characters long are
                                    // listed.
                                    if (scenarios[j].Name.Length == 36)
                                    {
                                        scenarioNode.Nodes.Add(scenarios[j].Name);
                                    }
                                }

                            }
                            // The route folder can hold only one folder named Scenarios, so the
                            // loop stops once it is handled.
                            break;
                        }
                    }
                    // Only Routes and the route id are passed, so traversePath places the built
                    // route node at Routes\<id> and replaces any route node already there.
                    String[] truncatedBreakDown = new String[2];
                    for (int i = 0; i < truncatedBreakDown.Length; i++)
                    {
                        truncatedBreakDown[i] = breakDown[i];
                    }
                    traversePath(packageContentsRaSDisplay.Nodes, truncatedBreakDown, 0, routeNode);
                }
                else if (breakDown.Length == 4 && breakDown[2] == "Scenarios")
                {
                    nextChoosePackageContents.Enabled = true;
                    // Builds the chain Routes, id, Scenarios, sid and leaves rootNode pointing at
                    // the deepest node. traversePath then creates or reuses the first three levels
                    // in the package tree and adds a copy of that scenario node.
                    TreeNode rootNode = new TreeNode(breakDown[0]);
                    for (int i = 1; i < breakDown.Length; i++)
                    {
                        rootNode = rootNode.Nodes.Add(breakDown[i]);
                    }
                    traversePath(packageContentsRaSDisplay.Nodes, breakDown, 0, rootNode);
                }
                else
                {
                    Console.WriteLine("Not Recognised! " + path);
                }
            }
        }

        // -------------------------------- Name panel events --------------------------------------
        #region nextChoosePackageContentsClick
        private void nextChoosePackageContentsClick(System.Object sender, System.EventArgs e)
        {
            choosePackageContents.Enabled = false;
            choosePackageContents.Visible = false;
            namePackagePanel.Visible = true;
            namePackagePanel.Enabled = true;
            if (nextNamePackage.Enabled)
            {
                nextNamePackage.Focus();
            }
            else
            {
                packageNameBox.Focus();
            }
        }
        /// <summary>
        /// Turns a package tree into paths relative to the install folder. Route paths start with
        /// "Content\" and asset paths with "Assets\". A leaf is emitted, except a "Content" marker
        /// in the routes tree. An asset folder whose only child is "TEMP" is emitted as the whole
        /// folder. A route node holding the Content marker is emitted and its children are still
        /// walked.
        /// </summary>
        private String[] getPackageContents(System.Windows.Forms.TreeNodeCollection nodes, String[] list, Boolean route)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                // Example for assets: Kuju with children Rail, which holds only TEMP, and a.txt.
                // Kuju has two children, so it is walked. Rail gives "Assets\Kuju\Rail" and a.txt
                // gives "Assets\Kuju\a.txt".
                if ((nodes[i].Nodes.Count == 0 && (!route || nodes[i].Text != "Content")) || (!route && nodes[i].Nodes.Count == 1 && nodes[i].FirstNode.Text == "TEMP"))
                {
                    if (route)
                    {
                        list = addLine(list, "Content\\" + nodes[i].FullPath);
                    }
                    else
                    {
                        list = addLine(list, "Assets\\" + nodes[i].FullPath);
                    }
                }
                else
                {
                    // if it's one child, it is a scenario, two children scenarios + content or contentfolder + assetfolder
                    if (route && ((nodes[i].Nodes.Count == 1 && nodes[i].Nodes[0].Text == "Content") || (nodes[i].Nodes.Count == 2 && (nodes[i].Nodes[0].Text == "Content" || nodes[i].Nodes[1].Text == "Content"))))
                    {
                        // Example for routes: Routes, then R1 with Content and Scenarios holding
                        // S1. This gives "Content\Routes\R1" and then
                        // "Content\Routes\R1\Scenarios\S1". The scenario path is what createClick
                        // scans for scenario ids, so the walk into a whole route's children is
                        // needed.
                        list = addLine(list, "Content\\" + nodes[i].FullPath);
                        list = getPackageContents(nodes[i].Nodes, list, route);
                    }
                    else
                    {
                        if (nodes[i].Nodes.Count == 1 && nodes[i].FirstNode.Text == "TEMP")
                        {
                            list = getPackageContents(nodes[i].Nodes, list, route);
                        }
                        else
                        {
                            list = getPackageContents(nodes[i].Nodes, list, route);
                        }
                    }
                }
            }
            return list;
        }
        #endregion

        // -------------------------------- Name panel events --------------------------------------
        #region previousNamePackageClick
        private void previousNamePackageClick(System.Object sender, System.EventArgs e)
        {
            namePackagePanel.Enabled = false;
            namePackagePanel.Visible = false;
            choosePackageContents.Visible = true;
            choosePackageContents.Enabled = true;
            if (nextChoosePackageContents.Enabled)
            {
                nextChoosePackageContents.Focus();
            }
            else
            {
                directoryContents.Focus();
            }
        }

        /// <summary>
        /// Runs on every change to the name box. An allowed name clears the error, and Next depends
        /// only on the box being non-empty.
        /// </summary>
        private void packageNameBoxText(System.Object sender, System.EventArgs e)
        {
            if (validName(packageNameBox.Text))
            {
                invalidNameError.Text = "";
                // An empty name leaves Next disabled, as it is when the page opens.
                nextNamePackage.Enabled = packageNameBox.Text != "";
            }
            else
            {
                invalidNameError.ForeColor = Color.Red;
                String listOfIllegal = "Your name must not contain any of the following characters  ";
                for (int i = 0; i < illegalCharacters.Length; i++)
                {
                    // Each banned character is followed by two spaces, so the message reads as a
                    // spaced list of the ten characters.
                    listOfIllegal += illegalCharacters[i] + "  ";
                }
                invalidNameError.Text = listOfIllegal;
                nextNamePackage.Enabled = false;
            }
        }

        /// <summary>
        /// Returns false as soon as any banned character is found anywhere in the text. An empty
        /// name passes here, and packageNameBoxText handles that case. "My:Route" fails on ':'.
        /// </summary>
        private Boolean validName(String text)
        {
            for (int i = 0; i < illegalCharacters.Length; i++)
            {
                for (int j = 0; j < text.Length; j++)
                {
                    if (text[j].CompareTo(illegalCharacters[i]) == 0)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private void nextNamePackageClick(System.Object sender, System.EventArgs e)
        {
            namePackagePanel.Enabled = false;
            namePackagePanel.Visible = false;
            // The label gets the display form with doubled ampersands plus ".rpk". createClick
            // builds the real file name from packageNameBox.Text, and nextCreatePackagePanelClick
            // copies this label to the finished page.
            confirmPackageName.Text = processAmpersands(packageNameBox.Text) + ".rpk";
            selectPackageLocationPanel.Visible = true;
            selectPackageLocationPanel.Enabled = true;
            if (nextSelectPackageLocationPanel.Enabled)
            {
                nextSelectPackageLocationPanel.Focus();
            }
            else
            {
                packageLocationBox.Focus();
            }
        }

        // required as '&' have a special meaning in .net forms and the information passed to the final page is done
        // through labels not textboxes.
        private String processAmpersands(String line)
        {
            // Each '&' is doubled: "Rail & Sea" becomes "Rail && Sea", which a Label shows as a
            // single ampersand.
            String output = "";
            for (int i = 0; i < line.Length; i++)
            {
                output += line[i];
                if (line[i] == '&')
                {
                    output += '&';
                }
            }
            return output;
        }
        #endregion

        // ------------------------------- selectPackageLocation --------------------------
        #region previousSelectPackageLocationPanelClick
        private void previousSelectPackageLocationPanelClick(System.Object sender, System.EventArgs e)
        {
            selectPackageLocationPanel.Enabled = false;
            selectPackageLocationPanel.Visible = false;
            namePackagePanel.Visible = true;
            namePackagePanel.Enabled = true;
            if (nextNamePackage.Enabled)
            {
                nextNamePackage.Focus();
            }
            else
            {
                packageNameBox.Focus();
            }
        }
        private void choosePackageLocationButtonClick(System.Object sender, System.EventArgs e)
        {
            // Writing the path into the box fires packageLocationBoxTextChanged, which enables
            // Next once the folder exists.
            if (choosePackageLocationBrowser.ShowDialog() != DialogResult.Cancel)
            {
                packageLocationBox.Text = choosePackageLocationBrowser.SelectedPath;
            }
            nextSelectPackageLocationPanel.Focus();
        }

        private void packageLocationBoxTextChanged(System.Object sender, System.EventArgs e)
        {

            // Three states: empty means no message and Next disabled, a missing folder means a red
            // message and Next disabled, an existing folder means Next enabled. The check runs on
            // every keystroke.
            if (packageLocationBox.Text == "")
            {
                NoSuchFileError.Text = "";
                nextSelectPackageLocationPanel.Enabled = false;
            }
            else if (!Directory.Exists(packageLocationBox.Text))
            {
                NoSuchFileError.ForeColor = Color.Red;
                NoSuchFileError.Text = "Folder does not exist";
                nextSelectPackageLocationPanel.Enabled = false;
            }
            else
            {
                NoSuchFileError.Text = "";
                nextSelectPackageLocationPanel.Enabled = true;
            }
        }

        private void nextSelectPackageLocationPanelClick(System.Object sender, System.EventArgs e)
        {
            selectPackageLocationPanel.Enabled = false;
            selectPackageLocationPanel.Visible = false;
            // The label text is display only. Creation reads the folder from packageLocationBox.
            confirmFilelist.Text = processAmpersands(packageLocationBox.Text);
            createPackagePanel.Visible = true;
            createPackagePanel.Enabled = true;
            // Focus goes to Create because Next on the create step stays disabled until a package
            // has been written.
            create.Focus();
        }

        #endregion

        // ------------------------------- selectPackageLocationPanel Branch --------------------------------

        private void previousCreatePackagePanelClick(System.Object sender, System.EventArgs e)
        {
            createPackagePanel.Enabled = false;
            createPackagePanel.Visible = false;
            selectPackageLocationPanel.Visible = true;
            selectPackageLocationPanel.Enabled = true;
            if (nextSelectPackageLocationPanel.Enabled)
            {
                nextSelectPackageLocationPanel.Focus();
            }
            else
            {
                packageLocationBox.Focus();
            }
        }
        /// <summary>
        /// Writes the whole package in one pass on the UI thread, with DoEvents calls inside the
        /// write helpers. Create, Previous and Cancel are disabled first so the same package cannot
        /// be started twice or abandoned halfway.
        /// </summary>
        private void createClick(System.Object sender, System.EventArgs e)
        {
            // Set create button to disabled - so it doesn't create twice in the same packager - use return to start if you need to create a new package
            create.Enabled = false;
            creationInfoText.Text = "Creating";
            // Disable previous and cancel button whilst creating package
            previousCreatePackagePanel.Enabled = false;
            cancelCreatePackagePanel.Enabled = false;

            // Sets up progress bar variables
            int maxCreationValue = 10000;
            int maxRouteAndScenariosValue = 400;
            // The bar spans 10000 units for copying files plus 800 more. The copy phase is pinned
            // to 10000 when it ends, the XML phase adds its shares after that, and the bar is set
            // to full at the end.
            creationProgressBar.Maximum = maxCreationValue + (maxRouteAndScenariosValue * 2);

            // Gets all the file paths that are supposed to be written into package
            ZipOutputStream package = new ZipOutputStream(File.Create(packageLocationBox.Text + "\\" + packageNameBox.Text + ".rpk"));

            // Find Routes - to create route file
            String[] ids = new String[0];
            String[] scenarioIDs = new String[0];
            String[] scenarioRouteIDs = new String[0];
            int countDirs = 0;
            String[] contentsRaS = new String[0];
            String[] contentsAssets = new String[0];

            // Route paths come first and asset paths follow. Scenario paths of one route sit next
            // to each other in this list because getPackageContents walks each route node in turn.
            String[] packageContents = concatenateLists(getPackageContents(packageContentsRaSDisplay.Nodes, contentsRaS, true), getPackageContents(packageContentsAssetsDisplay.Nodes, contentsAssets, false));

            // Find Scenarios - to create route file
            String searchString = "\\Scenarios\\";
            for (int i = 0; i < packageContents.Length; i++)
            {
                // A scenario path ends in "\Scenarios\" plus a 36-character name, preceded by a
                // 36-character route name. For "Content\Routes\" + route + "\Scenarios\" +
                // scenario, 98 characters long, the scenario id starts at 62 and the route id at
                // 15, both 36 characters long.
                if (packageContents[i].Length > 72 + searchString.Length && packageContents[i].Substring(packageContents[i].Length - 36 - searchString.Length, searchString.Length) == searchString)
                {
                    scenarioIDs = addLine(scenarioIDs, packageContents[i].Substring(packageContents[i].Length - 36, 36));
                    scenarioRouteIDs = addLine(scenarioRouteIDs, packageContents[i].Substring(packageContents[i].Length - 72 - searchString.Length, 36));
                }
                // Relative entries get the install folder in front. For example,
                // "Assets\Kuju\Rail" becomes "D:\RS\Assets\Kuju\Rail". A path that already begins
                // with a drive such as "C:\" or with the install folder is left as it is.
                if (packageContents[i].Substring(1, 2) != ":\\" && (packageContents[i].Length < directorySearchBox.Text.Length || packageContents[i].Substring(0, directorySearchBox.Text.Length) != directorySearchBox.Text))
                {
                    packageContents[i] = directorySearchBox.Text + "\\" + packageContents[i];
                }
                if (Directory.Exists(packageContents[i]))
                {
                    countDirs++;
                }
            }

            //Sorts out how much to give to each task - packing up or creating the XML stream to allow 9:1 split of progress bar if both flags set
            Console.WriteLine("SCENARIO ID CONTENTS");
            for (int i = 0; i < scenarioIDs.Length; i++)
            {
                Console.WriteLine(scenarioIDs[i] + " - " + scenarioRouteIDs[i]);
            }
            // Every entry that is not an existing folder counts as a file, including paths that no
            // longer exist.
            int countFiles = packageContents.Length - countDirs;
            float filesIncrease;
            float dirsIncrease;
            if (countFiles != 0 && countDirs != 0)
            {
                // With both kinds present, files share a tenth of 10000 and folders nine tenths.
                // The division is done in integers before the float assignment. With 4 files and 3
                // folders, each file adds 250 and each folder gets a 3000 share. With 3 files,
                // each adds 333.
                filesIncrease = (maxCreationValue / 10) / countFiles;
                dirsIncrease = ((maxCreationValue / 10) * 9) / countDirs;
            }
            else if (countFiles == 0)
            {
                filesIncrease = 0;
                dirsIncrease = maxCreationValue / countDirs;
            }
            else if (countDirs == 0)
            {
                filesIncrease = maxCreationValue / countFiles;
                dirsIncrease = 0;
            }
            else
            {
                filesIncrease = maxCreationValue;
                dirsIncrease = maxCreationValue;
            }

            if (countFiles + countDirs > 0)
            {

                // Fractions are carried between files so they are not lost. The integer part goes
                // to writeFile and the remainder stays for the next file.
                float progressIncrease = 0f;
                for (int i = 0; i < packageContents.Length; i++)
                {
                    if (File.Exists(packageContents[i]))
                    {
                        progressIncrease += filesIncrease;
                        int progressIncreaseInt = 0;
                        if (progressIncrease > 1)
                        {
                            progressIncreaseInt = (int)progressIncrease;
                            progressIncrease -= progressIncreaseInt;
                        }
                        // Find IDs for route and add them to list if they do not exist already in ids
                        ids = extractFileID(packageContents[i], directorySearchBox.Text + "\\Content\\Routes\\", ids);
                        FileInfo file = new FileInfo(packageContents[i]);
                        writeFile(file, package, directorySearchBox.Text, progressIncreaseInt);
                    }
                    else if (Directory.Exists(packageContents[i]))
                    {
                        DirectoryInfo dir = new DirectoryInfo(packageContents[i]);
                        // A folder's share is spread over its contents by traverseDirectoryPath,
                        // which returns the id list with any new route names added.
                        ids = traverseDirectoryPath(dir, package, ids, directorySearchBox.Text, dirsIncrease);
                    }
                    else
                    {
                        Console.WriteLine("Problem with path - " + packageContents[i]);
                    }
                }

                creationProgressBar.Value = maxCreationValue;

                float routeAndScenariosAddition = 0;
                Console.WriteLine("Finished Creating Package From File Paths");
                Console.WriteLine("ID's found - " + ids.Length);
                Console.WriteLine();
                currentPackingFile.Text = "Processing Routes and Scenarios";
                currentPackingFile.Update();
                if (ids.Length > 0 && scenarioIDs.Length > 0)
                {
                    // The 400-unit XML budget is split only when there are both route and scenario
                    // ids. Otherwise each findXML call gets no share and the bar jumps at the end.
                    // With 2 routes and 3 scenarios, each id is worth 80 units.
                    routeAndScenariosAddition = maxRouteAndScenariosValue / (ids.Length + scenarioIDs.Length);
                }
                for (int i = 0; i < ids.Length; i++)
                {
                    Console.WriteLine(ids[i]);
                }
                // Create Route and Scenario XML files to package up along with all the files
                if (ids.Length > 0)
                {

                    // Keeps only the blocks of the install's Content\Routes.xml whose DevString id
                    // is in ids. They are written as the entry "\Content\Routes\Route.xml", headed
                    // by the id list.
                    String[] files = findXML(ids, directorySearchBox.Text + "\\Content\\Routes.xml", "\t\t<cRouteProperties d:id=\"", routeAndScenariosAddition * ids.Length, false);
                    Console.WriteLine();
                    writeXMLToZip(package, "\\Content\\Routes\\Route.xml", files, ids);
                }
                if (scenarioIDs.Length > 0)
                {
                    String currentRouteID = scenarioRouteIDs[0];
                    String[] scenarioList = new String[0];
                    // newrouteID condition requires that the scenario routeIDs pairs are next to each other
                    for (int i = 0; i < scenarioIDs.Length; i++)
                    {
                        scenarioList = addLine(scenarioList, scenarioIDs[i]);
                        // Groups scenario ids by route and flushes a group when the next route
                        // differs or at the last id. With routes A, A, B, the group for A is
                        // written at the second id, then the group for B at the third.
                        if ((i < scenarioIDs.Length - 1 && currentRouteID != scenarioRouteIDs[i + 1]) || i == scenarioIDs.Length - 1)
                        {
                            String[] scenarioFiles = findXML(
                                scenarioList
                                , directorySearchBox.Text + "\\Content\\Routes\\" + currentRouteID + "\\Scenarios.xml"
                                , "\t\t<cScenarioProperties d:id=\"", routeAndScenariosAddition * scenarioList.Length, true);
                            // Each route gets its own entry at
                            // "\Content\Routes\<route>\ScenarioInfo.xml", holding only that
                            // group's ids and blocks.
                            writeXMLToZip(package, "\\Content\\Routes\\" + currentRouteID + "\\ScenarioInfo.xml", scenarioFiles, scenarioList);
                            if (i < scenarioIDs.Length - 1)
                            {
                                // Start the next group with the following route and an empty
                                // scenarioList, so each group carries only its own IDs.
                                currentRouteID = scenarioRouteIDs[i + 1];
                                scenarioList = new String[0];
                            }
                        }
                    }
                }

                // Finish writes the zip's central directory and Close then closes the file stream
                // given to the ZipOutputStream. Without Finish the .rpk would not be a readable
                // zip.
                creationProgressBar.Value = creationProgressBar.Maximum;
                package.Finish();
                package.Close();
            }
            else
            {
                Console.WriteLine("Error - no paths in file - ABORT package creation");
            }

            // Used to indicate that the package creation has been completed.
            currentPackingFile.Text = "Packaging Complete";
            currentPackingFile.Update();

            // Create stays disabled; only resetPanels, through Return to Start, enables it again
            // for another package.
            nextCreatePackagePanel.Enabled = true;
            nextCreatePackagePanel.Focus();

        }

        // used in the final chain to package ID files in the right format into the .rpk file
        private void writeXMLToZip(ZipOutputStream zipFile, String path, String[] xml, String[] ids)
        {
            // Entry layout: one byte holding the id count, then a line feed, then each id as 36
            // single-byte characters plus a line feed, then the XML lines in UTF-8 with line feeds
            // between them. No line feed follows the last XML line.
            ZipEntry entry = new ZipEntry(path);
            Encoder utf8encoder = Encoding.UTF8.GetEncoder();
            byte[] input = new byte[10000];

            // set file for writing
            zipFile.PutNextEntry(entry);



            // Write Length of ID List (each id is 36 characters long, there are only going to be a maximum of 4 ids per scenario route)
            byte[] idLength = new byte[2];
            // The count is cast to a byte, so only counts up to 255 are kept as they are; 256 ids
            // write 0.
            idLength[0] = (byte)ids.Length;
            idLength[1] = (byte)'\n'; // Unicode Line Feed
            zipFile.Write(idLength, 0, idLength.Length);
            for (int i = 0; i < ids.Length; i++)
            {
                byte[] newID = new byte[37];
                for (int j = 0; j < newID.Length - 1; j++)
                {
                    // Each character keeps only its low byte. An id shorter than 36 characters
                    // throws IndexOutOfRangeException, and a longer one is cut to 36.
                    newID[j] = (byte)ids[i][j];
                }
                newID[newID.Length - 1] = (byte)'\n';  // line feed
                zipFile.Write(newID, 0, newID.Length);
            }

            // write xml
            for (int i = 0; i < xml.Length; i++)
            {
                Console.WriteLine(xml[i]);
                int charsConverted;
                int bytesConverted;
                bool completed;

                // encode XML information into bytes
                utf8encoder.Convert(xml[i].ToCharArray(), 0, xml[i].Length, input, 0, input.Length, true, out charsConverted, out bytesConverted, out completed);

                // add line feed if line is not end of file
                if (i != xml.Length - 1) { input[bytesConverted++] = (byte)'\n'; }

                // write to file
                zipFile.Write(input, 0, bytesConverted);
            }
            // Closes this entry so the next PutNextEntry starts a new one in the same zip.
            zipFile.CloseEntry();
        }

        // Used to concatenate line onto end of list
        private String[] addLine(String[] list, String nextLine)
        {
            // Returns a new array one longer with nextLine last; the input is not changed. Used
            // for every growing string list in the form.
            String[] newList = new String[list.Length + 1];
            for (int i = 0; i < list.Length; i++)
            {
                newList[i] = list[i];
            }
            newList[newList.Length - 1] = nextLine;
            return newList;
        }
        /// <summary>
        /// Returns a new array holding list followed by list2; for example, two items and one item
        /// give three items in that order.
        /// </summary>
        private String[] concatenateLists(String[] list, String[] list2)
        {
            String[] newList = new String[list.Length + list2.Length];
            for (int i = 0; i < list.Length; i++)
            {
                newList[i] = list[i];
            }
            for (int i = list.Length; i < list.Length + list2.Length; i++)
            {
                newList[i] = list2[i - list.Length];
            }
            return newList;
        }

        // Used in the package creator function and created for two functions in mind method 1 and two
        private String[] traverseDirectoryPath(DirectoryInfo dir, ZipOutputStream zipFile, String[] ids, String rootPath, float max)
        {
            // The bar value on entry is saved so the end of this call can set it to exactly entry
            // value plus max. Rounding left over from nested folders therefore does not build up.
            int value = creationProgressBar.Value;

            ids = extractDirectoryID(dir.FullName, rootPath + "\\Content\\Routes\\", ids);
            DirectoryInfo[] directories = dir.GetDirectories();
            FileInfo[] files = dir.GetFiles();

            // Calculations
            float dirsAdvance;
            float filesAdvance;
            // Same split as createClick but in floats. With max 3000, 7 files and 3 subfolders,
            // each file adds about 42.86 units and each subfolder gets 900. For an empty folder
            // the division by zero gives infinity without throwing, and the value is never used.
            if (files.Length != 0 && directories.Length != 0)
            {
                filesAdvance = (max / 10) / files.Length;
                dirsAdvance = ((max / 10) * 9) / directories.Length;
            }
            else if (files.Length == 0)
            {
                filesAdvance = 0;
                dirsAdvance = max / directories.Length;
            }
            else if (directories.Length == 0)
            {
                filesAdvance = max / files.Length;
                dirsAdvance = 0;
            }
            else
            {
                filesAdvance = max;
                dirsAdvance = max;
            }


            // does this work/advance progress bar, also writes file to zip -parent level found in form 1.cs
            float progressIncrease = 0f;
            for (int i = 0; i < files.Length; i++)
            {
                Application.DoEvents();
                progressIncrease += filesAdvance;
                int progressIncreaseInt = 0;
                if (progressIncrease > 1)
                {
                    progressIncreaseInt = (int)progressIncrease;
                    progressIncrease -= progressIncreaseInt;
                }
                ids = extractFileID(files[i].FullName, rootPath + "\\Content\\Routes\\", ids);
                writeFile(files[i], zipFile, rootPath, progressIncreaseInt);
            }

            // recursive routine on other plugins in directory
            for (int i = 0; i < directories.Length; i++)
            {
                // Inside a folder with a 36-character name, its Scenarios subfolder is skipped.
                // Packing a whole route folder therefore leaves out its scenarios, which enter the
                // zip only through their own scenario paths.
                if (directories[i].Name != "Scenarios" || dir.Name.Length != 36)
                {
                    ids = traverseDirectoryPath(directories[i], zipFile, ids, rootPath, dirsAdvance);
                }
            }
            // Replaces the running value with the saved start plus this folder's whole share,
            // whatever the files and subfolders added.
            creationProgressBar.Value = value + (int)max;

            return ids;
        }

        private void writeFile(FileInfo file, ZipOutputStream zipFile, String rootPath, float progressIncrease)
        {
            Application.DoEvents();
            // The bar is advanced only while it stays below its maximum, so a large step at the
            // end is dropped instead of overflowing.
            if (creationProgressBar.Value + (int)progressIncrease < creationProgressBar.Maximum)
            {
                creationProgressBar.Value = creationProgressBar.Value + (int)progressIncrease;
            }
            String location = file.FullName;
            // Any file whose name ends in "Scenarios.xml" is not written. Routes get a generated
            // ScenarioInfo.xml entry from createClick.
            if (location.Substring(location.Length - 13, 13) != "Scenarios.xml")
            {
                // The entry name is the path with the install folder removed, so it starts with a
                // backslash. For example, "D:\RS\Assets\Kuju\a.bin" is stored as
                // "\Assets\Kuju\a.bin", the same form as the XML entries.
                if (location.Substring(0, rootPath.Length) == rootPath)
                {
                    location = location.Substring(rootPath.Length, location.Length - rootPath.Length);
                }
                String fileName = location;
                // Only the status text is shortened. Names over 67 characters keep their last
                // segment, gain parent segments from the end while the text stays under 64
                // characters, and get "..." in front.
                if (fileName.Length > 67)
                {
                    String[] split = breakDownPath(location);
                    fileName = split[split.Length - 1];
                    for (int i = split.Length - 2; i >= 0; i--)
                    {
                        if (fileName.Length + split[i].Length >= 64)
                        {
                            break;
                        }
                        fileName = "\\" + split[i] + fileName;
                    }
                    fileName = "..." + fileName;
                }

                currentPackingFile.Text = "Packaging " + fileName;

                FileStream fs = File.OpenRead(file.FullName);
                ZipEntry entry = new ZipEntry(location);
                zipFile.PutNextEntry(entry);
                int bytesRead = 0;
                byte[] storage = new byte[4096];

                // Copies the file in 4096-byte chunks until Read returns 0 at the end of the file.
                while ((bytesRead = fs.Read(storage, 0, storage.Length)) > 0)
                {
                    zipFile.Write(storage, 0, bytesRead);
                }
                zipFile.CloseEntry();
                fs.Close();
            }
        }

        /// <summary>
        /// Reads the route id as the segment straight after the prefix.
        /// "D:\RS\Content\Routes\R1\Scenarios\x.bin" gives "R1". A file lying directly in Routes
        /// gives nothing, because no backslash follows its name.
        /// </summary>
        private String[] extractFileID(String line, String path, String[] ids)
        {
            // isRoute and route at start would be better, but pointless as a route won't reside outside the Assets directory
            // structure no matter what.
            if (line.Length > path.Length && line.Substring(0, path.Length) == path)
            {
                int i = path.Length;
                for (; i < line.Length && line[i] != '\\'; i++) ;
                if (i != line.Length)
                {
                    ids = addID(line.Substring(path.Length, i - path.Length), ids);
                }
            }
            return ids;
        }
        /// <summary>
        /// The same rule applied to folder paths. "D:\RS\Content\Routes\R1" adds nothing, because
        /// no backslash follows R1, but "D:\RS\Content\Routes\R1\Scenarios" adds R1.
        /// </summary>
        private String[] extractDirectoryID(String line, String path, String[] ids)
        {
            if (line.Length > path.Length && line.Substring(0, path.Length) == path)
            {
                int i = path.Length;
                for (; i < line.Length && line[i] != '\\'; i++) ;
                if (i != line.Length)
                {
                    ids = addID(line.Substring(path.Length, i - path.Length), ids);
                }
            }
            return ids;
        }
        /// <summary>
        /// Adds the id only if an exact, case-sensitive match is not already present, so each route
        /// name is listed once and ids keep the order first seen.
        /// </summary>
        private String[] addID(String id, String[] ids)
        {
            if (!containsID(id, ids))
            {
                String[] newIds = new String[ids.Length + 1];
                for (int i = 0; i < ids.Length; i++)
                {
                    newIds[i] = ids[i];
                }
                newIds[newIds.Length - 1] = id;
                return newIds;
            }
            else
            {
                return ids;
            }
        }
        private Boolean containsID(String id, String[] ids)
        {
            for (int i = 0; i < ids.Length; i++)
            {
                if (ids[i] == id)
                {
                    return true;
                }
            }
            return false;
        }

        private void serzExitReceived(System.Object sender, EventArgs e)
        {
            Console.WriteLine("Exited!");
            Process sendingProcess = (Process)sender;
            Console.WriteLine(sendingProcess.StandardOutput.ReadToEnd());
        }
        private void serz_ErrorDataReceived(System.Object sender, EventArgs e)
        {
            Console.WriteLine("Error!");
            Process sendingProcess = (Process)sender;
            Console.WriteLine(sendingProcess.StandardOutput.ReadToEnd());
        }
        private void serz_Disposed(System.Object sender, EventArgs e)
        {
            Console.WriteLine("Disposed!");
            Process sendingProcess = (Process)sender;
            Console.WriteLine(sendingProcess.StandardOutput.ReadToEnd());
        }
        private void serz_OutputDataReceived(System.Object sender, EventArgs e)
        {
            Console.WriteLine("Output!");
            Process sendingProcess = (Process)sender;
            Console.WriteLine(sendingProcess.StandardOutput.ReadToEnd());
        }

        /// <summary>
        /// Collects, in file order, every line of the XML blocks whose id is in idList. For
        /// scenarios, the XML is first produced from the matching .bin file and deleted after
        /// reading. Progress moves by xmlAddition in total, half while reading and half over the
        /// blocks.
        /// </summary>
        private String[] findXML(String[] idList, String path, String startTag, float xmlAddition, Boolean scenario)
        {
            String[] resultant = new String[0];

            if (scenario)
            {
                // The last three characters of path are replaced, so "...\Scenarios.xml" becomes
                // "...\Scenarios.bin".
                String binPath = path.Substring(0, path.Length - 3) + "bin";
                Process serz = new Process();
                serz.StartInfo.CreateNoWindow = false;
                // With no .bin file, the route's scenarios yield no XML lines. writeXMLToZip still
                // writes the entry with its id list.
                if (!File.Exists(binPath))
                {
                    // If a bin file doesn't exist don't allow the scenario to be packaged
                    return new String[0];
                }
                serz.StartInfo.Arguments = "\"" + binPath + "\"";
                // serz.exe is looked for first beside the packager, then in the install folder. If
                // neither has it, the finished page shows a red failure message and no lines are
                // returned.
                if (File.Exists(currentDirectory + "\\serz.exe"))
                {
                    serz.StartInfo.FileName = currentDirectory + "\\serz.exe";
                }
                else if (File.Exists(directorySearchBox.Text + "\\serz.exe"))
                {
                    serz.StartInfo.FileName = directorySearchBox.Text + "\\serz.exe";
                }
                else
                {
                    packagerFinishedResult.ForeColor = Color.Red;
                    packagerFinishedResult.Text = "was not successfully created - could not locate serz.exe";
                    return new String[0];
                }
                serz.Start();
                // Waits for serz.exe to finish so the .xml at path is read only after the process
                // has exited.
                serz.WaitForExit();
            }
            //find file
            int finalProgressPoint = creationProgressBar.Value + (int)xmlAddition;
            if (File.Exists(path))
            {
                StreamReader xmlInput = new StreamReader(path);
                String[] routesXML = new String[0];
                String idTag = "\t\t\t\t\t<DevString d:type=\"cDeltaString\">";
                idLocation[] locationOfIDs = new idLocation[0];
                String line;
                float progressIncrement = xmlAddition / 2;
                creationProgressBar.Value = creationProgressBar.Value + (int)progressIncrement;

                while ((line = xmlInput.ReadLine()) != null)
                {
                    // we are looking for <cRouteProperties if it is a route and <cScenarioProperties if it is not
                    // create string array from reading in stream, iterate through and store markers of all cRouteProperties and cScenarioProperties
                    routesXML = addXMLLine(routesXML, line);
                    // A block starts at a line that begins with startTag, including its leading
                    // tabs. A differently indented line is not seen as a start.
                    if (line.Length > startTag.Length && line.Substring(0, startTag.Length) == startTag)
                    {
                        // Records the new start and closes the previous block one line above it.
                        locationOfIDs = addID(locationOfIDs, routesXML.Length - 1);
                    }
                }
                xmlInput.Close();
                Console.WriteLine();
                // go through nested array to see if id matches list, and if it does add the appropriate lines to the string array
                if (locationOfIDs.Length > 0)
                {
                    locationOfIDs[locationOfIDs.Length - 1].end = routesXML.Length - 3;
                    float increment = progressIncrement / locationOfIDs.Length;
                    float increase = 0;
                    for (int i = 0; i < locationOfIDs.Length; i++)
                    {

                        Application.DoEvents();
                        increase += increment;
                        int progressInc = 0;
                        if (increase > 1)
                        {
                            progressInc = (int)increase;
                            increase -= progressInc;
                        }
                        creationProgressBar.Value = creationProgressBar.Value + progressInc;

                        locationOfIDs[i].id = getID(locationOfIDs[i], routesXML, idTag);
                        Console.WriteLine(locationOfIDs[i].id + " " + locationOfIDs[i].start + " " + locationOfIDs[i].end);
                        Console.WriteLine(routesXML[locationOfIDs[i].start]);
                        Console.WriteLine(routesXML[locationOfIDs[i].end]);
                        Console.WriteLine();
                        // A matching block is copied whole, start and end lines included.
                        if (containsID(locationOfIDs[i].id, idList))
                        {
                            Console.WriteLine("Contains id - " + locationOfIDs[i].id);
                            for (int j = locationOfIDs[i].start; j <= locationOfIDs[i].end; j++)
                            {
                                resultant = addXMLLine(resultant, routesXML[j]);
                            }
                        }
                    }
                }
            }
            creationProgressBar.Value = finalProgressPoint;
            if (scenario)
            {
                if (File.Exists(path))
                {
                    // Only the .xml made from a scenario .bin is deleted; Routes.xml is left
                    // alone.
                    File.Delete(path);
                }
            }
            return resultant;
        }

        // used in findXML function to confirm whether Id is found within route or scenario file
        private idLocation[] addID(idLocation[] ids, int idLine)
        {
            // The previous block's end is set on the input array before copying. Because
            // idLocation is a struct copied by value, a change after the copy would not reach
            // output.
            idLocation[] output = new idLocation[ids.Length + 1];
            if (ids.Length > 0)
            {
                ids[ids.Length - 1].end = idLine - 1;
            }
            for (int i = 0; i < ids.Length; i++)
            {
                output[i] = ids[i];
            }
            output[output.Length - 1] = new idLocation();
            output[output.Length - 1].start = idLine;
            return output;
        }

        // retrieves id portion from a string
        private String getID(idLocation id, String[] routesXML, String idTag)
        {
            if (id.start != 0 && routesXML[id.start + 7].Substring(0, idTag.Length) == idTag)
            {
                int index = idTag.Length;
                for (; index < routesXML[id.start + 7].Length && routesXML[id.start + 7][index] != '<'; index++) ;
                if (index < routesXML[id.start + 7].Length)
                {
                    return routesXML[id.start + 7].Substring(idTag.Length, index - idTag.Length);
                }
            }
            return "";
        }
        // Used to add a line onto the routesXML to store all the lines of xml needs to be used to concatenate xml info.
        private String[] addXMLLine(String[] routesXML, String nextLine)
        {
            // Returns a new array one longer with nextLine last, copying every earlier line.
            String[] newRoutesXML = new String[routesXML.Length + 1];
            for (int i = 0; i < routesXML.Length; i++)
            {
                newRoutesXML[i] = routesXML[i];
            }
            newRoutesXML[newRoutesXML.Length - 1] = nextLine;
            return newRoutesXML;
        }

        // --------------------------------- createPackagePanelBranch--------------------------------
        #region nextCreatePackagePanelClick 
        private void nextCreatePackagePanelClick(System.Object sender, System.EventArgs e)
        {
            createPackagePanel.Enabled = false;
            createPackagePanel.Visible = false;
            // Copies the label that already has doubled ampersands, so the finished page shows the
            // name as typed.
            packagerFinishedInfo.Text = confirmPackageName.Text;
            packagerFinishedPanel.Visible = true;
            packagerFinishedPanel.Enabled = true;
            cancelPakagerFinished.Focus();
        }
        #endregion

        // --------------------------------- createPackagePanelBranch--------------------------------
        #region returnToStartClick
        private void returnToStartClick(System.Object sender, System.EventArgs e)
        {
            packagerFinishedPanel.Enabled = false;
            packagerFinishedPanel.Visible = false;
            // Panels are reset before the intro shows, so the next run starts with empty trees and
            // fields while the install folder stays in directorySearchBox.
            resetPanels();
            packagerIntroPanel.Visible = true;
            packagerIntroPanel.Enabled = true;
            NextPackagerIntro.Focus();
        }
        #endregion

        // used to return the panels back to their starting point after a new package has been created - allows easily creation of a second package
        private void resetPanels()
        {
            // Next on the contents step is disabled here because clearing the trees does not fire
            // packageContentsRemoveClick.
            nextChoosePackageContents.Enabled = false;
            directoryContentsRaSDisplay.Nodes.Clear();
            directoryContentsAssetsDisplay.Nodes.Clear();
            packageContentsRaSDisplay.Nodes.Clear();
            packageContentsAssetsDisplay.Nodes.Clear();
            // Makes the next visit to the contents step rebuild the directory trees from the
            // install folder.
            updateContents = true;

            // Clearing the name fires packageNameBoxText, which also leaves Next disabled.
            packageNameBox.Text = "";
            invalidNameError.Text = "";
            nextNamePackage.Enabled = false;

            packageLocationBox.Text = "";
            nextSelectPackageLocationPanel.Enabled = false;

            creationProgressBar.Value = 0;
            nextCreatePackagePanel.Enabled = false;
            currentPackingFile.Text = "";

            confirmPackageName.Text = "";
            confirmFilelist.Text = "";
            create.Enabled = true;
            previousCreatePackagePanel.Enabled = true;
            cancelCreatePackagePanel.Enabled = true;
            creationInfoText.Text = "Press Create to create a route package called";

            packagerFinishedInfo.Text = "";
            packagerFinishedResult.ForeColor = Color.Black;
            // Restores the success text and colour, which findXML may have changed to its red
            // serz.exe message.
            packagerFinishedResult.Text = "Was Succesfully Created";
        }

        //----------------------------------------------------------------------------------------------------------------------------------------
        #region ResizeWindow
        //----------------------------------------------------------------------------------------------------------------------------------------
        // ResizeWindow - when the window is made taller, moves the buttons down and grows the panels and trees by the height change
        private void ResizeWindow(System.Object sender, System.EventArgs e)
        {
            // Applies the height change since the last resize to every panel, tab page and tree,
            // and moves every Button down by the same amount. Going from 420 to 470 gives diff 50:
            // panels grow from 240 to 290 and Next buttons move from y 208 to 258.
            int diff;
            if (this.Size.Height > this.MinimumSize.Height)
            {
                diff = this.Size.Height - currentSize;
                // resize panel components
                resizeComponent(diff, namePackagePanel);
                resizeComponent(diff, createPackagePanel);
                resizeComponent(diff, packagerFinishedPanel);
                resizeComponent(diff, selectInstallDirectoryPanel);
                resizeComponent(diff, packagerIntroPanel);
                resizeComponent(diff, selectPackageLocationPanel);
                resizeComponent(diff, choosePackageContents);
                // resize button components
                resizeComponent(diff, CancelPackagerIntro);
                resizeComponent(diff, NextPackagerIntro);
                resizeComponent(diff, nextNamePackage);
                resizeComponent(diff, cancelNamePackage);
                resizeComponent(diff, cancelCreatePackagePanel);
                resizeComponent(diff, cancelPakagerFinished);
                resizeComponent(diff, previousFindDirectory);
                resizeComponent(diff, nextFindDirectory);
                resizeComponent(diff, cancelFindDirectory);
                resizeComponent(diff, previousNamePackage);
                resizeComponent(diff, returnToStart);
                resizeComponent(diff, previousCreatePackagePanel);
                resizeComponent(diff, create);
                resizeComponent(diff, nextCreatePackagePanel);
                resizeComponent(diff, cancelSelectPackageLocationPanel);
                resizeComponent(diff, nextSelectPackageLocationPanel);
                resizeComponent(diff, previousSelectPackageLocationPanel);
                resizeComponent(diff, cancelChoosePackageContents);
                resizeComponent(diff, nextChoosePackageContents);
                resizeComponent(diff, previousChoosePackageContents);
                // resize table components
                resizeComponent(diff, directoryContents);
                resizeComponent(diff, packageContents);
                resizeComponent(diff, packageContentsRaS);
                resizeComponent(diff, packageContentsAssets);
                resizeComponent(diff, directoryContentsRaS);
                resizeComponent(diff, directoryContentsAssets);
                // resize treeview components
                resizeComponent(diff, packageContentsRaSDisplay);
                resizeComponent(diff, packageContentsAssetsDisplay);
                resizeComponent(diff, directoryContentsRaSDisplay);
                resizeComponent(diff, directoryContentsAssetsDisplay);
                // Storing the new height makes the next resize apply only the new change, not the
                // total since start.
                currentSize = this.Size.Height;
            }
        }

        /// <summary>
        /// The overloads are picked by the declared type of the argument. Buttons move down, while
        /// panels, tab controls, tab pages and trees grow taller; width is never changed.
        /// </summary>
        private void resizeComponent(int change, Panel component)
        {
            component.Size = new Size(component.Width, component.Height + change);
        }

        private void resizeComponent(int change, Button component)
        {
            component.Location = new Point(component.Location.X, component.Location.Y + change);
        }

        private void resizeComponent(int change, TabControl component)
        {
            component.Size = new Size(component.Width, component.Height + change);
        }

        private void resizeComponent(int change, TabPage component)
        {
            component.Size = new Size(component.Width, component.Height + change);
        }

        private void resizeComponent(int change, TreeView component)
        {
            component.Size = new Size(component.Width, component.Height + change);
        }
        #endregion


        // Event handlers for the on enter event
        private void locateDirectoryEnter(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // '\r' is the character Enter produces. The handler acts only when Next is enabled, so
            // Enter cannot skip the checks that enabled it.
            if (e.KeyChar == '\r' && nextFindDirectory.Enabled)
            {
                // The click handler is called directly; it ignores its arguments, so passing the
                // key event works.
                nextFindDirectoryClick(sender, e);
            }
        }
        private void createNameEnter(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Enter moves on only when the name is non-empty and free of banned characters, the
            // same state that enables Next.
            if (e.KeyChar == '\r' && nextNamePackage.Enabled)
            {
                nextNamePackageClick(sender, e);
            }
        }
        private void chooseDeploymentLocationEnter(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Enter moves on only when the typed folder exists, the same state that enables Next.
            if (e.KeyChar == '\r' && nextSelectPackageLocationPanel.Enabled)
            {
                nextSelectPackageLocationPanelClick(sender, e);
            }
        }
    }
}
