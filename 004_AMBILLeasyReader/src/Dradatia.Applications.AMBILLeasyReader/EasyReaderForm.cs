/*
 * The main window of the reader: once AppModel is assigned, the setter subscribes the form to the
 * model's receiver and meter events and binds buttons, radio buttons, progress bar, status labels,
 * grid and ring chart to model properties. Model events then colour the status-strip labels, play
 * sounds on thread-pool tasks and refresh the grid's Status cells. Button clicks are passed to
 * AppModel (receiver on/off, import, export, filter) or to AppControl (settings, activation, key
 * entry). Tour loading and closing both ask about unsaved meter readings and can run an export
 * before going on.
 */
using Dradatia.Logging;
using Dradatia.MBusParser.Engine.Receiver;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using static Dradatia.Applications.AMBILLeasyReader.AppModel;


namespace Dradatia.Applications.AMBILLeasyReader
{
	public partial class EasyReaderForm : Form, IDeviceChangedObserver
	{
		/// <summary>
		/// Raised from WndProc when Windows reports a device arrival or a completed removal; any
		/// other device-change code is only logged.
		/// </summary>
		public event EventHandler DeviceChanged;
		private AppModel _AppModel;
		/// <summary>
		/// The setter calls InitializeViewOnModel before storing the value, so inside that method
		/// the AppModel getter still returns the previous model; this order lets it detach handlers
		/// from the old model before wiring the new one.
		/// </summary>
		internal AppModel AppModel
		{
			get { return _AppModel; }
			set { InitializeViewOnModel(value); _AppModel = value; }
		}
		/// <summary>
		/// Used by the settings, activation and key-entry handlers, so it must be set before those
		/// controls are clicked.
		/// </summary>
		internal AppControl AppControl { get; set; }
				

		/// <summary>
		/// Set by the thread-pool task that plays the new-meter sound; NewData events arriving
		/// while it is true skip the sound instead of starting an overlapping one.
		/// </summary>
		private bool IsPlaying = false;

		// Messages and constants for windows message pump (c&p from c# user32 wndproc listing for device change messages))
		private const int WM_DEVICECHANGE = 0x0219;
		private const int DBT_DEVICEARRIVAL = 0x8000; // system detected a new device
		private const int DBT_DEVICEREMOVECOMPLETE = 0x8004; // device is gone
		const int DBT_DEVNODES_CHANGED = 7;


		/// <summary>
		/// Only WM_DEVICECHANGE is inspected here; every message, including that one, still goes on
		/// to the base handler.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			// listen to messages from Windows...
			switch (m.Msg)
			{
				case WM_DEVICECHANGE:
					int wParam = m.WParam.ToInt32();
					// The event code is logged as four hex digits, e.g. DBT_DEVICEARRIVAL appears
					// as "8000".
					AppModel.Log.Debug("DeviceChange {0}", m.WParam.ToString("X4"));
					if (wParam == DBT_DEVICEARRIVAL || wParam == DBT_DEVICEREMOVECOMPLETE)
					{
						DeviceChanged?.Invoke(this, EventArgs.Empty);
					}
					break;
			}

			base.WndProc(ref m);
		}


