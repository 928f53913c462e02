namespace Dradatia.Applications.AMBILLeasyReader
{
	partial class EasyReaderForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
			System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
			System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint1 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 3D);
			System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint2 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 3D);
			System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint3 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 3D);
			System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint4 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 3D);
			System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint5 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 3D);
			System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint6 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 3D);
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EasyReaderForm));
			this.btnStartReadout = new System.Windows.Forms.Button();
			this.btnExport = new System.Windows.Forms.Button();
			this.btnImport = new System.Windows.Forms.Button();
			this.btnSettings = new System.Windows.Forms.Button();
			this.txtFilter = new System.Windows.Forms.TextBox();
			this.dgvMeters = new System.Windows.Forms.DataGridView();
			this.btnStopReadout = new System.Windows.Forms.Button();
			this.rdbFree = new System.Windows.Forms.RadioButton();
			this.rdbTour = new System.Windows.Forms.RadioButton();
			this.tmeDataStatusColorTimer = new System.Windows.Forms.Timer(this.components);
			this.pgbComplete = new System.Windows.Forms.ProgressBar();
			this.btnActivate = new System.Windows.Forms.Button();
			this.lblApplicationSlogan = new System.Windows.Forms.Label();
			this.lblApplicationName = new System.Windows.Forms.Label();
			this.sStrip = new System.Windows.Forms.StatusStrip();
			this.lblConfiguration = new BindableToolStripStatusLabel();
			this.lblFillerLeft = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblMeterInfo = new BindableToolStripStatusLabel();
			this.lblReceiverStatus = new BindableToolStripStatusLabel();
			this.lblReceivedDataStatus = new BindableToolStripStatusLabel();
			this.RingChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
			this.lblMeters = new System.Windows.Forms.Label();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.dgvMeters)).BeginInit();
			this.sStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.RingChart)).BeginInit();
			this.RingChart.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// btnStartReadout
			// 
			this.btnStartReadout.Location = new System.Drawing.Point(129, 141);
			this.btnStartReadout.Name = "btnStartReadout";
			this.btnStartReadout.Size = new System.Drawing.Size(110, 43);
			this.btnStartReadout.TabIndex = 0;
			this.btnStartReadout.Text = "Start readout";
			this.btnStartReadout.UseVisualStyleBackColor = true;
			this.btnStartReadout.Click += new System.EventHandler(this.btnStartReadout_Click);
			// 
			// btnExport
			// 
			this.btnExport.Location = new System.Drawing.Point(12, 187);
			this.btnExport.MinimumSize = new System.Drawing.Size(226, 43);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(226, 43);
			this.btnExport.TabIndex = 1;
			this.btnExport.Text = "Export data";
			this.btnExport.UseVisualStyleBackColor = true;
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// btnImport
			// 
			this.btnImport.Location = new System.Drawing.Point(13, 91);
			this.btnImport.Name = "btnImport";
			this.btnImport.Size = new System.Drawing.Size(226, 44);
			this.btnImport.TabIndex = 0;
			this.btnImport.Text = "Load Tour";
			this.btnImport.UseVisualStyleBackColor = true;
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// btnSettings
			// 
			this.btnSettings.Location = new System.Drawing.Point(12, 236);
			this.btnSettings.Name = "btnSettings";
			this.btnSettings.Size = new System.Drawing.Size(226, 43);
			this.btnSettings.TabIndex = 2;
			this.btnSettings.Text = "Settings";
			this.btnSettings.UseVisualStyleBackColor = true;
			this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
			// 
			// txtFilter
			// 
			this.txtFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txtFilter.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txtFilter.Location = new System.Drawing.Point(244, 91);
			this.txtFilter.Name = "txtFilter";
			this.txtFilter.Size = new System.Drawing.Size(655, 20);
			this.txtFilter.TabIndex = 5;
			this.txtFilter.TextChanged += new System.EventHandler(this.txtFilter_TextChanged);
			// 
			// dgvMeters
			// 
			this.dgvMeters.AllowUserToAddRows = false;
			this.dgvMeters.AllowUserToResizeRows = false;
			this.dgvMeters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dgvMeters.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.dgvMeters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvMeters.Location = new System.Drawing.Point(244, 117);
			this.dgvMeters.Name = "dgvMeters";
			this.dgvMeters.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvMeters.Size = new System.Drawing.Size(655, 370);
			this.dgvMeters.TabIndex = 6;
			this.dgvMeters.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMeters_CellContentClick);
			// 
			// btnStopReadout
			// 
			this.btnStopReadout.Location = new System.Drawing.Point(128, 141);
			this.btnStopReadout.Name = "btnStopReadout";
			this.btnStopReadout.Size = new System.Drawing.Size(110, 43);
			this.btnStopReadout.TabIndex = 0;
			this.btnStopReadout.Text = "Ablesung Stoppen";
			this.btnStopReadout.UseVisualStyleBackColor = true;
			this.btnStopReadout.Click += new System.EventHandler(this.btnStopReadout_Click);
			// 
			// rdbFree
			// 
			this.rdbFree.AutoSize = true;
			this.rdbFree.Checked = true;
			this.rdbFree.Location = new System.Drawing.Point(13, 141);
			this.rdbFree.Name = "rdbFree";
			this.rdbFree.Size = new System.Drawing.Size(42, 17);
			this.rdbFree.TabIndex = 7;
			this.rdbFree.TabStop = true;
			this.rdbFree.Text = "Frei";
			this.rdbFree.UseVisualStyleBackColor = true;
			// 
			// rdbTour
			// 
			this.rdbTour.AutoSize = true;
			this.rdbTour.CausesValidation = false;
			this.rdbTour.Enabled = false;
			this.rdbTour.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.rdbTour.Location = new System.Drawing.Point(13, 164);
			this.rdbTour.Name = "rdbTour";
			this.rdbTour.Size = new System.Drawing.Size(47, 17);
			this.rdbTour.TabIndex = 7;
			this.rdbTour.Text = "Tour";
			this.rdbTour.UseVisualStyleBackColor = true;
			// 
			// tmeDataStatusColorTimer
			// 
			this.tmeDataStatusColorTimer.Interval = 200;
			this.tmeDataStatusColorTimer.Tag = "Removes Color after Interval miliseconds";
			this.tmeDataStatusColorTimer.Tick += new System.EventHandler(this.tmeDataStatusColorTimer_Tick);
			// 
			// pgbComplete
			// 
			this.pgbComplete.Location = new System.Drawing.Point(13, 292);
			this.pgbComplete.Name = "pgbComplete";
			this.pgbComplete.Size = new System.Drawing.Size(225, 20);
			this.pgbComplete.TabIndex = 9;
			this.pgbComplete.Visible = false;
			// 
			// btnActivate
			// 
			this.btnActivate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnActivate.Location = new System.Drawing.Point(12, 444);
			this.btnActivate.Name = "btnActivate";
			this.btnActivate.Size = new System.Drawing.Size(226, 43);
			this.btnActivate.TabIndex = 2;
			this.btnActivate.Text = "Activate";
			this.btnActivate.UseVisualStyleBackColor = true;
			this.btnActivate.Click += new System.EventHandler(this.btnActivate_Click);
			// 
			// lblApplicationSlogan
			// 
			this.lblApplicationSlogan.AutoSize = true;
			this.lblApplicationSlogan.BackColor = System.Drawing.SystemColors.Control;
			this.lblApplicationSlogan.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblApplicationSlogan.Location = new System.Drawing.Point(97, 42);
			this.lblApplicationSlogan.Name = "lblApplicationSlogan";
			this.lblApplicationSlogan.Size = new System.Drawing.Size(231, 20);
			this.lblApplicationSlogan.TabIndex = 12;
			this.lblApplicationSlogan.Text = "The easy way to your radio data";
			// 
			// lblApplicationName
			// 
			this.lblApplicationName.AutoSize = true;
			this.lblApplicationName.BackColor = System.Drawing.SystemColors.Control;
			this.lblApplicationName.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblApplicationName.Location = new System.Drawing.Point(95, 13);
			this.lblApplicationName.Name = "lblApplicationName";
			this.lblApplicationName.Size = new System.Drawing.Size(247, 29);
			this.lblApplicationName.TabIndex = 11;
			this.lblApplicationName.Text = "AMBILL easy reader";
			// 
			// sStrip
			// 
			this.sStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.lblConfiguration,
			this.lblFillerLeft,
			this.lblMeterInfo,
			this.lblReceiverStatus,
			this.lblReceivedDataStatus});
			this.sStrip.Location = new System.Drawing.Point(0, 492);
			this.sStrip.Name = "sStrip";
			this.sStrip.Size = new System.Drawing.Size(911, 24);
			this.sStrip.TabIndex = 13;
			// 
			// lblConfiguration
			// 
			this.lblConfiguration.Name = "lblConfiguration";
			this.lblConfiguration.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblConfiguration.Size = new System.Drawing.Size(76, 19);
			this.lblConfiguration.Text = "Receiver Port";
			// 
			// lblFillerLeft
			// 
			this.lblFillerLeft.BackColor = System.Drawing.SystemColors.Control;
			this.lblFillerLeft.Name = "lblFillerLeft";
			this.lblFillerLeft.Size = new System.Drawing.Size(714, 19);
			this.lblFillerLeft.Spring = true;
			// 
			// lblMeterInfo
			// 
			this.lblMeterInfo.Name = "lblMeterInfo";
			this.lblMeterInfo.Size = new System.Drawing.Size(62, 19);
			this.lblMeterInfo.Text = "37 #Zähler";
			this.lblMeterInfo.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
			// 
			// lblReceiverStatus
			// 
			this.lblReceiverStatus.BackColor = System.Drawing.SystemColors.Control;
			this.lblReceiverStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.lblReceiverStatus.Margin = new System.Windows.Forms.Padding(1, 3, 1, 2);
			this.lblReceiverStatus.Name = "lblReceiverStatus";
			this.lblReceiverStatus.Size = new System.Drawing.Size(20, 19);
			this.lblReceiverStatus.Text = "   ";
			// 
			// lblReceivedDataStatus
			// 
			this.lblReceivedDataStatus.BackColor = System.Drawing.SystemColors.Control;
			this.lblReceivedDataStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.lblReceivedDataStatus.Margin = new System.Windows.Forms.Padding(1, 3, 1, 2);
			this.lblReceivedDataStatus.Name = "lblReceivedDataStatus";
			this.lblReceivedDataStatus.Size = new System.Drawing.Size(20, 19);
			this.lblReceivedDataStatus.Text = "   ";
			// 
			// RingChart
			// 
			this.RingChart.BackColor = System.Drawing.Color.Transparent;
			chartArea1.Area3DStyle.Inclination = 45;
			chartArea1.Area3DStyle.LightStyle = System.Windows.Forms.DataVisualization.Charting.LightStyle.Realistic;
			chartArea1.Area3DStyle.PointDepth = 150;
			chartArea1.BackColor = System.Drawing.Color.Transparent;
			chartArea1.Name = "PieChartArea";
			this.RingChart.ChartAreas.Add(chartArea1);
			this.RingChart.Controls.Add(this.lblMeters);
			this.RingChart.Location = new System.Drawing.Point(13, 292);
			this.RingChart.Name = "RingChart";
			this.RingChart.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
			this.RingChart.PaletteCustomColors = new System.Drawing.Color[] {
			System.Drawing.Color.Red,
			System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128))))),
			System.Drawing.Color.MediumBlue,
			System.Drawing.Color.LightSkyBlue,
			System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0))))),
			System.Drawing.Color.Green};
			series1.BackSecondaryColor = System.Drawing.SystemColors.Control;
			series1.BorderColor = System.Drawing.SystemColors.Control;
			series1.ChartArea = "PieChartArea";
			series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Doughnut;
			series1.CustomProperties = "PieLineColor=Black, MinimumRelativePieSize=70, DoughnutRadius=38";
			series1.EmptyPointStyle.IsVisibleInLegend = false;
			series1.EmptyPointStyle.LabelForeColor = System.Drawing.Color.Empty;
			series1.Name = "MeterDataSeries";
			dataPoint1.BorderWidth = 1;
			dataPoint1.Label = "";
			dataPoint1.LegendText = "";
			dataPoint2.Label = "";
			dataPoint3.Label = "";
			dataPoint4.Label = "";
			series1.Points.Add(dataPoint1);
			series1.Points.Add(dataPoint2);
			series1.Points.Add(dataPoint3);
			series1.Points.Add(dataPoint4);
			series1.Points.Add(dataPoint5);
			series1.Points.Add(dataPoint6);
			this.RingChart.Series.Add(series1);
			this.RingChart.Size = new System.Drawing.Size(225, 150);
			this.RingChart.TabIndex = 14;
			// 
			// lblMeters
			// 
			this.lblMeters.BackColor = System.Drawing.Color.Transparent;
			this.lblMeters.Font = new System.Drawing.Font("Arial", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMeters.Location = new System.Drawing.Point(4, 0);
			this.lblMeters.Name = "lblMeters";
			this.lblMeters.Size = new System.Drawing.Size(221, 150);
			this.lblMeters.TabIndex = 15;
			this.lblMeters.Text = "0";
			this.lblMeters.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox2.Image = global::Dradatia.Applications.AMBILLeasyReader.Properties.Resources.logo_dradatia_4c;
			this.pictureBox2.Location = new System.Drawing.Point(766, 12);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(133, 73);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox2.TabIndex = 15;
			this.pictureBox2.TabStop = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.SystemColors.Control;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.InitialImage = null;
			this.pictureBox1.Location = new System.Drawing.Point(12, 12);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(76, 57);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox1.TabIndex = 10;
			this.pictureBox1.TabStop = false;
			// 
			// EasyReaderForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(911, 516);
			this.Controls.Add(this.RingChart);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.sStrip);
			this.Controls.Add(this.lblApplicationSlogan);
			this.Controls.Add(this.lblApplicationName);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.pgbComplete);
			this.Controls.Add(this.rdbTour);
			this.Controls.Add(this.rdbFree);
			this.Controls.Add(this.dgvMeters);
			this.Controls.Add(this.txtFilter);
			this.Controls.Add(this.btnActivate);
			this.Controls.Add(this.btnSettings);
			this.Controls.Add(this.btnExport);
			this.Controls.Add(this.btnImport);
			this.Controls.Add(this.btnStartReadout);
			this.Controls.Add(this.btnStopReadout);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(400, 554);
			this.Name = "EasyReaderForm";
			this.Text = "AMBILL® easy reader";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EasyReaderForm_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.dgvMeters)).EndInit();
			this.sStrip.ResumeLayout(false);
			this.sStrip.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.RingChart)).EndInit();
			this.RingChart.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.Windows.Forms.Button btnStartReadout;
		private System.Windows.Forms.Button btnExport;
		private System.Windows.Forms.Button btnImport;
		private System.Windows.Forms.Button btnSettings;
		private System.Windows.Forms.TextBox txtFilter;
		private System.Windows.Forms.DataGridView dgvMeters;
		private System.Windows.Forms.Button btnStopReadout;
		private System.Windows.Forms.RadioButton rdbFree;
		private System.Windows.Forms.RadioButton rdbTour;
		private System.Windows.Forms.Timer tmeDataStatusColorTimer;
		private System.Windows.Forms.ProgressBar pgbComplete;
		private System.Windows.Forms.Button btnActivate;
		private System.Windows.Forms.Label lblApplicationSlogan;
		private System.Windows.Forms.Label lblApplicationName;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.StatusStrip sStrip;
		private BindableToolStripStatusLabel lblMeterInfo;
		private BindableToolStripStatusLabel lblConfiguration;
		private System.Windows.Forms.ToolStripStatusLabel lblFillerLeft;
		private System.Windows.Forms.DataVisualization.Charting.Chart RingChart;
		private System.Windows.Forms.Label lblMeters;
		private System.Windows.Forms.PictureBox pictureBox2;
		private BindableToolStripStatusLabel lblReceiverStatus;
		private BindableToolStripStatusLabel lblReceivedDataStatus;
	}
}
