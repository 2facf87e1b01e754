using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using GMap.NET.WindowsForms.ToolTips;
using GMap.NET.WindowsForms.Markers;

namespace SYLEVO_Workbench
{
    public partial class SYLEVO_Workbench
    {
        // save project data
        private void saveProject(string FileName, bool autoSave = false)
        {
            FileStream fs = null;
            try
            {
                // check project file exist <Fix20140104>
                if (!autoSave)
                {
                    FileInfo fInfo = new FileInfo(FileName);
                    if (fInfo.Exists)
                    {
                        // Yes backs up and overwrites. No switches to Save As and abandons this
                        // save. Cancel or closing the dialog abandons it as well.
                        switch (MessageBox.Show("Overwrite existing file!", "File exist!", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning))
                        {
                            case DialogResult.Yes:
                                // make a backup before <Fix20140104>
                                copyFileAndDelete(FileName);
                                // overwrite existing file
                                break;
                            case DialogResult.No:
                                ProjSaveAsMenuItem_Click(this, EventArgs.Empty);
                                return;
                            default:
                                return;
                        }
                    }
                }//<\Fix20140104>
                else
                {
                    // autosave alltime make a backup<Fix20140104>
                    copyFileAndDelete(FileName);
                }

                // write project
                fs = new FileStream(FileName, FileMode.Create, FileAccess.Write);
                BinaryFormatter bf = new BinaryFormatter();

                // Every block below is read back in exactly this order by ProjOpenMenuItem_Click,
                // so a new field must be written and read at the same position.
                bf.Serialize(fs, ProjectName);

                // Save length of gpx data <Fix20140103>
                if (gpxlistView != null && gpxlistView.Items.Count > 0)
                    bf.Serialize(fs, gpxlistView.Items.Count);
                else
                    bf.Serialize(fs, 0);

                // Save length of sylevo data <Fix20140103>
                if (mySYLEVOData != null && mySYLEVOData.myFDMapping.Length > 0)
                    bf.Serialize(fs, mySYLEVOData.myFDMapping.Length);
                else
                    bf.Serialize(fs, 0);

                // Save length of pgmf data <Fix20140103>
                if (myPGMFData != null && myPGMFData.myProgram.Length > 0)
                    bf.Serialize(fs, myPGMFData.myProgram.Length);
                else
                    bf.Serialize(fs, 0);

                // Write GPX Data to disk
                if (gpxlistView != null && gpxlistView.Items.Count > 0)
                    savePrjGpxData(fs, bf);

                // StringMarker <Ext20140103>
                bf.Serialize(fs, EndGpxData);

                // Write SYLEVO Data to disk
                if (mySYLEVOData != null && mySYLEVOData.myFDMapping.Length > 0) 
                    savePrjSylevoData(fs, bf);

                // StringMarker <Ext20140103>
                bf.Serialize(fs, EndSylevoData);

                // Write PGMF Data to disk
                if (myPGMFData != null && myPGMFData.myProgram.Length > 0) 
                    savePrjPgmfData(fs, bf);

                // StringMarker <Ext20140103>
                bf.Serialize(fs, EndPgmfData);

                // write gpx highlite area <Ext20140103>
                int firstIndex = -1, lastIndex = -1;
                if (gpxlistView != null && gpxlistView.SelectedItems.Count > 0)
                {
                    // lastIndex stays -1 when only one item is selected.
                    firstIndex = gpxlistView.SelectedItems[0].Index;
                    if (gpxlistView.SelectedItems.Count > 1)
                        lastIndex = gpxlistView.SelectedItems[gpxlistView.SelectedItems.Count - 1].Index;
                }

                // Both indices are always written, even as -1, because the reader takes two ints
                // unconditionally before the extension marker.
                bf.Serialize(fs, firstIndex);
                bf.Serialize(fs, lastIndex);

                // StringMarker <Ext20140103>
                bf.Serialize(fs, EndExt20140103);

                // HRM Data <Ext22014122>

                if (myHRMData != null)
                {
                    // bool for HRmData exist
                    bf.Serialize(fs, true);

                    // Write HRM Data to disk
                        savePrjHRMData(fs, bf);
                }
                else
                {
                    // bool for HRmData exist
                    bf.Serialize(fs, false);
                }

                // StringMarker <Ext22014122>
                bf.Serialize(fs, EndHRMData);

            }
            catch (Exception ex)
            {
                // a failed save leaves the project marked changed
                MessageBox.Show(ex.Message);
                return;
            }
            finally
            {
                if (fs != null)
                {
                    // A stream that is already closed reports neither read nor write, so this
                    // avoids flushing a closed stream.
                    if (fs.CanRead || fs.CanWrite)
                    {
                        // Flush before Close so buffered bytes reach the file.
                        fs.Flush();
                        fs.Close();
                    }
                }
            }
            // Only a manual save clears the changed flag, so autosave keeps firing until the user
            // saves.
            if (!autoSave) setProjectChanged(false);
        }