		private void InitializeViewOnModel(AppModel model)
		{
			// On the first assignment the previous model is null, so there is nothing to detach.
			if (AppModel != null)
			{
				AppModel.ReceiverChanged -= AppModel_ReceiverChanged;
				AppModel.MeterDataReceived -= AppModel_MeterDataReceived;
				AppModel.ReceiverNotFound -= AppModel_ReceiverNotFound;
				dgvMeters.DataSource = null;
			}

			model.ReceiverChanged += AppModel_ReceiverChanged;
			model.MeterDataReceived += AppModel_MeterDataReceived;
			model.ReceiverNotFound += AppModel_ReceiverNotFound;

			// The title is set again here to add the model's version after the plain name set in
			// the constructor.
			Text = Language.ApplicationName + " " + model.AppVersion;
			dgvMeters.DataSource = model.MbusList;
			// Item changes, moves and resets in the filtered list drive
			// UpdateDataGridViewStatusCells through MbusList_ListChanged.
			model.MbusList.ListChanged += MbusList_ListChanged;

			InitializeColumns();
			dgvMeters.DataBindingComplete += (s, e) => InitializeColumns(); // Mono generates the columns anew when the grid is shown

			void InitializeColumns()
			{
				// Meter id and value are right-aligned; every column except Description is
				// read-only, so Description is the only column the user can edit in the grid.
				foreach (DataGridViewColumn column in dgvMeters.Columns)
				{
					switch (column.DataPropertyName)
					{
						case "MeterId":
						case "MeterValue":
							column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
							column.ReadOnly = true;
							break;
						case "Description":
							column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
							column.Width = column.MinimumWidth; // 0: Windows clamps it to the minimum, Mono throws
							break;
						default:
							column.ReadOnly = true;
							break;
					}
				}

				// Header texts come from the static Language property with the same name as the
				// column's data property, e.g. a "MeterId" column gets Language.MeterId; columns
				// with no matching property keep their default header.
				foreach (DataGridViewColumn column in dgvMeters.Columns)
				{
					var columnHeaderName = column.DataPropertyName;
					var languagePropertyInfo = typeof(Language).GetProperty(columnHeaderName);
					if (languagePropertyInfo != null) column.HeaderText = (string)languagePropertyInfo.GetValue(null, null);
				}
			}


			// Both bindings read HasTour: without a tour the Tour radio button is disabled and
			// drawn in the grey ControlDark colour.
			var bindingTourEnabled = new Binding("Enabled", model, "HasTour");
			var bindingTourForeColor = new Binding("ForeColor", model, "HasTour");
			bindingTourForeColor.Format += delegate (object sender, ConvertEventArgs args)
				{
					args.Value = (bool)args.Value
						? SystemColors.ControlText
						: SystemColors.ControlDark;
				};
			rdbTour.DataBindings.Add(bindingTourEnabled);
			rdbTour.DataBindings.Add(bindingTourForeColor);

			// The model holds an enum and the radio button a bool: Format maps Tour to checked,
			// and Parse maps checked back to Tour and unchecked to Free. OnPropertyChanged writes
			// the value as soon as the check state changes, so selecting rdbFree, which unchecks
			// rdbTour, sets the mode to Free.
			var bindingReceiveMode = new Binding("Checked", model, "ReceiveMode", false, DataSourceUpdateMode.OnPropertyChanged);
			rdbTour.CausesValidation = false;
			bindingReceiveMode.Format += delegate (object sender, ConvertEventArgs args)
			{
				args.Value = (AppModel.enuReceiveMode)args.Value == Applications.AMBILLeasyReader.AppModel.enuReceiveMode.Tour;
			};
			bindingReceiveMode.Parse += delegate (object sender, ConvertEventArgs args)
			{ 
				args.Value = (bool)args.Value ? Applications.AMBILLeasyReader.AppModel.enuReceiveMode.Tour: Applications.AMBILLeasyReader.AppModel.enuReceiveMode.Free;
			};
			rdbTour.DataBindings.Add(bindingReceiveMode);

			// The progress bar is shown only while the model reports a valid tour percentage.
			pgbComplete.DataBindings.Add("Value", model, "PercentageTourCompleted");
			pgbComplete.DataBindings.Add("Visible", model, "PercentageTourCompletedValid");

			lblConfiguration.DataBindings.Add("Text", model, "AppSettingsInfo");

			// The Stop button is shown only when ReceiverEnabled is a true bool, and the Start
			// button only when it is a false bool; if the value is not a bool, both are hidden.
			var bindingStopButtonVisible = new Binding("Visible", model, "ReceiverEnabled");
			bindingStopButtonVisible.Format += delegate (object sender, ConvertEventArgs args)
			{
				args.Value = args.Value is bool && (bool)args.Value;
			};
			btnStopReadout.DataBindings.Add(bindingStopButtonVisible);

			var bindingStartButtonVisible = new Binding("Visible", model, "ReceiverEnabled");
			bindingStartButtonVisible.Format += delegate (object sender, ConvertEventArgs args)
			{
				args.Value = args.Value is bool && !(bool)args.Value;
			};
			btnStartReadout.DataBindings.Add(bindingStartButtonVisible);


			// Settings, import and export use the same inverted mapping, so they are disabled
			// while the receiver is on.
			var bindingSettingsEnabled = new Binding("Enabled", model, "ReceiverEnabled");
			bindingSettingsEnabled.Format += delegate (object sender, ConvertEventArgs args)
			{
				args.Value = args.Value is bool && !(bool)args.Value;
			};
			btnSettings.DataBindings.Add(bindingSettingsEnabled);


			var bindingImportEnabled = new Binding("Enabled", model, "ReceiverEnabled");
			bindingImportEnabled.Format += delegate (object sender, ConvertEventArgs args)
			{
				args.Value = args.Value is bool && !(bool)args.Value;
			};
			btnImport.DataBindings.Add(bindingImportEnabled);


			var bindingExportEnabled = new Binding("Enabled", model, "ReceiverEnabled");
			bindingExportEnabled.Format += delegate (object sender, ConvertEventArgs args)
			{
				args.Value = args.Value is bool && !(bool)args.Value;
			};
			btnExport.DataBindings.Add(bindingExportEnabled);

			lblMeterInfo.DataBindings.Add("Text", model, "MetersOverview");
			// The same DataBind call is repeated in CountsArray_ListChanged so the ring chart
			// follows every change to the counts list.
			model.CountsArray.ListChanged += CountsArray_ListChanged;
			// Each entry supplies Value as the slice size, Name as the label and Tooltip as the
			// tooltip; no X field is used.
			RingChart.Series.First().Points.DataBind(model.CountsArray, "", "Value", "Label=Name, Tooltip=Tooltip");
			// The custom colours are applied to the slices in order. While the receiver is on, the
			// first two slices are grey instead of red.
			var bindingRingChartPalleteCustomColors = new Binding("PaletteCustomColors", model, "ReceiverEnabled");
			bindingRingChartPalleteCustomColors.Format += delegate (object sender, ConvertEventArgs args)
			{
				args.Value = args.Value is bool && (bool)args.Value
					? new Color[] { Color.SlateGray, Color.LightGray, Color.RoyalBlue, Color.SkyBlue, Color.LightGreen, Color.Green }
					: new Color[] { Color.Red, Color.FromArgb(255, 128, 128), Color.RoyalBlue, Color.SkyBlue, Color.LightGreen, Color.Green };
			};
			RingChart.DataBindings.Add(bindingRingChartPalleteCustomColors);
			// lblMeters sits inside the chart, so the count of read meters appears in the middle
			// of the ring, and only while the model has data.
			lblMeters.DataBindings.Add("Text", model, "CountOfMetersRead");
			lblMeters.DataBindings.Add("Visible", model, "HasData");

		}

