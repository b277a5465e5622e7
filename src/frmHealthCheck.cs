/*
 * Shows the results of a health check: a summary grid of five fixed categories, each marked with a
 * tick or a cross, and a detail grid listing the issues and repair actions for the selected
 * category. Results arrive as an ArrayList through the HealthCheck singleton's ErrorData event.
 * PopulateHealthCheckStatusData copies them into dt, UpdateGrid rebuilds the summary from dt, and
 * zmGridCheck_AfterRowActivate copies the selected category's rows into dtRepairAction, which the
 * detail grid shows. Clicking a pending repair action writes its command line to commandLine.bat,
 * marks the issue performed in both tables, and runs the batch file or a browser. One form
 * instance is shared through Instance; Cancel clears it and unsubscribes so a new form can be
 * made.
 */
using System;
using System.Collections;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinDataSource;
using System.IO;
using System.Windows.Forms;
using GUIFuncLib;
using BugsHandler;
using System.Diagnostics;
using CommonInterfaces;
using System.Data;
using System.Drawing;
using MelsatiaGUILib;
using AppDataHandler;
using LanguageHandler;

namespace CyreZo
{
	/// <summary>
	/// Summary description for FrmHealthCheck.
	/// </summary>
	public class FrmHealthCheck : RoundForm
	{
		#region Variable Declaration
		private ImgButton imgButtonCancel;
		private flexInfoArcPanel panelHealthCheck;
		private ZMAdvanceDataGrid zmGridCheck;
		private UltraDataSource ultraDataSource1;
		/// <summary>
		/// Every issue from the last result list, in the columns Category, Command Line, Message
		/// and Repair Action; the grids are rebuilt from this table.
		/// </summary>
		private DataTable dt;
        /// <summary>
        /// Holds only the rows of dt for the category active in zmGridCheck, with the same four
        /// columns; bound to zmAdvanceDataGrid1.
        /// </summary>
        private DataTable dtRepairAction;
		/// <summary>
		/// Summary table bound to zmGridCheck: one row per category, with a status image or an
		/// empty cell before any results.
		/// </summary>
		private DataTable healthCheck;
		private UltraDataSource ultraDataSource2;
		private System.Windows.Forms.Form frmMain;
		private flexInfoArcPanel panelRepairAction;
		private UltraDataSource ultraDataSource3;

		/// <summary>
		/// Instance of FrmHealthCheck as static to implement singleton pattern
		/// 
		/// </summary>
		private static FrmHealthCheck instance;
		private static UltraGridRow checkActiveRow = null;
        /// <summary>
        /// Flag to be set when Repair is invoked and need to re-encrypt files
        /// </summary>
        private bool repairInvoked = false;

		private UltraDataSource ultraDataSource4;
		private UltraDataSource ultraDataSource5;
		private ZMAdvanceDataGrid zmAdvanceDataGrid1;
		private UltraDataSource ultraDataSource6;
		private UltraDataSource ultraDataSource7;
        private System.Windows.Forms.PictureBox pctTick;
        private System.Windows.Forms.Label lblHealthy;
        private System.Windows.Forms.Label lblRepair;
        private System.Windows.Forms.PictureBox pctCross;
        private ImgButton imgButtonRefresh;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Creates the instance when the type is first used
		/// </summary>
		static FrmHealthCheck()
		{
			if(null == instance)
			{
				// Runs once, on first use of the type, so Instance already has a form before its
				// getter first runs.
				instance = new FrmHealthCheck();
			}
		}

		/// <summary>
		/// Called to get the instance. If instance is not created previously then creates and returns,
		/// else returns the created instance of FrmHealthCheck.
		/// </summary>
		/// <value>Instance of FrmHealthCheck</value>
		public static FrmHealthCheck Instance
		{
			get
			{
				// Is 'instance' null?
				if(null == instance)
				{
					// Reached after the Cancel handler sets instance to null, so the next caller
					// gets a fresh form.
					instance = new FrmHealthCheck();
				}

				return instance;
			}
		}

		/// <summary>
		/// Destructor of FrmHealthCheck
		/// </summary>
		~FrmHealthCheck()
		{
			// Passing false skips disposing components; only the base form's cleanup runs from the
			// finalizer.
			this.Dispose(false);
		}

        #endregion