        // project open menu
        private void ProjOpenMenuItem_Click(object sender, EventArgs e)
        {
            if (openProjectFileDialog.ShowDialog() == DialogResult.OK)
            {
                FileStream fs = null;
                try
                {
                    setWaitCursor();
                    fs = new FileStream(openProjectFileDialog.FileName, FileMode.Open, FileAccess.Read);
                    BinaryFormatter bf = new BinaryFormatter();
                    // The binder is set before the first Deserialize call so that it applies to
                    // every object in the file.
                    bf.Binder = new ListViewEx.ItemsBinder();

                    // set project name
                    ProjectName = (string)bf.Deserialize(fs);

                    // set GPX data
                    if(myGPXData != null){
                        // Loaded data is cleared before the file is read, so a corrupt file leaves
                        // the workbench empty while ProjectFileName keeps its previous value.
                        resetAllGpxData(); // <MapView>
                        myGPXData = null;
                    }

                    // set SYLEVO data
                    if(mySYLEVOData != null){
                        resetAllSYLEVOData(); // <MapView>
                        mySYLEVOData = null;
                    }

                    // set PGMF data
                    if (myPGMFData != null)
                    {
                        resetAllPGMFData(); // <MapView>
                        myPGMFData = null;
                    }

                    // <Ext20140103> length wagon equals null?
                    bool gpxDataAssigned = ((int)bf.Deserialize(fs)) > 0;
                    // The stored counts are only tested for greater than zero to decide whether a
                    // block follows. Their exact values are not used.
                    bool sylevoDataAssigned = ((int)bf.Deserialize(fs)) > 0;
                    bool pgmfDataAssigned = ((int)bf.Deserialize(fs)) > 0;

                    // read gpx data
                    if (gpxDataAssigned)
                        readPrjGpxData(fs, bf);

                    // <Ext20140103> look for marker of end GPX data
                    if (EndGpxData != (string)bf.Deserialize(fs))
                        throw new Exception("Project file corrupt (gpx data!)");

                    // read sylevo data
                    if (sylevoDataAssigned)
                        readPrjSylevoData(fs, bf);

                    // <Ext20140103> look for marker of end sylevo data
                    if (EndSylevoData != (string)bf.Deserialize(fs))
                        throw new Exception("Project file corrupt (sylevo data!)");

                    // read pgmf data
                    if (pgmfDataAssigned)
                        readPrjPgmfData(fs, bf);

                    // <Ext20140103> look for marker of end pgmf data
                    if (EndPgmfData != (string)bf.Deserialize(fs))
                        throw new Exception("Project file corrupt (pgmf data!)");

                    // Older files end after the pgmf marker, so the selection block is read only
                    // when bytes remain. New blocks have to be appended at the end behind a check
                    // like this one to keep older files readable.
                    if (fs.Length > fs.Position) // extension for next data blocks
                    {
                        // read List an gpx selection <Ext20140103>
                        int firstIndex = (int)bf.Deserialize(fs);
                        int lastIndex = (int)bf.Deserialize(fs);

                        // look for marker of end extension data <Ext20140103>
                        if (EndExt20140103 != (string)bf.Deserialize(fs))
                            throw new Exception("Project file corrupt (EndExt20140103!)");

                        // focus and select item in dialog_listview
                        if (gpxlistView != null && firstIndex != -1)
                            selectGpxListViewArea(firstIndex, lastIndex, true);
                    }

                    // The HRM block follows the selection block, so a file that has HRM data
                    // always has the selection block too.
                    if (fs.Length > fs.Position) // extensionn for next data blocks
                    {

                        // bool <Ext20140122>
                        bool hrmDataAssigned = (bool)bf.Deserialize(fs);

                        // read HRM data
                        if (hrmDataAssigned)
                            readPrjHRMData(fs, bf);

                        // <Ext20140122> look for marker of end HRM data
                        if (EndHRMData != (string)bf.Deserialize(fs))
                            throw new Exception("Project file corrupt (HRM data!)");
                    }

                    // save project file name, once the whole file is read
                    ProjectFileName = openProjectFileDialog.FileName;

                    // Reached only when every block and marker was read without an exception.
                    setProjectChanged(false);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    if (fs != null && (fs.CanRead || fs.CanWrite))
                    {
                        fs.Close();
                    }
                    resetWaitCursor();
                }
            }
        }

        // project exit menu
        private void ProjExitMenuItem_Click(object sender, EventArgs e)
        {
            if (ProjectChanged)
            {
                switch (MessageBox.Show("Project isn's saved!\nDo you want to close without save?", "Project changed", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    // Cancel keeps the application open. No runs Save As and also keeps it open.
                    // Only Yes exits without saving.
                    case DialogResult.Cancel: // Aboard
                        break;
                    case DialogResult.No:    // Save Project
                        ProjSaveAsMenuItem_Click(sender, e);
                        break;
                    default:                 // Exit Application
                        Application.Exit();
                        break;
                }
            }
            else
            {
                Application.Exit();
            }

        }

        // auto save timer
        private void AutoSaveTimer_Tick(object sender, EventArgs e)
        {
            // Autosave runs only while changes are pending.
            if (!ProjectChanged) return;

            // Skip a project with no name and no data, since there is nothing to store.
            if (string.IsNullOrEmpty(ProjectName) && myGPXData == null && mySYLEVOData == null && myPGMFData == null)
                return;

            DateTime ActTime = System.DateTime.Now;

            // AutoSavePath is joined with a backslash and must not end with one.
            string FileName = AutoSavePath;
            if (!string.IsNullOrEmpty(ProjectName))
                FileName += "\\" + ProjectName;
            else
                FileName += "\\SYLEVO-Worbench_AutoSave";

            // The timestamp follows the name with no separator, as yyyyMMdd_HHmmss. For example,
            // "Tour" saved at 9:05:07 gets "_090507" after its eight date digits.
            FileName += ActTime.Year.ToString("0000") + ActTime.Month.ToString("00") + ActTime.Day.ToString("00") + '_' +
                        ActTime.Hour.ToString("00") + ActTime.Minute.ToString("00") + ActTime.Second.ToString("00");

            FileName += ".prj";
            // A timestamp down to the second gives each autosave its own file, so earlier
            // autosaves are not overwritten.
            saveProject(FileName, true);
        }

    }
}