		/// <summary>
		/// A Reset refreshes every row and then returns at the type check; ItemMoved refreshes both
		/// the old and new positions; ItemChanged refreshes only NewIndex; all other change types
		/// are ignored.
		/// </summary>
		private void MbusList_ListChanged(object sender, ListChangedEventArgs e)
		{
			if (e.ListChangedType == ListChangedType.Reset) // Mono adds the bound rows without raising RowsAdded
				for (int i = 0; i < dgvMeters.Rows.Count; i++) UpdateDataGridViewStatusCells(i);
			if (e.ListChangedType != ListChangedType.ItemChanged && e.ListChangedType != ListChangedType.ItemMoved) return;
			if(e.ListChangedType == ListChangedType.ItemMoved)
			{
				UpdateDataGridViewStatusCells(e.OldIndex);
			}
			UpdateDataGridViewStatusCells(e.NewIndex);
		}

		/// <summary>
		/// Makes the Status cell a button for rows whose item needs a key (EnterKey) and a text
		/// cell otherwise, then widens columns to fit that row. The index is shared by the filtered
		/// MbusList and the grid rows; a mismatch, or an index out of range, throws and is only
		/// logged.
		/// </summary>
		private void UpdateDataGridViewStatusCells(int index)
		{
			try
			{
				var item = AppModel.MbusList[index];
				var row = dgvMeters.Rows[index];
				if (!row.DataBoundItem.Equals(item)) throw new ArgumentException("Databound item did not match filtered binding list item.");
				
				// The cell is replaced only when its type is wrong, so calling this again for the
				// same row changes nothing.
				if (item.Status != ListViewItemMbus.enuStatus.EnterKey && row.Cells["Status"] is DataGridViewButtonCell)
				{
					row.Cells["Status"] = new DataGridViewTextBoxCell();
					row.DefaultCellStyle.BackColor = Color.White;
				}
				if (item.Status == ListViewItemMbus.enuStatus.EnterKey && !(row.Cells["Status"] is DataGridViewButtonCell))
				{
					row.Cells["Status"] = new DataGridViewButtonCell();
					// Does not work if style is not set explicitly as well (just the cell)
					row.DefaultCellStyle.BackColor = Color.SkyBlue;
				}
				// Columns only ever grow: each takes the largest of its current width, this row's
				// cell and its header.
				foreach (DataGridViewColumn column in dgvMeters.Columns) // Mono sizes AllCells columns to their headers only
					column.Width = Math.Max(column.Width, Math.Max(row.Cells[column.Index].PreferredSize.Width, column.HeaderCell.PreferredSize.Width));
			}
			catch (Exception ex)
			{
				// Errors are swallowed so that one bad row does not break the list or grid event
				// that triggered the update.
				AppModel.Log.Error("Error while updating DataGridViewCells.", ex);
			}
		}