        #region Constructors
		/// <summary>
		/// Consutructor of FrmHealthCheck
		/// </summary>
		public FrmHealthCheck()
		{
			// Must come first: the grids, panels and buttons used below are created in
			// InitializeComponent.
			InitializeComponent();
            repairInvoked = false;

            dtRepairAction = new DataTable("dtRepairAction");

            dtRepairAction.Columns.Add("category", typeof(string));

            dtRepairAction.Columns.Add("cmdLine", typeof(string));

            dtRepairAction.Columns.Add("message", typeof(string));

            dtRepairAction.Columns.Add("repairAction", typeof(string));

            // Columns are read-only; UpdateRowRepaired and the click handler lift this briefly
            // whenever they write Repair Action.
            dtRepairAction.Columns[0].ReadOnly = true;
            dtRepairAction.Columns[1].ReadOnly = true;
            dtRepairAction.Columns[2].ReadOnly = true;
            dtRepairAction.Columns[3].ReadOnly = true;

            // Renames the columns; CheckPending and UpdateRowRepaired look up "Repair Action" by
            // this new name, while the filters' lower-case "category" still resolves to the
            // renamed Category column through the column lookup's case-insensitive fallback.
            dtRepairAction.Columns[0].ColumnName = "Category";
            dtRepairAction.Columns[1].ColumnName = "Command Line";
            dtRepairAction.Columns[2].ColumnName = "Message";
            dtRepairAction.Columns[3].ColumnName = "Repair Action";

			healthCheck = new DataTable("HealthCheck");
			healthCheck.Columns.Add("ListofCategory",typeof(string));
			healthCheck.Columns.Add("Status", typeof(Image));
			healthCheck.Columns[0].ColumnName = "Category";
			healthCheck.Columns[1].ColumnName = "Status";
			healthCheck.Columns[0].ReadOnly = true;
			healthCheck.Columns[1].ReadOnly = true;

			// The grid is bound before the rows are added, so the five category rows appear
			// through the binding with empty Status cells.
			zmGridCheck.DataSource = healthCheck;
			zmGridCheck.DataBind();
			AddCategoryRows();

            /*Setting up the Data Table for Populating the Grid with Contents from the list 
             passed from HealthCheck.cs class
            */
            dt = new DataTable("Results");

            dt.Columns.Add("category", typeof(string));

            dt.Columns.Add("cmdLine", typeof(string));

            dt.Columns.Add("message", typeof(string));
			
            dt.Columns.Add("repairAction", typeof(string));

            dt.Columns[0].ReadOnly = true;
            dt.Columns[1].ReadOnly = true;
            dt.Columns[2].ReadOnly = true;
            dt.Columns[3].ReadOnly = true;

            // Uses the same column names as dtRepairAction, so the rows of dt can be copied value
            // for value into the detail grid.
            dt.Columns[0].ColumnName = "Category";
            dt.Columns[1].ColumnName = "Command Line";
            dt.Columns[2].ColumnName = "Message";
            dt.Columns[3].ColumnName = "Repair Action";


            zmAdvanceDataGrid1.DataSource = dtRepairAction;
            zmAdvanceDataGrid1.DataBind();

            // Category and Command Line stay in the table for matching and launching but are
            // hidden; Message and Repair Action share the grid width evenly.
            zmAdvanceDataGrid1.DisplayLayout.Bands[0].Columns[0].Width = 0;  
            zmAdvanceDataGrid1.DisplayLayout.Bands[0].Columns[1].Width = 0; 
            zmAdvanceDataGrid1.DisplayLayout.Bands[0].Columns[2].Width = zmAdvanceDataGrid1.Width/2;
            zmAdvanceDataGrid1.DisplayLayout.Bands[0].Columns[3].Width = zmAdvanceDataGrid1.Width/2;

            zmAdvanceDataGrid1.DisplayLayout.Bands[0].Columns[0].Hidden = true;
            zmAdvanceDataGrid1.DisplayLayout.Bands[0].Columns[1].Hidden = true;


			// Each new form subscribes to the HealthCheck singleton's event. The Cancel button
			// removes the subscription when it lets the form be recreated.
			HealthCheck.Instance.ErrorData+= new SendErrorDataDelegate(HealthCheckErrorData);
            // Captions and the window title are taken from the active language; the legend labels
            // below are fixed English text.
            imgButtonCancel.Caption = GUIContext.ActiveLang.getString(Common.Close);

            //Setting up the curvature and border style of the panel.
			panelHealthCheck.Curvature=10;
			panelHealthCheck.BorderStyle=System.Windows.Forms.BorderStyle.FixedSingle;
			panelHealthCheck.BorderWidth=2;

			panelRepairAction.Curvature=10;
			panelRepairAction.BorderStyle=System.Windows.Forms.BorderStyle.FixedSingle;
			panelRepairAction.BorderWidth=2;

			//Setting up the selection type
			zmGridCheck.DisplayLayout.Override.SelectTypeCell=SelectType.None;
			zmGridCheck.DisplayLayout.Override.SelectTypeCol=SelectType.None;
			zmGridCheck.DisplayLayout.Override.SelectTypeRow=SelectType.None;	  

            this.Text = GUIContext.ActiveLang.getString(Common.HealthCheck);

            // The legend uses the same skin images that UpdateGrid places in the Status column.
            pctTick.Image = GUIContext.ActiveSkin.IMAGES_GREEN_TICK;
            pctCross.Image = GUIContext.ActiveSkin.IMAGES_RED_CROSS;
            lblHealthy.Text = "=   Healthy";
            lblRepair.Text = "=   Repair Needed";

            imgButtonRefresh.Caption = GUIContext.ActiveLang.getString(Common.Refresh);

			GUIFuncLib.GUIFuncLib.initImgButton2(imgButtonCancel);
			GUIFuncLib.GUIFuncLib.initImgButton2(imgButtonRefresh);
			GUIFuncLib.GUIFuncLib.initDialogImages(this,true,"",50,this.Height-65);
            // Switches both grids to whole-row selection on click, replacing the CellSelect set in
            // InitializeComponent.
            zmAdvanceDataGrid1.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            zmGridCheck.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
        }
		#endregion 
		
		/// <summary>
		/// Used to call GC until it deallocates the memory
		/// </summary>
		public void CollectGarbage(){GC.Collect();}



