/*
 * Keeps the form's GPX track editor in step with the loaded data: it switches controls on and off,
 * resets and saves the track, and handles editing, deleting, inserting and time-shifting points in
 * gpxlistView. It also marks a range selection and ties a track item to a video frame. Shared form
 * state links the handlers: myGPXData, SelectGpxItem, Item2Synchronize, deleteProcesInProgress and
 * BeginSelectionIndex, where -1 means no selection start is marked. An edit changes rows in
 * gpxlistView first. The handler then rebuilds myGPXData with new GPX_Data(gpxlistView,
 * myGPXData), calls reloadGpxListView(0.0) and flags the project as changed with
 * setProjectChanged(true).
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using GMap.NET;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.ToolTips;

namespace SYLEVO_Workbench
{
	public partial class SYLEVO_Workbench : Form
	{
		/// <summary>
		/// Enable/Disable GPX controls
		/// </summary>
		private void enableGPXKomponents(bool enable)
						{
                // The list view can be absent, so every use of it in this method is guarded.
                if (gpxlistView != null)
                {
                    gpxlistView.Enabled = enable;
                }
								ZoomNumericUpDown.Enabled = enable;
								EditAllItems.Enabled = GpxViewTypeComboBox.Enabled = enable;
								AviFileName4GPXTextBox.Enabled = enable;
								SearchAviFile4GPX.Enabled = enable;
								GoToItemButton.Enabled = enable;
								MarkDelAndCorruptItemsButton.Enabled = enable;
								enableGPXListViewContextMenu(enable);
								ExportGpxChart2jpgButton.Enabled = enable;
								GoToComboBox.Enabled = enable;
								GoToItemButton.Enabled = enable;
								ImportHRMFileMenuItem.Enabled = enable;
								// The two smoothing controls stay disabled whatever value enable
								// has.
								SmoothGpxChart.Enabled = false;
								SmoothGpxChartTextBox.Enabled = false;

								// The HRM save item needs loaded HRM data; the GPX-data check
								// further down sets it again.
								if (myHRMData != null) SaveAsGPX_HRMFileMenuItem.Enabled = enable;
								else SaveAsGPX_HRMFileMenuItem.Enabled = false;

								// The go-to list is filled only the first time the controls are
								// enabled while it is empty, so repeated calls add no duplicate
								// entries; LastKeyItem is shown as the default choice.
								if (enable && GoToComboBox.Items.Count == 0)
								{
										GoToComboBox.Text = LastKeyItem;
										GoToComboBox.Items.AddRange(new object[] {
												FirstItem, LastItem, FirstKeyItem,NextKeyItem,LastKeyItem
												,FirstItem2Delete, NextItem2Delete, LastItem2Delete
												, FirstCorruptItem, NextCorruptItem, LastCorruptItem
										});
								}

								enableGPXVideoControls(enable);

								// Both GPX save items need loaded GPX data; the GPX+HRM save item
								// needs both GPX and HRM data.
								if (myGPXData != null)
								{
									SaveAsGPXFileMenuItem.Enabled = SaveGPXFileMenuItem.Enabled = enable;
									if (myHRMData != null) SaveAsGPX_HRMFileMenuItem.Enabled = enable;
								}
								else
								{
									SaveAsGPXFileMenuItem.Enabled = SaveGPXFileMenuItem.Enabled = SaveAsGPX_HRMFileMenuItem.Enabled = false;
								}

                // Range selection works on list rows, so without a list view its menu item is
                // forced off.
                if (gpxlistView != null)
                {
                    StartCancelSelectionToolStripMenuItem.Enabled = enable;
                }
                else
                {
                    StartCancelSelectionToolStripMenuItem.Enabled = false;
                }
		 }
		
		/// <summary>
		/// Enables or disables every tool strip item in the collection whose Text equals
		/// ToolStripText; items with other text are left as they are.
		/// </summary>
		private void enableToolStrip(ToolStripItemCollection tsic, String ToolStripText, bool enable)
		{
				foreach (ToolStripItem ts in tsic)
				{
						// The string == operator compares ordinally and is case-sensitive, so a
						// difference in case leaves the item unchanged.
						if (ts.Text == ToolStripText) ts.Enabled = enable;
				}

		}

		private void enableGPXListViewContextMenu(bool enable)
		{
				// With no track or no list view, the whole context menu is turned off whatever the
				// caller asked for.
				if (myGPXData == null || gpxlistView == null) enable = false;

				GPXListViewContextMenu.Enabled = enable;
				for (int i = 0; i < GPXListViewContextMenu.Items.Count; i++)
				{
						GPXListViewContextMenu.Items[i].Enabled = enable;
				}

				// Without a loaded video, the key and synchronize items stay off even when the
				// rest of the menu is turned on.
				if (GpxVideo == null)
				{
						if (enable)
						{
								set2KeyToolStripMenuItem.Enabled = false;
								SynchronizeToolStripMenuItem.Enabled = false;
						}
				}

				// Ending a selection needs a marked start, which is any BeginSelectionIndex other
				// than -1.
				if (BeginSelectionIndex == -1) EndSelectionToolStripMenuItem.Enabled = false;
		}

		private void resetAllGpxData()
		{
				myGPXData = null;
				gpxlistView.Items.Clear();
				gpxlistView.fpsGPXVideo = 0;
				gpxlistView.Enabled = true;
				SelectGpxItem = null;
				Item2Synchronize = null;
				FrameNumberTextBox.Text = "0";
				GpxViewTypeComboBox.Text = "Speed";

				// myGPXData is already null at this point, so enableGPXKomponents also turns off
				// every save item.
				enableGPXKomponents(false);
				AviFileName4GPXTextBox.Text = "";
				FrameRateGPXTextBox.Text = "0";
				GpxVideo = null;
				// -1 means no range selection start is marked; the delete, edit, insert and other
				// handlers check this value.
				BeginSelectionIndex = -1;

				// All four collections are emptied so nothing from the previous track is kept.
				top.Clear();
				objects.Clear();
				routes.Clear();
				polygons.Clear();

				// A freshly reset workspace counts as unchanged.
				setProjectChanged(false);
		}

		private void NewGPXMenuItem_Click(object sender, EventArgs e)
		{
				resetAllGpxData();
		}

		private void FrameRateGPXTextBox_TextChanged(object sender, EventArgs e)
		{
				// Only records that the frame rate text was edited; the flag is read elsewhere.
				FrameRateGPXTextBoxChanged = true;
		}

		private void SaveGPX(String FileName, HRMData myHRMData = null)
		{
				try
				{
						FileInfo fi = new FileInfo(FileName);
						// If the file already exists: Yes calls copyFileAndDelete and then saves;
						// No opens the save dialog and saves again under the chosen name, ending
						// this call; Cancel or closing the box saves nothing.
						if (fi.Exists)
						{
								switch (MessageBox.Show("Overwrite existing file!", "File exist!", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning))
								{
										case DialogResult.Yes:
												copyFileAndDelete(FileName);
												break;
										case DialogResult.No:
												if (saveGPXFileDialog.ShowDialog() == DialogResult.OK)
												{
														SaveGPX(saveGPXFileDialog.FileName, myHRMData);
												}
												return;
										default:
												return;
								}
						}
						// A null myHRMData, the default, writes the GPX data without HRM data.
						myGPXData.save(FileName, myHRMData);
				}
				catch (Exception ex)
				{
						// Any failure, including one in the dialog or the copy, is only shown to
						// the user and not passed on.
						MessageBox.Show(ex.Message);
				}
		}

		private void SaveAsGPXFileMenuItem_Click(object sender, EventArgs e)
		{
				if (saveGPXFileDialog.ShowDialog() == DialogResult.OK)
				{
						// copyFileAndDelete runs before SaveGPX, so the overwrite prompt in
						// SaveGPX appears only if the file still exists after that call.
						copyFileAndDelete(saveGPXFileDialog.FileName);
						SaveGPX(saveGPXFileDialog.FileName);
				}
		}

		private void SaveAsGPX_HRMFileMenuItem_Click(object sender, EventArgs e)
		{
				if (saveGPXFileDialog.ShowDialog() == DialogResult.OK)
				{
						copyFileAndDelete(saveGPXFileDialog.FileName);
						SaveGPX(saveGPXFileDialog.FileName, myHRMData);
				}
		}

		private void SaveGPXFileMenuItem_Click(object sender, EventArgs e)
		{
				// Saves back to the track's own file name, without HRM data.
				SaveGPX(myGPXData.gpxFileName);
		}

		private void set2KeyToolStripMenuItem_Click(object sender, EventArgs e)
		{
				// Key toggling works on a single item only.
				if (gpxlistView.SelectedItems.Count > 1)
				{
						MessageBox.Show("More then 1 item selected!");
						return;
				}

				if (SelectGpxItem != null)
				{
						// Flips the key state: a key item becomes a normal item, and a normal item
						// becomes a key item.
						gpxlistView.setItemType2Key(SelectGpxItem, !gpxlistView.isKeyItem(SelectGpxItem));
				}

				// The project is flagged as changed even when no item is selected.
				setProjectChanged(true);
		}
		private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
		{
				// No deletion while a range selection is half made.
				if (BeginSelectionIndex != -1)
				{
						MessageBox.Show("Start selection marked!\nSet end of selection or cancel progress.", "Selection in progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
				}
				if (gpxlistView.SelectedItems.Count >= 1)
				{
						// The flag stops GPX_listView_LostFocus from recoloring rows while the
						// message boxes below take focus.
						deleteProcesInProgress = true;
						// Selected rows are first shown as delete candidates;
						// RemarkDeleteCandidate undoes this if the user declines.
						gpxlistView.MarkItems2Delete(gpxlistView.SelectedItems, false);
						if (DialogResult.Yes != MessageBox.Show("Delete selected items?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
						{
								gpxlistView.RemarkDeleteCandidate(gpxlistView.SelectedItems);
								deleteProcesInProgress = false;
								return;
						}

						double dTimeShift = 0.0;
						// The time gap question is asked only when the selection touches neither
						// the first nor the last row. Example: with rows 0 to 9, deleting rows 3
						// to 5 with step spans of 1, 1 and 2 seconds gives dTimeShift = 4.
						if (gpxlistView.SelectedItems[gpxlistView.SelectedItems.Count - 1].Index != gpxlistView.Items.Count - 1
								&& gpxlistView.SelectedItems[0].Index != 0)
						{
								foreach (ListViewItem lvi in gpxlistView.SelectedItems)
								{
									dTimeShift += SYLEVO_WB_Tools.ConvertStringToTimeSpan(gpxlistView.getItemValue(lvi, "time span step")).TotalSeconds;
								}
								DialogResult dr = MessageBox.Show("Do you want also to delete the time span (time shift = "+dTimeShift.ToString()+" sec) from deleted items?"
										,"Warning", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
								if (dr == DialogResult.Cancel)
								{
										gpxlistView.RemarkDeleteCandidate(gpxlistView.SelectedItems);
										deleteProcesInProgress = false;
										return;
								}
								setWaitCursor();
								// Yes removes the deleted items' time span as well; No keeps the
								// later timestamps as they are.
								gpxlistView.deleteItems(gpxlistView.SelectedItems, dr == DialogResult.Yes);
						}
						else
						{
								gpxlistView.deleteItems(gpxlistView.SelectedItems, false);
						}

						SelectGpxItem = null; //because item is deleted
						// The track data is rebuilt from the edited rows so that myGPXData matches
						// the list.
						myGPXData = new GPX_Data(gpxlistView, myGPXData);
						reloadGpxListView(0.0);

						deleteProcesInProgress = false;
				}
				
				setProjectChanged(true);
				// Delete and corrupt markers are refreshed. resetWaitCursor is also reached when
				// no wait cursor was set.
				MarkDelAndCorruptItems(GetDCMessage, false);
				resetWaitCursor();
		}

		private void editToolStripMenuItem_Click(object sender, EventArgs e)
		{
				// Nothing to edit without a selection; the selection check comes after this.
				if (gpxlistView.SelectedItems.Count == 0) return;

				if (BeginSelectionIndex != -1)
				{
						MessageBox.Show("Start selection marked!\nSet end of selection or cancel progress.", "Selection in progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
				}

			if (gpxlistView.SelectedItems.Count > 1)
			{
				try
				{
						setWaitCursor();

						EditMultiGPXpoints dialog = new EditMultiGPXpoints(gpxlistView, gpxlistView.SelectedItems);
						// The column sums are taken before the dialog opens. Comparing them with
						// the sums afterwards shows which value the dialog changed.
						double selectedAltitudeSum = 0.0, selectedSpeedSum = 0.0, selectedSlopeSum = 0.0;
						for (int i = 0; i < gpxlistView.SelectedItems.Count; i++)
						{
								selectedAltitudeSum += Double.Parse(gpxlistView.getItemValue(gpxlistView.SelectedItems[i], "ele"));
								selectedSpeedSum += Double.Parse(gpxlistView.getItemValue(gpxlistView.SelectedItems[i], "speed"));
								selectedSlopeSum += Double.Parse(gpxlistView.getItemValue(gpxlistView.SelectedItems[i], "slope"));
						}

						if (dialog.ShowDialog() == DialogResult.OK)
						{
								double newAltitudeSum = 0.0, newSpeedSum = 0.0, newSlopeSum = 0.0;
								for (int i = 0; i < gpxlistView.SelectedItems.Count; i++)
								{
										newAltitudeSum += Double.Parse(gpxlistView.getItemValue(gpxlistView.SelectedItems[i], "ele"));
										newSpeedSum += Double.Parse(gpxlistView.getItemValue(gpxlistView.SelectedItems[i], "speed"));
										newSlopeSum += Double.Parse(gpxlistView.getItemValue(gpxlistView.SelectedItems[i], "slope"));
								}

								// The first differing sum decides what is recalculated: a changed
								// altitude gives new slopes, a changed slope gives new altitudes,
								// and otherwise speed is taken as the edited value.
								if (newAltitudeSum != selectedAltitudeSum)
								{
										gpxlistView.recalculateSlope();
								}
								else if (newSlopeSum != selectedSlopeSum)
								{
										gpxlistView.recalculateAltitude();
								}
								else
								{
										// With "Distance", frames are derived from speed starting
										// at the first selected row, then time spans and speeds
										// are derived from frames over the whole list.
										if (CalculationPrimacy == "Distance")
										{
												gpxlistView.recalculateFrame("speed", gpxlistView.SelectedItems[0].Index);
												gpxlistView.recalculateTimeSpan("frame", 0);
												gpxlistView.recalculateSpeed("frame", 0);
										}
										else if (CalculationPrimacy == "Speed")
										{
												// With "Speed", step time spans are derived from
												// speed, frames from those spans, and speeds again
												// from the total time span across the list.
												gpxlistView.recalculateTimeSpan("speed", gpxlistView.SelectedItems[0].Index);
												gpxlistView.recalculateFrame("time span step", gpxlistView.SelectedItems[0].Index);

												gpxlistView.recalculateSpeed("time span total", 0);
										}
										// Key item marks are refreshed from the first selected
										// row, or from row 0 if the selection is now empty.
										if (gpxlistView.SelectedItems.Count > 0)
										{
												gpxlistView.RemarkKeyItems(gpxlistView.SelectedItems[0].Index, true);
										}
										else
										{
												gpxlistView.RemarkKeyItems(0, true);
										}

								}

								myGPXData = new GPX_Data(gpxlistView, myGPXData);
								reloadGpxListView(0.0);
						}
				}
				catch (Exception ex)
				{
						MessageBox.Show(ex.Message);
				}
				finally
				{
						resetWaitCursor();
				}
			}
			else
            {
                try
            {
                setWaitCursor();
				 
				EditGPXpoint dialog = new EditGPXpoint(gpxlistView, gpxlistView.SelectedItems[0]);
				// Returning here still runs the finally block, so the cursor is reset, but the
				// shared tail of the method below is skipped.
				if (dialog.ShowDialog() != DialogResult.OK) return;

				// Only one change is applied, checked in this order: speed, then altitude, then
				// slope.
				if (dialog.SpeedChanged)
				{
						gpxlistView.setItemValue(gpxlistView.SelectedItems[0], "speed", dialog.Speed);
						// A new speed reshapes the timing: the step span comes from speed, then
						// total-time speed and frames are recalculated from that row on.
						gpxlistView.recalculateTimeSpan("speed", gpxlistView.SelectedItems[0].Index);
						gpxlistView.recalculateSpeed("time span total", gpxlistView.SelectedItems[0].Index);
						gpxlistView.recalculateFrame("time span total", gpxlistView.SelectedItems[0].Index);
				}
				else if (dialog.AltitudeChanged)
				{
						gpxlistView.setItemValue(gpxlistView.SelectedItems[0], "ele", dialog.Altitude);
						gpxlistView.recalculateSlope();
				}
				else if (dialog.SlopeChanged)
				{
						gpxlistView.setItemValue(gpxlistView.SelectedItems[0], "slope", dialog.Slope);
						gpxlistView.recalculateAltitude();
				}
				myGPXData = new GPX_Data(gpxlistView, myGPXData);
				reloadGpxListView(0.0);
				// Key marks can move only when timing changed, so they are refreshed only after a
				// speed edit.
				if (dialog.SpeedChanged)
				{
						gpxlistView.RemarkKeyItems(gpxlistView.SelectedItems[0].Index, true);
				}
				}
				catch (Exception ex)
				{
						MessageBox.Show(ex.Message);
				}
				finally
				{
						resetWaitCursor();
				}
		}

			// Both paths end here: the project is flagged as changed, markers are refreshed and
			// the selection is shown again.
			try
			{
					setWaitCursor();

					setProjectChanged(true);
					MarkDelAndCorruptItems(GetDCMessage, false);

					if (gpxlistView.SelectedItems.Count > 1)
					{
							int startSelIndex = gpxlistView.SelectedItems[0].Index;
							int endSelIndex = gpxlistView.SelectedItems[gpxlistView.SelectedItems.Count - 1].Index;
							// A multi-row selection is restored by treating its last row as the
							// selection start. EndSelectionToolStripMenuItem_Click then selects
							// from there to the first selected row and sets BeginSelectionIndex
							// back to -1.
							selectItem(endSelIndex, "Default");
							BeginSelectionIndex = endSelIndex;
							EndSelectionToolStripMenuItem_Click(sender, e);
					}
					else
					{
							selectItem(gpxlistView.SelectedItems[0].Index);
					}
			}
			catch (Exception ex)
			{
					MessageBox.Show(ex.Message);
			}
			finally
			{
					resetWaitCursor();
			}
		}

		private void EditAllItems_Click(object sender, EventArgs e)
		{
				int selIndex = 0;
				try
				{
						setWaitCursor();
						// The first selected row is remembered so it can be selected again once
						// the select-all below has been undone.
						if (gpxlistView.SelectedItems.Count > 0) selIndex = gpxlistView.SelectedItems[0].Index;
						for (int i = 0; i < gpxlistView.Items.Count; i++)
						{
							gpxlistView.Items[i].Selected = true;
						}
						// Every row is selected so the multi-point dialog applies to the whole
						// track; the current view type is passed in.
						EditMultiGPXpoints dialog = new EditMultiGPXpoints(gpxlistView, gpxlistView.SelectedItems, GpxViewTypeComboBox.Text);
						if (dialog.ShowDialog() == DialogResult.OK)
						{
								// Unlike the per-selection edit, the recalculation is chosen by
								// the view type, not by comparing sums: Altitude gives new slopes,
								// Slope gives new altitudes, and any other type runs the
								// CalculationPrimacy chain.
								if (GpxViewTypeComboBox.Text == "Altitude")
								{
										gpxlistView.recalculateSlope();
								}
								else if (GpxViewTypeComboBox.Text == "Slope")
								{
										gpxlistView.recalculateAltitude();
								}
								else
								{
										if (CalculationPrimacy == "Distance")
										{
												gpxlistView.recalculateFrame("speed", gpxlistView.SelectedItems[0].Index);
												gpxlistView.recalculateTimeSpan("frame", 0);
												gpxlistView.recalculateSpeed("frame", 0);
										}
										else if (CalculationPrimacy == "Speed")
										{
												gpxlistView.recalculateTimeSpan("speed", gpxlistView.SelectedItems[0].Index);
												gpxlistView.recalculateFrame("time span step", gpxlistView.SelectedItems[0].Index);

												gpxlistView.recalculateSpeed("time span total", 0);
										}
										if (gpxlistView.SelectedItems.Count > 0)
										{
												gpxlistView.RemarkKeyItems(gpxlistView.SelectedItems[0].Index, true);
										}
										else
										{
												gpxlistView.RemarkKeyItems(0, true);
										}

								}

								myGPXData = new GPX_Data(gpxlistView, myGPXData);
								reloadGpxListView(0.0);

								setProjectChanged(true);
								MarkDelAndCorruptItems(GetDCMessage, false);
						}
				}
				catch (Exception ex)
				{
						MessageBox.Show(ex.Message);
				}
				finally
				{
						// Deselects everything even after an error or a cancel, then selects the
						// remembered row again (row 0 if none was selected).
						for (int i = 0; i < gpxlistView.Items.Count; i++)
						{
								gpxlistView.Items[i].Selected = false;
						}
						selectItem(selIndex);
						resetWaitCursor();
				}
		}

		private void InsertSingleItemToolStripMenuItem_Click(object sender, EventArgs e)
		{
				if (BeginSelectionIndex != -1)
				{
						MessageBox.Show("Start selection marked!\nSet end of selection or cancel progress.", "Selection in progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
				}
				// A single point is inserted only between exactly two selected rows; any other
				// count does nothing.
				if (gpxlistView.SelectedItems.Count == 2)
				{
						gpxlistView.insertItem(gpxlistView.SelectedItems);
						myGPXData = new GPX_Data(gpxlistView, myGPXData);
						setProjectChanged(true);
				}
		}

		private void InsertMoreItemsToolStripMenuItem_Click(object sender, EventArgs e)
		{
				if (BeginSelectionIndex != -1)
				{
						MessageBox.Show("Start selection marked!\nSet end of selection or cancel progress.", "Selection in progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
				}
				InsertMoreItems dialog = new InsertMoreItems();
				if (dialog.ShowDialog() == DialogResult.OK)
				{
						setWaitCursor();
						// The insert range depends on the selection: none covers the whole list,
						// one row runs from it to the last row, and several rows run from the
						// first to the last selected row. Example: with 100 rows and only row 40
						// selected, the range is 40 to 99.
						if (gpxlistView.SelectedItems.Count == 0)
						{
								gpxlistView.insertMoreItems(0, gpxlistView.Items.Count - 1, dialog.maxTimeStep);
						}
						else if(gpxlistView.SelectedItems.Count == 1)
						{
								gpxlistView.insertMoreItems(gpxlistView.SelectedItems[0].Index, gpxlistView.Items.Count - 1, dialog.maxTimeStep);
						}
						else
						{
								gpxlistView.insertMoreItems(gpxlistView.SelectedItems[0].Index,gpxlistView.SelectedItems[gpxlistView.SelectedItems.Count-1].Index, dialog.maxTimeStep);
						}
						myGPXData = new GPX_Data(gpxlistView, myGPXData);
						reloadGpxListView(0.0);

						// The delete flag is cleared here too, so focus handling is back to normal
						// after the insert.
						deleteProcesInProgress = false;
						resetWaitCursor();
						setProjectChanged(true);
				}
		}

		private void timeShiftToolStripMenuItem_Click(object sender, EventArgs e)
		{
				if (BeginSelectionIndex != -1)
				{
						MessageBox.Show("Start selection marked!\nSet end of selection or cancel progress.", "Selection in progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
				}
				if (gpxlistView.SelectedItems.Count > 1)
				{
						MessageBox.Show("TimeShift for multiple selection isn't implemented!?");
				}
				else
				{
						// The selected item's current step span is the dialog's starting value;
						// the new span applies to that one item.
						TimeSpan ts = SYLEVO_WB_Tools.ConvertStringToTimeSpan(gpxlistView.getItemValue(gpxlistView.SelectedItems[0], "time span step"));
						TimeShift dialog = new TimeShift(ts);
						if (dialog.ShowDialog() == DialogResult.OK)
						{
								gpxlistView.timeShift(gpxlistView.SelectedItems[0], dialog.newTimeSpan);
						}
				}
				// Reached even when the dialog was cancelled or several rows were selected, so the
				// project is still flagged as changed.
				setProjectChanged(true);
		}

		private void exportDataToolStripMenuItem_Click(object sender, EventArgs e)
		{
				if (BeginSelectionIndex != -1)
				{
						MessageBox.Show("Start selection marked!\nSet end of selection or cancel progress.", "Selection in progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
				}
				SaveFileDialog dialog = new SaveFileDialog();
				dialog.Filter = "TXT-Files (*.txt)|*.txt|All files (*.*)|*.*";
				dialog.Title = "Export Selected Items (*.txt)";

				if (dialog.ShowDialog() == DialogResult.OK)
				{
					// What gets written is the current list view selection, filtered by the
					// ExportGPXData setting.
					gpxlistView.exportSelectedData2File(dialog.FileName, ExportGPXData);
				}
		}

		private void synchronizeToolStripMenuItem_Click(object sender, EventArgs e)
		{
				if (BeginSelectionIndex != -1)
				{
						MessageBox.Show("Start selection marked!\nSet end of selection or cancel progress.", "Selection in progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
				}

						if (gpxlistView.SelectedItems.Count > 1)
						{
								MessageBox.Show("More then 1 item selected!");
								return;
						}
						if (string.IsNullOrEmpty(AviFileName4GPXTextBox.Text))
						{
								MessageBox.Show("Video not defined!");
								return;
						}
						// Synchronizing needs an earlier key item to anchor the timing; a negative
						// index means there is none before the selected item.
						if (gpxlistView.GetPrevKeyIndex(SelectGpxItem) < 0)
						{
								MessageBox.Show("Start item (\"Key\")for synchronize not defined !");
								return;
						}
						// A key item is already an anchor point, so it cannot be the item being
						// synchronized.
						if (gpxlistView.isKeyItem(SelectGpxItem))
						{
								MessageBox.Show("Key item cannot synchronized!");
								return;
						}

						// Setting Item2Synchronize starts sync mode. Play is hidden, the
						// Synchronize and Cancel buttons appear, and mouse clicks in the list are
						// blocked until SynchroButton_Click or CancelSyncButton_Click clears it.
						Item2Synchronize = SelectGpxItem;
						PlayButton.Visible = PlayButton.Enabled = false;

						gpxlistView.SetItemColors(Item2Synchronize, "Synchronize");
						setMovieFrame2CurrentItem(Item2Synchronize);

						SynchroButton.Visible = SynchroButton.Enabled = CancelSyncButton.Visible = CancelSyncButton.Enabled = true;

						if (GetSynchMessages)
								MessageBox.Show("Search the correctly video position and press \"Synchronize\" button");
						setProjectChanged(true);
		}

		private void StartCancelSelectionToolStripMenuItem_Click(object sender, EventArgs e)
		{
				// The same menu item both starts and cancels: with a start already marked it
				// cancels, clearing the 'S' mark and turning the map back on.
				if (BeginSelectionIndex != -1)
				{
						gpxlistView.setItemType(gpxlistView.Items[BeginSelectionIndex], 'S', false);
						BeginSelectionIndex = -1;
						StartCancelSelectionToolStripMenuItem.Text = "Start selection";
						EndSelectionToolStripMenuItem.Enabled = false;
						gMapCtrl.Enabled = true;
				}
				else
				{
						if (gpxlistView.SelectedItems.Count == 0) return;

						// The map is disabled while a range is half selected, so the start point
						// cannot be changed through it.
						gMapCtrl.Enabled = false;
						BeginSelectionIndex = gpxlistView.SelectedItems[0].Index;
						// The start row gets type 'S' so it stays visible while the user picks the
						// end row.
						gpxlistView.setItemType(gpxlistView.Items[BeginSelectionIndex],'S',true);
						StartCancelSelectionToolStripMenuItem.Text = "Cancel selection";
						EndSelectionToolStripMenuItem.Enabled = true;
				}
		}

		private void selectGpxListViewArea(int StartSelection = 0, int StopSelection = -1, bool viewGPXMap = true)
		{
			// Math.Max makes sure at least StartSelection is selected, so the default stop of -1
			// selects that single row. Example: (3, -1) selects row 3 and (3, 6) selects rows 3 to
			// 6.
			gpxlistView.SelectedItems.Clear();
			selectItem(StartSelection, "Default", viewGPXMap);
			for (int i = StartSelection; i <= Math.Max(StopSelection, StartSelection); i++)
			{
				gpxlistView.Items[i].Selected = true;
				selectItem(i, "Select", viewGPXMap);
			}
		}

		private void EndSelectionToolStripMenuItem_Click(object sender, EventArgs e)
		{
				if (BeginSelectionIndex == -1)
				{
						MessageBox.Show("Start selection not marked!", "Selection in progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
				}
				if (gpxlistView.SelectedItems.Count < 1) return;
				
				// The range can be picked in either direction. Example: a start at row 8 and a
				// click on row 3 select rows 3 to 8.
				int maxRange = Math.Max(BeginSelectionIndex, gpxlistView.SelectedItems[0].Index);
				int minRange = Math.Min(BeginSelectionIndex, gpxlistView.SelectedItems[0].Index);

				gpxlistView.SelectedItems.Clear();
				for (int i = minRange; i <= maxRange; i++)
				{
						gpxlistView.Items[i].Selected = true;
				}

				// Clearing the 'S' mark and setting the index back to -1 ends selection mode, as a
				// cancel does.
				gpxlistView.setItemType(gpxlistView.Items[BeginSelectionIndex],'S',false);
				BeginSelectionIndex = -1;

				StartCancelSelectionToolStripMenuItem.Text = "Start selection";
				gMapCtrl.Enabled = true;
				EndSelectionToolStripMenuItem.Enabled = false;
		}

		#region GPX_listView

		private void GpxChartMarkItem(bool Mark)
		{
			// Chart point k is assumed to match list row k. Without a valid selected item, Mark is
			// forced to false and the method only unmarks.
			int k = 0;
            if (SelectGpxItem != null && SelectGpxItem.Index >= 0)
            {
                k = SelectGpxItem.Index;
            }
            else
			{
				Mark = false;
			}
            // The previous marker is always cleared first, with its size set back to 5, so at most
            // one point is highlighted.
            if (lastMarkedGpxChartPoint != null)
			{
				lastMarkedGpxChartPoint.MarkerSize = 5;
				lastMarkedGpxChartPoint.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.None;
				lastMarkedGpxChartPoint = null;
			}
			// The marker is set only when a view type is chosen; its size grows by 10 from the
			// point's current size.
			if (Mark && (GpxViewTypeComboBox.Text != null) && GpxViewTypeComboBox.Text.Length > 0)
			{
				lastMarkedGpxChartPoint = GpxChart.Series[0].Points[k];
				GpxChart.Series[0].Points[k].MarkerColor = System.Drawing.Color.Blue;
				GpxChart.Series[0].Points[k].MarkerSize += 10;
				GpxChart.Series[0].Points[k].MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Star4;
			}
		}

		private void GPX_listView_MouseDown(object sender, MouseEventArgs e)
		{
				// In sync mode, clicks in the list are refused so the item being synchronized does
				// not change.
				if(Item2Synchronize != null){
						MessageBox.Show("Search video position or cancel synchronization!"); 
						return;
				}
				try
				{
					int dX = e.X;
					ListViewHitTestInfo info = gpxlistView.HitTest(dX, e.Y);
					if (info == null) return;
					// A click to the right of the last column hits no item, so the hit test is
					// repeated at x = 10 on the same row.
					if (info.Item == null)
					{
						dX = 10;
						info = gpxlistView.HitTest(dX, e.Y);
					}
					if (info == null || info.Item == null) return;
					
					// The previous item gets its normal colors back before the new item takes
					// over.
					if(SelectGpxItem != null) gpxlistView.SetItemColors(SelectGpxItem);
					
          SelectGpxItem = info.Item;
					setCurrItemData2Video(info.Item.Index);

					// A right click only opens the context menu at the click point; the map, video
					// and chart are not updated.
					if (e.Button == MouseButtons.Right)
					{
							if (SelectGpxItem != null)
							{
                  try {
                    GPXListViewContextMenu.Show(gpxlistView, new System.Drawing.Point(dX, e.Y));
                  }
                  catch (Exception ex)
                  {
                    MessageBox.Show(ex.Message);
                  }
							}
							return;
					}
					// A left click centers the map on the item, shows its video frame if a video
					// is loaded, and marks it on the chart.
					double dLon = 0, dLat = 0;
					if (SelectGpxItem != null)
					{
						 dLon = Double.Parse(gpxlistView.getItemValue(SelectGpxItem, "lon"));
						 dLat = Double.Parse(gpxlistView.getItemValue(SelectGpxItem, "lat"));

						 GPXMapViewerPosition(dLon, dLat);

						 if (GpxVideo != null)
						 {
						 		int pos = (int)Double.Parse(gpxlistView.getItemValue(SelectGpxItem, "frame"));
								gpxlistViewShowAviPicture(pos);
						 }
						 GpxChartMarkItem(true);

					}
				}
				catch (Exception ex)
				{
						MessageBox.Show(ex.Message);
				}
		}

		private void GPX_listView_LostFocus(object sender, EventArgs e)
		{
				// Keeps the selected row visibly highlighted while focus is elsewhere. This is
				// skipped during a delete so the delete-candidate colors stay in place.
				if (SelectGpxItem != null && !deleteProcesInProgress)
				{
						GPXlistViewLostFocus = true;
						if (SelectGpxItem == Item2Synchronize)
						{
							gpxlistView.SetItemColors(SelectGpxItem, "Synchronize");
						}
						else
						{
							gpxlistView.SetItemColors(SelectGpxItem, "Select");
						}
						GpxChartMarkItem(false);
				}
		}

		private void GPX_listView_GotFocus(object sender, EventArgs e)
		{
			 // Runs only after a focus loss that highlighted a row; it restores that row's proper
			 // look, with key styling for key items.
			 if(GPXlistViewLostFocus){
				
				GPXlistViewLostFocus = false;
				if (SelectGpxItem != null && SelectGpxItem.Index >= 0)
				{
					if (gpxlistView.isKeyItem(SelectGpxItem))
					{
							gpxlistView.setItemType2Key(SelectGpxItem, true);
					}
					else if (SelectGpxItem == Item2Synchronize)
					{
						gpxlistView.SetItemColors(SelectGpxItem, "Synchronize");
					}
					else
					{
						gpxlistView.SetItemColors(SelectGpxItem);
					}
					GpxChartMarkItem(true);
				}
			}	 
		}

		private void gpxlistView_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Only a single selection changes the current item; multi-row selections leave
			// SelectGpxItem as it is.
			if (gpxlistView.SelectedItems.Count == 1)
			{
				ListView.SelectedListViewItemCollection selItems = gpxlistView.SelectedItems;
				if (selItems != null)
				{
					SelectGpxItem = selItems[0];
					setMovieFrame2CurrentItem(SelectGpxItem);
					GpxChartMarkItem(true);
					setCurrItemData2Video(SelectGpxItem.Index);
				}
			}
		}

		#endregion GPX_listView

		private void synchronizeLastFrame(){
		 
				// If the last item's frame differs from the video's frame count by more than 50,
				// the last item is synchronized to the end of the video. Example: 9940 against
				// 10000 differs by 60 and is synchronized; 9970 is left as it is.
				double dLastFrame = Double.Parse(gpxlistView.getItemValue(gpxlistView.Items[gpxlistView.Items.Count - 1], "frame"));
				if (50 < Math.Abs(dLastFrame - GpxVideo.getCountFrames()))
				{
						gpxlistView.Synchronize(gpxlistView.Items[gpxlistView.Items.Count - 1], GpxVideo.getCountFrames());
				}
		}

		private void SynchroButton_Click(object sender, EventArgs e)
		{
				try
				{
						setWaitCursor();

						// The index is saved before the list is cleared and reloaded, because the
						// item object stops being valid after that.
						int itemIndex = Item2Synchronize.Index;
						gpxlistView.Synchronize(Item2Synchronize, GpxVideo.getVideoPosition());
						// The synchronized item becomes a key item, so later synchronizations can
						// anchor on it.
						gpxlistView.setItemType2Key(Item2Synchronize, true);
						lastLon = Double.Parse(gpxlistView.getItemValue(Item2Synchronize.Index, "lon")); 
						lastLat = Double.Parse(gpxlistView.getItemValue(Item2Synchronize.Index, "lat"));
						// Clearing Item2Synchronize ends sync mode and lets clicks in the list
						// through again.
						Item2Synchronize = null;

						myGPXData = new GPX_Data(gpxlistView, myGPXData);
						gpxlistView.Items.Clear();
						reloadGpxListView(0.0);

						selectItem(itemIndex);

						SaveGPXFileMenuItem.Enabled = true;
						SynchroButton.Visible = SynchroButton.Enabled = CancelSyncButton.Visible = CancelSyncButton.Enabled = false;
						PlayButton.Visible = PlayButton.Enabled = true;

						// Corrupt items are marked again across the whole track, because
						// synchronizing can shift frames in every row.
						gpxlistView.MarkCorruptItems(0, true);
						setProjectChanged(true);

						if (GetSynchMessages) 
								MessageBox.Show(this,"Video synchronized. Synchronize item set as \"Key\" iitem!");
				}
				catch (Exception ex)
				{
						throw ex;
				}
				finally
				{
						resetWaitCursor();
				}
		}

		private void CancelSyncButton_Click(object sender, EventArgs e)
		{
				// Cancelling changes no data; it only restores the item's colors and the normal
				// playback buttons.
				gpxlistView.SetItemColors(Item2Synchronize);
				SynchroButton.Visible = SynchroButton.Enabled = CancelSyncButton.Visible = CancelSyncButton.Enabled = false;
				PlayButton.Visible = PlayButton.Enabled = true;
				Item2Synchronize = null;
		}

	}
}