		/// <summary>
		/// Applies the localized texts and builds a clear button inside the filter box; model
		/// bindings are added later, when AppModel is assigned.
		/// </summary>
		public EasyReaderForm()
		{
			{
				InitializeComponent();

				Text = Language.ApplicationName;

				btnStartReadout.Text = Language.StartReadout;
				btnStopReadout.Text = Language.StopReadout;
				btnExport.Text = Language.ExportData;
				btnImport.Text = Language.LoadTour;
				btnSettings.Text = Language.Settings;
				rdbFree.Text = Language.FreeReadout;
				rdbTour.Text = Language.TourReadout;
				btnActivate.Text = Language.Activate;
				lblApplicationSlogan.Text = Language.ApplicationSlogan;
				lblApplicationName.Text = Language.ApplicationName;


				Extensions.CueBanner(txtFilter, true, Language.FilterByMeterId);

				// The clear button is a square of the text box client height divided by 1.2, e.g.
				// 18 px gives 15×15.
				var pcb = new PictureBox() { Size = new Size((int)(txtFilter.ClientSize.Height / 1.2), (int)(txtFilter.ClientSize.Height / 1.2)) };
				pcb.Cursor = Cursors.Default;
				pcb.Image = Properties.Resources.x1;
				pcb.SizeMode = PictureBoxSizeMode.Zoom;
				pcb.Click += (s, e) => txtFilter.Text = string.Empty;
				// The clear button is visible only while the filter text is not empty; clicking it
				// empties the text, which also clears the filter in txtFilter_TextChanged.
				var bindingClearFilter = new Binding("Visible", txtFilter, "Text");
				bindingClearFilter.Format += delegate (object s, ConvertEventArgs e)
				{
					e.Value = e.Value is string && (string)e.Value != string.Empty;
				};
				pcb.DataBindings.Add(bindingClearFilter);
				// The button follows the text box's right edge: a client width of 651 with a 15 px
				// button gives location (636, 2).
				var bindingFilterPictureBoxLocation = new Binding("Location", txtFilter, "ClientSize");
				bindingFilterPictureBoxLocation.Format += delegate (object s, ConvertEventArgs e)
				{
					e.Value = e.Value is Size
						? new Point(((Size)e.Value).Width - pcb.Width, 2)
						: new Point(0, 0);
				};
				pcb.DataBindings.Add(bindingFilterPictureBoxLocation);
				txtFilter.Controls.Add(pcb);
				// The button width is shifted into the high 16 bits of the last argument, e.g. 15
				// becomes 0xF0000.
				Extensions.SendMessage(txtFilter.Handle, 0xd3, (IntPtr)0x2, (IntPtr)(pcb.Width << 16));

				dgvMeters.RowsAdded += delegate (object sender, DataGridViewRowsAddedEventArgs args) {
					// Negative row indexes are skipped; otherwise each newly added row gets its
					// Status cell set up.
					if (args.RowIndex < 0) return; 
					for (int i = args.RowIndex; i < args.RowIndex + args.RowCount; i++)
					{
						UpdateDataGridViewStatusCells(i);
					}
				};
			}
		}