		/// <summary>
		/// Defines the rows of the grid	
		/// The rows are,
		/// 1. Wireless Drivers
		/// 2. Skins
		/// 3. Plugins
		/// 4. Cellular
		/// 5. Miscellaneous
		/// </summary>
		private void AddCategoryRows()
		{
			// Adds the five categories in the same fixed order UpdateGrid uses, so row 0 is always
			// Wireless Drivers.
			DataRow dr = healthCheck.NewRow();
			dr[0] = "Wireless Drivers";
			healthCheck.Rows.Add(dr);
	
			dr = healthCheck.NewRow();
			dr[0] = "Skins";
			healthCheck.Rows.Add(dr);

			dr = healthCheck.NewRow();
			dr[0] = "Plugins";
			healthCheck.Rows.Add(dr);

			dr = healthCheck.NewRow();
			dr[0] = "Cellular";
			healthCheck.Rows.Add(dr);

			dr = healthCheck.NewRow();
			dr[0] = "Miscellaneous";
			healthCheck.Rows.Add(dr);
		}
		#region Cleanup
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only when disposing is true are the designer components released.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion
        #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("List of Category");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Status");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("List of Category");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Status");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("List of Category");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn4 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Status");
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("category");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("cmdLine");
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("message");
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("repairAction");
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn5 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("category");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn6 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("cmdLine");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn7 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("message");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn8 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("repairAction");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn9 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Error Category");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn10 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Repair Action");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn11 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("message");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn12 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("commandLine");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn13 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("category");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn14 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("message");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn15 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("repairaction");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn16 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("commandline");
            this.imgButtonCancel = new ImgButton();
            this.panelHealthCheck = new GUIFuncLib.flexInfoArcPanel();
            this.lblRepair = new System.Windows.Forms.Label();
            this.pctCross = new System.Windows.Forms.PictureBox();
            this.lblHealthy = new System.Windows.Forms.Label();
            this.pctTick = new System.Windows.Forms.PictureBox();
            this.zmGridCheck = new ZMAdvanceDataGrid();
            this.ultraDataSource2 = new Infragistics.Win.UltraWinDataSource.UltraDataSource();
            this.ultraDataSource1 = new Infragistics.Win.UltraWinDataSource.UltraDataSource();
            this.panelRepairAction = new GUIFuncLib.flexInfoArcPanel();
            this.zmAdvanceDataGrid1 = new ZMAdvanceDataGrid();
            this.ultraDataSource7 = new Infragistics.Win.UltraWinDataSource.UltraDataSource();
            this.ultraDataSource5 = new Infragistics.Win.UltraWinDataSource.UltraDataSource();
            this.ultraDataSource3 = new Infragistics.Win.UltraWinDataSource.UltraDataSource();
            this.ultraDataSource4 = new Infragistics.Win.UltraWinDataSource.UltraDataSource();
            this.ultraDataSource6 = new Infragistics.Win.UltraWinDataSource.UltraDataSource();
            this.imgButtonRefresh = new ImgButton();
            this.panelHealthCheck.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zmGridCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource1)).BeginInit();
            this.panelRepairAction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zmAdvanceDataGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource6)).BeginInit();
            this.SuspendLayout();
            // 
            // imgButtonCancel
            // 
            this.imgButtonCancel.AutoSize = false;
            this.imgButtonCancel.Caption = "";
            this.imgButtonCancel.CaptionAtBottom = false;
            this.imgButtonCancel.ImageOff = null;
            this.imgButtonCancel.ImageOn = null;
            this.imgButtonCancel.Location = new System.Drawing.Point(344, 437);
            this.imgButtonCancel.Name = "imgButtonCancel";
            this.imgButtonCancel.ShowFocusRect = false;
            this.imgButtonCancel.Size = new System.Drawing.Size(72, 24);
            this.imgButtonCancel.TabIndex = 1;
            this.imgButtonCancel.Click += new System.EventHandler(this.imgButtonCancel_Click);
            // 
            // panelHealthCheck
            // 
            this.panelHealthCheck.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panelHealthCheck.BorderWidth = 1;
            this.panelHealthCheck.Controls.Add(this.lblRepair);
            this.panelHealthCheck.Controls.Add(this.pctCross);
            this.panelHealthCheck.Controls.Add(this.lblHealthy);
            this.panelHealthCheck.Controls.Add(this.pctTick);
            this.panelHealthCheck.Controls.Add(this.zmGridCheck);
            this.panelHealthCheck.HeaderCaptionImage = null;
            this.panelHealthCheck.HeaderCaptionText = null;
            this.panelHealthCheck.Location = new System.Drawing.Point(16, 24);
            this.panelHealthCheck.Name = "panelHealthCheck";
            this.panelHealthCheck.ShowHeader = false;
            this.panelHealthCheck.Size = new System.Drawing.Size(408, 224);
            this.panelHealthCheck.TabIndex = 22;
            // 
            // lblRepair
            // 
            this.lblRepair.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRepair.Location = new System.Drawing.Point(189, 200);
            this.lblRepair.Name = "lblRepair";
            this.lblRepair.Size = new System.Drawing.Size(155, 16);
            this.lblRepair.TabIndex = 4;
            this.lblRepair.Text = "Repair Needed";
            this.lblRepair.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pctCross
            // 
            this.pctCross.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.pctCross.Location = new System.Drawing.Point(168, 200);
            this.pctCross.Name = "pctCross";
            this.pctCross.Size = new System.Drawing.Size(16, 16);
            this.pctCross.TabIndex = 3;
            this.pctCross.TabStop = false;
            // 
            // lblHealthy
            // 
            this.lblHealthy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHealthy.Location = new System.Drawing.Point(56, 200);
            this.lblHealthy.Name = "lblHealthy";
            this.lblHealthy.Size = new System.Drawing.Size(80, 16);
            this.lblHealthy.TabIndex = 2;
            this.lblHealthy.Text = "Healthy";
            this.lblHealthy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pctTick
            // 
            this.pctTick.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.pctTick.Location = new System.Drawing.Point(32, 200);
            this.pctTick.Name = "pctTick";
            this.pctTick.Size = new System.Drawing.Size(16, 16);
            this.pctTick.TabIndex = 1;
            this.pctTick.TabStop = false;
            // 
            // zmGridCheck
            // 
            this.zmGridCheck.DataSource = this.ultraDataSource2;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance1.TextHAlign = Infragistics.Win.HAlign.Left;
            appearance1.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.zmGridCheck.DisplayLayout.Appearance = appearance1;
            this.zmGridCheck.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            appearance7.TextHAlign = Infragistics.Win.HAlign.Left;
            ultraGridColumn1.FilterOperatorAppearance = appearance7;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Descending;
            ultraGridColumn1.Width = 272;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Descending;
            ultraGridColumn2.Width = 102;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2});
            this.zmGridCheck.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.zmGridCheck.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.zmGridCheck.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.zmGridCheck.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.zmGridCheck.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.zmGridCheck.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.zmGridCheck.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.zmGridCheck.DisplayLayout.MaxColScrollRegions = 1;
            this.zmGridCheck.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.zmGridCheck.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.zmGridCheck.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.zmGridCheck.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.zmGridCheck.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.zmGridCheck.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            this.zmGridCheck.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.zmGridCheck.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.zmGridCheck.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            this.zmGridCheck.DisplayLayout.Override.CardAreaAppearance = appearance19;
            appearance25.BorderColor = System.Drawing.Color.Silver;
            appearance25.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance25.ImageVAlign = Infragistics.Win.VAlign.Middle;
            appearance25.TextTrimming = Infragistics.Win.TextTrimming.Word;
            this.zmGridCheck.DisplayLayout.Override.CellAppearance = appearance25;
            this.zmGridCheck.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            this.zmGridCheck.DisplayLayout.Override.CellPadding = 0;
            appearance26.BackColor = System.Drawing.SystemColors.Control;
            appearance26.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance26.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance26.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance26.BorderColor = System.Drawing.SystemColors.Window;
            this.zmGridCheck.DisplayLayout.Override.GroupByRowAppearance = appearance26;
            appearance27.TextHAlign = Infragistics.Win.HAlign.Center;
            appearance27.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.zmGridCheck.DisplayLayout.Override.HeaderAppearance = appearance27;
            this.zmGridCheck.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.zmGridCheck.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance28.BackColor = System.Drawing.SystemColors.Window;
            appearance28.BorderColor = System.Drawing.Color.Silver;
            this.zmGridCheck.DisplayLayout.Override.RowAppearance = appearance28;
            this.zmGridCheck.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance29.BackColor = System.Drawing.Color.White;
            appearance29.BackColor2 = System.Drawing.Color.White;
            appearance29.BackColorDisabled = System.Drawing.Color.White;
            appearance29.BackColorDisabled2 = System.Drawing.Color.White;
            appearance29.BackGradientAlignment = Infragistics.Win.GradientAlignment.Form;
            appearance29.ForeColor = System.Drawing.Color.Black;
            this.zmGridCheck.DisplayLayout.Override.SelectedCellAppearance = appearance29;
            appearance30.BackColor = System.Drawing.Color.White;
            appearance30.BackColor2 = System.Drawing.Color.White;
            appearance30.BackColorDisabled = System.Drawing.Color.White;
            appearance30.BackColorDisabled2 = System.Drawing.Color.White;
            appearance30.ForeColor = System.Drawing.Color.Black;
            this.zmGridCheck.DisplayLayout.Override.SelectedRowAppearance = appearance30;
            this.zmGridCheck.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.zmGridCheck.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.zmGridCheck.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance31.BackColor = System.Drawing.SystemColors.ControlLight;
            this.zmGridCheck.DisplayLayout.Override.TemplateAddRowAppearance = appearance31;
            this.zmGridCheck.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.zmGridCheck.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.zmGridCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zmGridCheck.Location = new System.Drawing.Point(16, 16);
            this.zmGridCheck.Name = "zmGridCheck";
            this.zmGridCheck.Size = new System.Drawing.Size(376, 176);
            this.zmGridCheck.TabIndex = 0;
            this.zmGridCheck.AfterRowActivate += new System.EventHandler(this.zmGridCheck_AfterRowActivate);
            // 
            // ultraDataSource2
            // 
            ultraDataColumn1.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn2.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            this.ultraDataSource2.Band.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2});
            // 
            // ultraDataSource1
            // 
            this.ultraDataSource1.Band.Columns.AddRange(new object[] {
            ultraDataColumn3,
            ultraDataColumn4});
            // 
            // panelRepairAction
            // 
            this.panelRepairAction.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panelRepairAction.BorderWidth = 1;
            this.panelRepairAction.Controls.Add(this.zmAdvanceDataGrid1);
            this.panelRepairAction.HeaderCaptionImage = null;
            this.panelRepairAction.HeaderCaptionText = null;
            this.panelRepairAction.Location = new System.Drawing.Point(16, 264);
            this.panelRepairAction.Name = "panelRepairAction";
            this.panelRepairAction.ShowHeader = false;
            this.panelRepairAction.Size = new System.Drawing.Size(408, 152);
            this.panelRepairAction.TabIndex = 23;
            // 
            // zmAdvanceDataGrid1
            // 
            this.zmAdvanceDataGrid1.DataSource = this.ultraDataSource7;
            appearance32.BackColor = System.Drawing.SystemColors.Window;
            appearance32.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            appearance32.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance32.TextHAlign = Infragistics.Win.HAlign.Left;
            appearance32.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.zmAdvanceDataGrid1.DisplayLayout.Appearance = appearance32;
            ultraGridColumn3.Header.VisiblePosition = 0;
            ultraGridColumn3.Width = 14;
            appearance33.FontData.UnderlineAsString = "True";
            appearance33.ForeColor = System.Drawing.Color.Blue;
            ultraGridColumn4.CellAppearance = appearance33;
            ultraGridColumn4.Header.VisiblePosition = 1;
            ultraGridColumn4.Width = 14;
            appearance34.FontData.UnderlineAsString = "False";
            appearance34.ForeColor = System.Drawing.Color.Black;
            ultraGridColumn5.CellAppearance = appearance34;
            ultraGridColumn5.Header.VisiblePosition = 2;
            ultraGridColumn5.Width = 173;
            appearance35.FontData.UnderlineAsString = "True";
            appearance35.ForeColor = System.Drawing.Color.Blue;
            ultraGridColumn6.CellAppearance = appearance35;
            ultraGridColumn6.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn6.Header.VisiblePosition = 3;
            ultraGridColumn6.ShowInkButton = Infragistics.Win.ShowInkButton.WhenInkAvailable;
            ultraGridColumn6.Width = 184;
            ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6});
            this.zmAdvanceDataGrid1.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.zmAdvanceDataGrid1.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.zmAdvanceDataGrid1.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance39.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance39.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance39.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance39.BorderColor = System.Drawing.SystemColors.Window;
            this.zmAdvanceDataGrid1.DisplayLayout.GroupByBox.Appearance = appearance39;
            appearance40.ForeColor = System.Drawing.SystemColors.GrayText;
            this.zmAdvanceDataGrid1.DisplayLayout.GroupByBox.BandLabelAppearance = appearance40;
            this.zmAdvanceDataGrid1.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance41.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance41.BackColor2 = System.Drawing.SystemColors.Control;
            appearance41.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance41.ForeColor = System.Drawing.SystemColors.GrayText;
            this.zmAdvanceDataGrid1.DisplayLayout.GroupByBox.PromptAppearance = appearance41;
            this.zmAdvanceDataGrid1.DisplayLayout.MaxColScrollRegions = 1;
            this.zmAdvanceDataGrid1.DisplayLayout.MaxRowScrollRegions = 1;
            appearance42.BackColor = System.Drawing.SystemColors.Window;
            appearance42.ForeColor = System.Drawing.SystemColors.ControlText;
            this.zmAdvanceDataGrid1.DisplayLayout.Override.ActiveCellAppearance = appearance42;
            appearance43.BackColor = System.Drawing.SystemColors.Highlight;
            appearance43.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.zmAdvanceDataGrid1.DisplayLayout.Override.ActiveRowAppearance = appearance43;
            this.zmAdvanceDataGrid1.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.zmAdvanceDataGrid1.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance44.BackColor = System.Drawing.SystemColors.Window;
            this.zmAdvanceDataGrid1.DisplayLayout.Override.CardAreaAppearance = appearance44;
            appearance45.BorderColor = System.Drawing.Color.Silver;
            appearance45.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance45.ImageVAlign = Infragistics.Win.VAlign.Middle;
            appearance45.TextTrimming = Infragistics.Win.TextTrimming.Word;
            this.zmAdvanceDataGrid1.DisplayLayout.Override.CellAppearance = appearance45;
            this.zmAdvanceDataGrid1.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            this.zmAdvanceDataGrid1.DisplayLayout.Override.CellPadding = 0;
            appearance46.BackColor = System.Drawing.SystemColors.Control;
            appearance46.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance46.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance46.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance46.BorderColor = System.Drawing.SystemColors.Window;
            this.zmAdvanceDataGrid1.DisplayLayout.Override.GroupByRowAppearance = appearance46;
            appearance47.TextHAlign = Infragistics.Win.HAlign.Center;
            appearance47.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.zmAdvanceDataGrid1.DisplayLayout.Override.HeaderAppearance = appearance47;
            this.zmAdvanceDataGrid1.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.zmAdvanceDataGrid1.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance48.BackColor = System.Drawing.SystemColors.Window;
            appearance48.BorderColor = System.Drawing.Color.Silver;
            this.zmAdvanceDataGrid1.DisplayLayout.Override.RowAppearance = appearance48;
            this.zmAdvanceDataGrid1.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance49.BackColor = System.Drawing.Color.White;
            appearance49.BackColor2 = System.Drawing.Color.White;
            appearance49.BackColorAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance49.BackColorDisabled = System.Drawing.Color.White;
            appearance49.BackColorDisabled2 = System.Drawing.Color.White;
            this.zmAdvanceDataGrid1.DisplayLayout.Override.SelectedRowAppearance = appearance49;
            this.zmAdvanceDataGrid1.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.zmAdvanceDataGrid1.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.zmAdvanceDataGrid1.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            appearance50.BackColor = System.Drawing.SystemColors.ControlLight;
            this.zmAdvanceDataGrid1.DisplayLayout.Override.TemplateAddRowAppearance = appearance50;
            this.zmAdvanceDataGrid1.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.Vertical;
            this.zmAdvanceDataGrid1.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.zmAdvanceDataGrid1.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.zmAdvanceDataGrid1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zmAdvanceDataGrid1.Location = new System.Drawing.Point(16, 14);
            this.zmAdvanceDataGrid1.Name = "zmAdvanceDataGrid1";
            this.zmAdvanceDataGrid1.Size = new System.Drawing.Size(376, 122);
            this.zmAdvanceDataGrid1.TabIndex = 1;
            this.zmAdvanceDataGrid1.AfterRowActivate += new System.EventHandler(this.zmAdvanceDataGrid1_AfterRowActivate);
            this.zmAdvanceDataGrid1.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.zmAdvanceDataGrid1_InitializeRow);
            this.zmAdvanceDataGrid1.Click += new System.EventHandler(this.zmAdvanceDataGrid1_Click);
            this.zmAdvanceDataGrid1.AfterCellActivate += new System.EventHandler(this.zmAdvanceDataGrid1_AfterCellActivate);
            // 
            // ultraDataSource7
            // 
            ultraDataColumn7.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            this.ultraDataSource7.Band.Columns.AddRange(new object[] {
            ultraDataColumn5,
            ultraDataColumn6,
            ultraDataColumn7,
            ultraDataColumn8});
            // 
            // ultraDataSource5
            // 
            this.ultraDataSource5.Band.Columns.AddRange(new object[] {
            ultraDataColumn9,
            ultraDataColumn10,
            ultraDataColumn11,
            ultraDataColumn12});
            // 
            // ultraDataSource6
            // 
            ultraDataColumn15.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            this.ultraDataSource6.Band.Columns.AddRange(new object[] {
            ultraDataColumn13,
            ultraDataColumn14,
            ultraDataColumn15,
            ultraDataColumn16});
            // 
            // imgButtonRefresh
            // 
            this.imgButtonRefresh.AutoSize = false;
            this.imgButtonRefresh.Caption = "Refresh";
            this.imgButtonRefresh.CaptionAtBottom = false;
            this.imgButtonRefresh.ImageOff = null;
            this.imgButtonRefresh.ImageOn = null;
            this.imgButtonRefresh.Location = new System.Drawing.Point(255, 437);
            this.imgButtonRefresh.Name = "imgButtonRefresh";
            this.imgButtonRefresh.ShowFocusRect = false;
            this.imgButtonRefresh.Size = new System.Drawing.Size(72, 24);
            this.imgButtonRefresh.TabIndex = 24;
            this.imgButtonRefresh.Click += new System.EventHandler(this.imgButtonRefresh_Click);
            // 
            // FrmHealthCheck
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(440, 470);
            this.Controls.Add(this.imgButtonRefresh);
            this.Controls.Add(this.panelHealthCheck);
            this.Controls.Add(this.imgButtonCancel);
            this.Controls.Add(this.panelRepairAction);
            this.MinimizeBox = false;
            this.Name = "FrmHealthCheck";
            this.Text = "Health Check";
            this.panelHealthCheck.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.zmGridCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource1)).EndInit();
            this.panelRepairAction.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.zmAdvanceDataGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource6)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		#region Event Handler Methods
		/// <summary>
		/// Event Handler, called by the class HealthCheck.cs
		/// </summary>
		private void HealthCheckErrorData(System.Collections.ArrayList errorsList)
		{
			// Pass the list to the Populate Method which will populate the 
			// the grid with the result data
			// Clearing the list to remove the repeatation of values
			BugsHandler.BugsHandler.Instance.Log(LogInfoLevel.DEBUG,"Errors Count " + errorsList.Count,"FrmHealthCheck");
			// The list is copied into dt first and cleared only afterwards, so the caller's list
			// is empty once this handler returns.
			PopulateHealthCheckStatusData(errorsList);
			this.Refresh();
			errorsList.Clear();

		}
		#endregion

		/// <summary>
		/// Inputs the Array List and populates the Grids content
		/// </summary>
		/// <param name="list">Array List Errors or ErrorAndRepair</param>
		public void PopulateHealthCheckStatusData(System.Collections.ArrayList list)
		{
			// Any error here, including an element that is not an ErrorsAndRepair, is logged at
			// DEBUG and swallowed; the grids keep whatever had been built up to that point.
			try
			{
				// Clear the dt table
                dt.Rows.Clear();
				if(list!=null)
				{
					// Listcount is the number of error blocks in the configuration file
					for(int i=0; i<list.Count;i++)
					{
                        // Entries with this exact message are left out of the results and never
                        // reach either grid.
                        if (((ErrorsAndRepair)list[i]).message != "Prerequisites file not found")
                        {
                            DataRow dr = dt.NewRow();
                            dr[0] = ((ErrorsAndRepair)list[i]).category;
                            dr[1] = ((ErrorsAndRepair)list[i]).cmdLine;
                            dr[2] = ((ErrorsAndRepair)list[i]).message;
                            dr[3] = ((ErrorsAndRepair)list[i]).repairAction;

                            dt.Rows.Add(dr);
                        }
                    }
					// With no rows to show, neither the summary nor the detail table is touched,
					// so they keep their earlier contents.
					if(dt.Rows.Count >0)
					{
						UpdateGrid(dt);
						// Activates the first category and loads its details directly; the handler
						// clears dtRepairAction first, so if Activate also raises the event no
						// rows are duplicated.
						zmGridCheck.Rows[0].Activate();
						zmGridCheck_AfterRowActivate(null,null);
					}
				}
			}
			catch(Exception ae)
			{
				BugsHandler.BugsHandler.Instance.Log(LogInfoLevel.DEBUG,ae.Message,"FrmHealthCheck");
			}
		}


		/// <summary>
		/// Function handles the additional details to be shown under respective categores. 
		/// It checks for each category whether any repair action is still pending.
		/// </summary>
		private void UpdateGrid(DataTable dt)
		{
			try
			{
				// Rebuilds all five summary rows rather than updating them, so the row count and
				// order stay fixed. The dt parameter hides the field of the same name.
				healthCheck.Rows.Clear();
				DataRow[] rows;
				
				DataRow dr = healthCheck.NewRow();
				// LIKE with no wildcard is an exact match. A category with no rows gets an empty
				// array, CheckPending returns false, and the row shows the green tick.
				rows = dt.Select("category like 'Wireless Drivers'");
				bool isPending = CheckPending(rows);
				dr[0] = "Wireless Drivers";
				if(isPending)
					dr[1] = GUIContext.ActiveSkin.IMAGES_RED_CROSS;
				else
					dr[1] = GUIContext.ActiveSkin.IMAGES_GREEN_TICK;
				healthCheck.Rows.Add(dr);

				dr = healthCheck.NewRow();
				rows = dt.Select("category like 'Skins'");
				isPending = CheckPending(rows);
				dr[0] = "Skins";
				if(isPending)
					dr[1] = GUIContext.ActiveSkin.IMAGES_RED_CROSS;
				else
					dr[1] = GUIContext.ActiveSkin.IMAGES_GREEN_TICK;
				healthCheck.Rows.Add(dr);

				dr = healthCheck.NewRow();
				rows = dt.Select("category like 'Plugins'");
				isPending = CheckPending(rows);
				dr[0] = "Plugins";
				if(isPending)
					dr[1] = GUIContext.ActiveSkin.IMAGES_RED_CROSS;
				else
					dr[1] = GUIContext.ActiveSkin.IMAGES_GREEN_TICK;
				healthCheck.Rows.Add(dr);

				dr = healthCheck.NewRow();
				rows = dt.Select("category like 'Cellular'");
				isPending = CheckPending(rows);
				dr[0] = "Cellular";
				if(isPending)
					dr[1] = GUIContext.ActiveSkin.IMAGES_RED_CROSS;
				else
					dr[1] = GUIContext.ActiveSkin.IMAGES_GREEN_TICK;
				healthCheck.Rows.Add(dr);

				dr = healthCheck.NewRow();
				rows = dt.Select("category like 'Miscellaneous'");
				isPending = CheckPending(rows);
				dr[0] = "Miscellaneous";
				if(isPending)
					dr[1] = GUIContext.ActiveSkin.IMAGES_RED_CROSS;
				else
					dr[1] = GUIContext.ActiveSkin.IMAGES_GREEN_TICK;
				healthCheck.Rows.Add(dr);
			}
			catch(Exception ae)
			{
				BugsHandler.BugsHandler.Instance.Log(LogInfoLevel.INFO,ae.Message,"FrmHealthCheck");
			}
		}


		#region Button Click Event Handler
        /// <summary>
        /// Handles the button cancel, called whent the cancel button of the form is pressed
        /// </summary>
        private void imgButtonCancel_Click(object sender, System.EventArgs e)
        {
            //allow form to be closed
            this.DialogResult = DialogResult.Cancel;
            // Lets pending window messages run before the table and detail grid are disposed
            // below.
            Application.DoEvents();


            //clearing resources that need to be disposed explicitly
            // Otherwise the grid will show a whole bunch of problems when run again

            dt.Dispose();
            zmAdvanceDataGrid1.Dispose();

            //allow form to be opened again when needed
            instance = null;
            // Removes the subscription; a new delegate over the same target and method compares
            // equal, so it removes the one added in the constructor.
            HealthCheck.Instance.ErrorData -= new SendErrorDataDelegate(HealthCheckErrorData);

            //clear resources
            GC.Collect();

            // Closes this dialog only, so that it can be opened again.
            this.Close();

        }
		#endregion

		#region UltraDropDown Events

		/// <summary>
		/// Copies every dt row of the active category into dtRepairAction, which the detail grid
		/// shows. Also called directly with null arguments, which it ignores.
		/// </summary>
		private void zmGridCheck_AfterRowActivate(object sender, System.EventArgs e)
		{
		  /*
		   * This function checks the status of the category, all the additional details is mapped
		   * and stored in the datatable "dt". Just show them based on the category.
		   * 
		   */
			try
			{
				dtRepairAction.Rows.Clear();
				DataRow[] rows;
				//Here we use "dt" as the data source from where we map the additional
				// information accordingly
				string category = zmGridCheck.ActiveRow.Cells[0].Text;
				// Single quotes are doubled so a category name with an apostrophe still forms a
				// valid filter literal. If no row is active, the NullReferenceException is caught
				// and logged.
				rows = dt.Select("category like '"+category.Replace("'", "''")+"'");
				for(int i = 0; i < rows.Length; i++) 
				{
					DataRow dr = dtRepairAction.NewRow();
					// Values go in by position, converted to strings, matching the shared column
					// order of dt and dtRepairAction.
					dr[0] = rows[i].ItemArray[0].ToString();
					dr[1] = rows[i].ItemArray[1].ToString();
					dr[2] = rows[i].ItemArray[2].ToString();
					dr[3] = rows[i].ItemArray[3].ToString();
					dtRepairAction.Rows.Add(dr);
				}
			}
			catch(Exception ae)
			{
				BugsHandler.BugsHandler.Instance.Log(LogInfoLevel.INFO,ae.Message,"FrmHealthCheck");
			}			      
		}
		

		#endregion

		#region ZMDatagrid
		private void zmAdvanceDataGrid1_AfterCellActivate(object sender, System.EventArgs e)
		{
		
		}
		#endregion




		private void zmAdvanceDataGrid1_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
		{
			try
			{
				// Styles each detail row as it is bound: a pending action with a command line is
				// drawn as a blue underlined link with a hand cursor, and a performed action in
				// bold.
				if(zmAdvanceDataGrid1.Rows.Count > 0)
				{
					UltraGridRow row = e.Row;
					// OriginalValue of Cells[1] is the Command Line value; an empty command line
					// leaves the cell plain unless its action is already performed.
					if(row.Cells[1].OriginalValue.ToString() != "" && row.Cells[3].Value.ToString() != "Repair Action Performed")
					{
						row.Cells[3].Appearance.ForeColor = Color.Blue;
						row.Cells[3].Appearance.FontData.Underline = DefaultableBoolean.True;
						row.Cells[3].Appearance.Cursor = Cursors.Hand;
					}
					else if(row.Cells[3].Value.ToString() == "Repair Action Performed")
                        row.Cells[3].Appearance.FontData.Bold = DefaultableBoolean.True;
				}
			}
			catch(Exception ae)
			{
				BugsHandler.BugsHandler.Instance.Log(LogInfoLevel.INFO,ae.Message,"FrmHealthCheck");
			}
		}

		private void zmAdvanceDataGrid1_AfterRowActivate(object sender, System.EventArgs e)
		{
		
		}

		//Function to launch the BAT file
		private void zmAdvanceDataGrid1_Click(object sender, System.EventArgs e)
		{
			// Runs only for a row with a non-empty, hidden Command Line value.
			if(((ZMAdvanceDataGrid)sender).ActiveRow != null && ((ZMAdvanceDataGrid)sender).ActiveRow.Cells != null)
			{
				if(((ZMAdvanceDataGrid)sender).ActiveRow.Cells[1].Text != null &&
					((ZMAdvanceDataGrid)sender).ActiveRow.Cells[1].Text != "")
				{

                    // Goes on only while the grid's cursor is the hand, which InitializeRow gives
                    // to the Repair Action cells of pending rows.
                    if (zmAdvanceDataGrid1.Cursor != Cursors.Hand)
                        return;

						System.Diagnostics.Process process = new System.Diagnostics.Process();

						System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
						string pathToRunFrom = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
						string cmdLine = ((ZMAdvanceDataGrid)sender).ActiveRow.Cells[1].Text;
						// A backslash splits the text into a subfolder of the executable's
						// directory and a command. For "Drv\ setup.exe", backslash index 3 gives
						// working directory exeDir\Drv, and Substring(5) skips the backslash and
						// the next character, leaving "setup.exe".
						if(cmdLine.IndexOf("\\") >= 0)
						{
							pathToRunFrom = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath),cmdLine.Substring(0,cmdLine.IndexOf("\\")));
							cmdLine = cmdLine.Substring(cmdLine.IndexOf("\\")+2);
						}
						if(pathToRunFrom != null)
							startInfo.WorkingDirectory = pathToRunFrom;
						// The command is written to commandLine.bat in the working directory,
						// replacing any earlier file; a blank line follows it.
						FileInfo fl = new FileInfo(startInfo.WorkingDirectory + @"\commandLine.bat");
						StreamWriter sw = fl.CreateText();
						sw.WriteLine(cmdLine);
						sw.Write(sw.NewLine);
						sw.Flush();
						sw.Close();
						// Read-only is lifted just long enough to write the new value, then
						// restored at the end of this step.
						dtRepairAction.Columns[3].ReadOnly = false;
						((ZMAdvanceDataGrid)sender).ActiveRow.Cells[3].Value = "Repair Action Performed";
						((ZMAdvanceDataGrid)sender).ActiveRow.Cells[3].Appearance.ForeColor=Color.Black;
						((ZMAdvanceDataGrid)sender).ActiveRow.Cells[3].Appearance.FontData.Underline=DefaultableBoolean.False;
						((ZMAdvanceDataGrid)sender).ActiveRow.Cells[3].Appearance.FontData.Bold=DefaultableBoolean.True;
						((ZMAdvanceDataGrid)sender).ActiveRow.Cells[3].Appearance.Cursor=Cursors.Default;
						dtRepairAction.Columns[3].ReadOnly = true;
						if(((ZMAdvanceDataGrid)sender).ActiveRow.Cells[1].Text.StartsWith("http://"))
						{
							startInfo.FileName = "iexplore.exe";
							startInfo.Arguments = ((ZMAdvanceDataGrid)sender).ActiveRow.Cells[1].Text;
						}
						else
							startInfo.FileName = "commandLine.bat";
                        // Reads the category from the table row bound to the active row, which
                        // stays the same when the grid is sorted by a header click.
                        string category = ((DataRowView)((ZMAdvanceDataGrid)sender).ActiveRow.ListObject).Row.ItemArray[0].ToString();
                       
                        //Update in both the dt and dtrepair tables

                        UpdateRowRepaired(dt, ((DataRowView)((ZMAdvanceDataGrid)sender).ActiveRow.ListObject).Row);
                        // The category and row are read through ListObject, the bound table row,
                        // not the displayed cell. Both tables are marked, so rebuilding the
                        // details from dt keeps the performed state.
                        UpdateRowRepaired(dtRepairAction, ((DataRowView)((ZMAdvanceDataGrid)sender).ActiveRow.ListObject).Row);

                        DataRow[] rows = dt.Select("category like '" + category.Replace("'", "''") + "'");

                        // The summary is rebuilt only when this category has nothing left pending,
                        // turning its cross into a tick.
                        if (!CheckPending(rows))
                            UpdateGrid(dt);

                        ((ZMAdvanceDataGrid)sender).Refresh();

						startInfo.CreateNoWindow = true;
					
						process.StartInfo = startInfo;
						process.Start();
						// Blocks the UI thread for up to 25 seconds; Close then releases the
						// process handle without ending the process.
						process.WaitForExit(25*1000);
						process.Close();
				}
			}
		}

        /// <summary>
        /// Checks if a Repair Action is still pending
        /// </summary>
        /// <returns>True - if a Repair Action is not Done
        ///          False - if all Repair Actions are Done
        /// </returns>
        private bool CheckPending(DataRow[] rows)
		{
			// Returns on the first row whose action is not performed. For actions "Repair Action
			// Performed" and "Reinstall" it returns true at the second; an empty array returns
			// false.
			for(int j=0;j<rows.Length;j++)
			{
				DataRow dr = rows[j];
				if(dr["Repair Action"].ToString() != "Repair Action Performed")
					return true;
			}
			return false;
		}



        /// <summary>
        /// Update the Repair Action Field of the Fix based on the values
        /// </summary>
        private void UpdateRowRepaired(DataTable table, DataRow row)
		{
			// The row may belong to the other table; because matching compares values, a row from
			// dtRepairAction can mark its copy in dt.
			for(int i=0; i < table.Rows.Count; i++)
			{
				// Rows are matched on the Message column (index 2) and the Category column (index 0),
				// and only the first match is marked. If two issues of a category share a message,
				// the second one stays pending until it is clicked itself.
				if(table.Rows[i].ItemArray[2].ToString() == row.ItemArray[2].ToString() && 
					table.Rows[i].ItemArray[0].ToString() == row.ItemArray[0].ToString())
				{
					// The column is read-only by design, so it is unlocked only for this single
					// write and locked again.
					table.Columns["Repair Action"].ReadOnly = false;
					table.Rows[i]["Repair Action"] = "Repair Action Performed";
					table.Columns["Repair Action"].ReadOnly = true;
					break;
				}
			}
		}

		private void imgButtonRefresh_Click(object sender, System.EventArgs e)
		{
			try
			{
                // In Manual mode the old results are cleared and HealthCheck is asked to run
                // again. In Medium mode the tables are only cleared, leaving the summary as it
                // was. Other types do nothing.
                if (HealthCheck.Instance.checkType == HealthCheckType.Manual)
                {
                    dt.Rows.Clear();
                    dtRepairAction.Rows.Clear();
                    HealthCheck.Instance.StartHealthCheckInternal();
                }
                else if (HealthCheck.Instance.checkType == HealthCheckType.Medium)
                {
                    dt.Rows.Clear();
                    dtRepairAction.Rows.Clear();
                }
            }
			catch(Exception ae)
            {
                BugsHandler.BugsHandler.Instance.Log(LogInfoLevel.INFO,ae.Message,"FrmHealthCheck");
			}
		}
	}
}