		/// <summary>
		/// Flashes the data-status label in a colour that depends on the kind of data received;
		/// Stop followed by Start restarts the 200 ms timer, so the colour clears 200 ms after the
		/// last event.
		/// </summary>
		private void AppModel_MeterDataReceived(object sender, MeterDataEventArgs e)
		{
			switch (e.MeterDataType)
			{
				case MeterDataEventArgs.enuMeterDataType.NewData:
					lblReceivedDataStatus.BackColor = Color.LightGreen;
					// The sound plays synchronously on a thread-pool task, so the UI thread is not
					// blocked while it plays.
					Task.Run(() => { 
						if(!IsPlaying)
						{
							IsPlaying = true;
							new System.Media.SoundPlayer(Properties.Resources.NewMeterReceived).PlaySync();
							IsPlaying = false;
						}
					});
					break;
				case MeterDataEventArgs.enuMeterDataType.FilteredData:
					lblReceivedDataStatus.BackColor = Color.LightYellow;
					break;
				case MeterDataEventArgs.enuMeterDataType.ExistingData:
					lblReceivedDataStatus.BackColor = Color.DarkGray;
					break;
				default:
					lblReceivedDataStatus.BackColor = SystemColors.Control;
					break;
			}
			tmeDataStatusColorTimer.Stop();
			tmeDataStatusColorTimer.Start();
		}

		/// <summary>
		/// Gets triggered when AppModel detects no receiver; asks the user to retry or to cancel.
		/// </summary>
		private void AppModel_ReceiverNotFound(object sender, System.ComponentModel.CancelEventArgs e)
		{
			DialogResult result = MessageBox.Show(Language.MessageNoReceiverFound, Language.Warning, MessageBoxButtons.RetryCancel,
				MessageBoxIcon.Exclamation,	MessageBoxDefaultButton.Button1);
			// Retry leaves e.Cancel false; only Cancel sets it.
			if (result == DialogResult.Cancel) e.Cancel = true;
		}

		/// <summary>
		/// Logs the change and moves the state handler from the old receiver to the new one, so
		/// only the current receiver updates the status label.
		/// </summary>
		private void AppModel_ReceiverChanged(object sender, ReceiverEventArgs e)
		{
			if ((e.OldReceiver != null && e.NewReceiver != null)) AppModel.Log.Info("Receiver changed from {0} to {1}", e.OldReceiver.Parameters.CommChannelParameters.Channel, e.NewReceiver.Parameters.CommChannelParameters.Channel);
			else if (e.OldReceiver != null) AppModel.Log.Info("Receiver {0} destroyed.", e.OldReceiver.Parameters.CommChannelParameters.Channel);
			else if (e.NewReceiver != null) AppModel.Log.Info("Receiver {0} created", e.NewReceiver.Parameters.CommChannelParameters.Channel);
			else AppModel.Log.Info("No Receiver change... strange!");

			if (e.OldReceiver != null) e.OldReceiver.ReceiverStateChanging -= Receiver_ReceiverStateChanging;
			if (e.NewReceiver != null) e.NewReceiver.ReceiverStateChanging += Receiver_ReceiverStateChanging;
		}

		

		private void CountsArray_ListChanged(object sender, ListChangedEventArgs e)
		{
			RingChart.Series.First().Points.DataBind(AppModel.CountsArray, "", "Value", "Label=Name, Tooltip=Tooltip");
		}


		/// <summary>
		/// Gets changes from ReceiverBase.
		/// </summary>
		private void Receiver_ReceiverStateChanging(object sender, ReceiverStateChangingEventArgs e)
		{
			switch (e.NewState)
			{
				case ReceiverState.ConnectedWaiting:
				case ReceiverState.ConnectedRequesting:
					if (e.OldState != ReceiverState.ConnectedWaiting && e.OldState != ReceiverState.ConnectedRequesting) Task.Run(() => new System.Media.SoundPlayer(Properties.Resources.RadioTurnOn).PlaySync());
					lblReceiverStatus.BackColor = Color.DeepSkyBlue;
					break;
				case ReceiverState.Connecting:
				case ReceiverState.Disconnecting:
					lblReceiverStatus.BackColor = Color.LightYellow;
					break;
				case ReceiverState.Disconnected:
					// The turn-off sound plays on every change into Disconnected.
					Task.Run(() => new System.Media.SoundPlayer(Properties.Resources.RadioTurnOff).PlaySync());
					lblReceiverStatus.BackColor = SystemColors.Control;
					break;
				default:
					// Any other state greys both status labels.
					lblReceiverStatus.BackColor = SystemColors.ControlDark;
					lblReceivedDataStatus.BackColor = SystemColors.ControlDark;
					break;
			}
		}

		private void btnStopReadout_Click(object sender, EventArgs e)
		{
			AppModel?.Log?.Debug("USER: clicked btnStopReadout");
			// Start/Stop visibility follows from the ReceiverEnabled bindings, not from this
			// handler.
			AppModel.DisableReceiver();
		}

		private void btnStartReadout_Click(object sender, EventArgs e)
		{
			AppModel?.Log?.Debug("USER: clicked btnStartReadout");
			AppModel.EnableReceiver();
		}

		private void txtFilter_TextChanged(object sender, EventArgs e)
		{
			AppModel?.Log?.Debug("USER: entered text in txtFilter: '{0}'", txtFilter.Text);
			// The typed text is placed in a MeterId pattern, e.g. "123" gives "MeterId * '123'";
			// empty text sets an empty filter.
			if (txtFilter.Text.Length > 0) AppModel.MbusList.Filter = "MeterId * '"+ txtFilter.Text + "'";
			else AppModel.MbusList.Filter = "";
		}

		private void btnExport_Click(object sender, EventArgs e)
		{
			AppModel?.Log?.Debug("USER: clicked btnExport");
			ExportData();
		}

		/// <summary>
		/// Returns true only when the user confirms a file and the model reports a count of zero or
		/// more. A negative count or an exception shows an error and returns false, and so does
		/// cancelling the dialog. Tour loading and closing depend on this result.
		/// </summary>
		private bool ExportData()
		{
			var saveFileDialog = new SaveFileDialog() { DefaultExt = ".csv" };
			try
			{
				// The proposed name embeds the local time as yyyyMMdd_HHmmss.
				saveFileDialog.FileName = $"TourData_{DateTime.Now.ToString("yyyyMMdd_HHmmss" )}.csv";
				AppModel?.Log?.Debug("ACTION: proposing user to store export under '{0}'", saveFileDialog.FileName);
				DialogResult result = saveFileDialog.ShowDialog();
				if (result == DialogResult.OK)
				{
					AppModel?.Log?.Debug("USER: confirmed to export to '{0}'", saveFileDialog.FileName);
					int count = AppModel.ExportData(saveFileDialog.FileName);
					if (count < 0)
					{
						AppModel?.Log?.Debug("ACTION: Reporting Error when saving meters");
						Task.Run(() => new System.Media.SoundPlayer(Properties.Resources.Block).PlaySync());
						MessageBox.Show(string.Format(Language.ErrorWhenSavingMeters), Language.Error, MessageBoxButtons.OK);
						return false;
					}
					AppModel?.Log?.Debug("ACTION: Reporting Success.");
					Task.Run(() => new System.Media.SoundPlayer(Properties.Resources.SuccessOperation).PlaySync());
					MessageBox.Show(string.Format(Language.TourSaved, count), Language.Success, MessageBoxButtons.OK, MessageBoxIcon.Asterisk); 
					return true;
				}
				AppModel?.Log?.Debug("USER: aborted export.");
				return false;
			}
			catch (Exception ex)
			{
				AppModel?.Log?.Debug("ACTION: Reporting Error when saving meters: {0}", ex);
				Task.Run(() => new System.Media.SoundPlayer(Properties.Resources.Block).PlaySync());
				MessageBox.Show($"{Language.ErrorWhenSavingMeters}\r\n\r\n{ex.Message}", Language.Error, MessageBoxButtons.OK);
			}
			return false;
			
		}

		private void btnImport_Click(object sender, EventArgs e)
		{
			AppModel?.Log?.Debug("USER: clicked btnImport");

			var openFileDialog = new OpenFileDialog();
			openFileDialog.DefaultExt = "csv";
			openFileDialog.Filter = Language.TourFileExtensionFilter;

			try
			{
				// The prompt repeats while the model reports unsaved new data, until the user
				// answers No or cancels. Yes runs an export, after which the condition is
				// re-checked.
				while (AppModel.HasNewData && AppModel.HasData && !UserHandledUnsavedData(out bool cancel)) 
				{
					if(cancel) return;
				}
				DialogResult result = openFileDialog.ShowDialog();
				if (result == DialogResult.OK)
				{

					int count = AppModel.ImportData(openFileDialog.FileName);
					// A count of zero or less shows no success message.
					if(count > 0) 
					{
						MessageBox.Show(string.Format(Language.TourLoadedWithXMeters, count), Language.Success, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(string.Format(Language.TourLoadingError, ex.Message), Language.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Returns true only for No. Cancel returns false and sets cancel. Yes runs ExportData and
		/// returns false whether or not the export succeeds.
		/// </summary>
		private bool UserHandledUnsavedData(out bool cancel)
		{
			cancel = false;
			// The message includes the number of meters with Read status in the unfiltered list.
			DialogResult result = MessageBox.Show(string.Format(Language.WarningMeterDataMightGetLostOnTourLoadWannaSave, AppModel.MbusList.OriginalList.Count(i => i.Status == ListViewItemMbus.enuStatus.Read)), Language.Warning, MessageBoxButtons.YesNoCancel,
							MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
			switch (result)
			{
				case DialogResult.No:
					return true;
				case DialogResult.Cancel:
					cancel = true;
					return false;
				case DialogResult.Yes:
					if (!ExportData())
					{ 
					    return false;
					}
					break;
			}
			return false;
		}

		private void btnSettings_Click(object sender, EventArgs e)
		{
			AppModel?.Log?.Debug("USER: clicked btnSettings");
			AppControl.ShowSettingsView(withTaskIconVisible: false);
		}

		private void btnActivate_Click(object sender, EventArgs e)
		{
			AppModel?.Log?.Debug("USER: clicked btnActivate");
			AppControl.ShowActivationView(showInTaskbar: false);
		}

		private void tmeDataStatusColorTimer_Tick(object sender, EventArgs e)
		{
			// Disabling the timer makes each flash one-shot until AppModel_MeterDataReceived
			// starts it again.
			tmeDataStatusColorTimer.Enabled = false;
			lblReceivedDataStatus.BackColor = SystemColors.Control;
		}

		/// <summary>
		/// Turns off the receiver, waits until it reports Disconnected, then asks about unsaved
		/// readings before the window closes.
		/// </summary>
		private void EasyReaderForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (AppModel != null && AppModel.HasRadioEnabled)
			{
				// clean Radio to ensure the port doesn't block.
				AppModel.DisableReceiver();
			}
			// RunSynchronously runs this 100 ms polling loop on the calling UI thread, so closing
			// waits here until the receiver state is Disconnected.
			Task task = new Task(() =>
				{ 
					while (AppModel.ReceiverState != ReceiverState.Disconnected) Thread.Sleep(100);
				});
			task.RunSynchronously();
			// Processes window messages that queued up while the loop blocked the UI thread.
			Application.DoEvents();

			if (AppModel.HasNewData)
			{
				var cnt = AppModel.MbusList.OriginalList.Count(i => i.Status == ListViewItemMbus.enuStatus.Read);
				// No Read meters means nothing to save, so the form closes without a prompt.
				if (cnt == 0) return; // no meters to be saved

				DialogResult result = MessageBox.Show(string.Format(Language.WarningMeterDataMightGetLostOnExitWannaSave, cnt), Language.Warning, MessageBoxButtons.YesNoCancel,
					MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				// No closes the form, Cancel keeps it open, and Yes closes it only if the export
				// succeeds.
				switch (result)
				{
					case DialogResult.No:
						break;
					case DialogResult.Cancel:
						e.Cancel = true;
						break;
					case DialogResult.Yes:
						if (!ExportData()) e.Cancel = true;
						break;
				}
			}
		}
		
		private void DgvMeters_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			// Only right-clicks on data cells are handled; header clicks have index -1 and are
			// ignored.
			if (e.ColumnIndex == -1 || e.RowIndex == -1 || e.Button != MouseButtons.Right) return;
			DataGridViewCell cell = (sender as DataGridView)[e.ColumnIndex, e.RowIndex];
			// An unselected cell under a right-click becomes the only selected and current cell;
			// an already selected cell keeps the existing selection.
			if (!cell.Selected)
			{
				cell.DataGridView.ClearSelection();
				cell.DataGridView.CurrentCell = cell;
				cell.Selected = true;
			}
		}
		private void addKeyToolStripMenuItem_Click(object sender, EventArgs e)
		{

		}

		private void dgvMeters_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			// Button cells exist only in rows whose status is EnterKey (see
			// UpdateDataGridViewStatusCells), so clicking one opens the key entry view.
			if (e.RowIndex >= 0 && e.RowIndex < dgvMeters.Rows.Count && dgvMeters.Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewButtonCell)
			{
				AppControl.ShowEnterKeyView();
			};
		}




	}
}
