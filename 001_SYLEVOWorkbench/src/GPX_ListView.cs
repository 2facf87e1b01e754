/*
 * Holds a GPS track in a detail list view, one row per point, with columns for position,
 * elevation, slope, speed, video frame, distances and times. Each row's type cell holds a string
 * of flag characters that mark keys, delete candidates, corrupt rows and export rows, and the row
 * colours follow these flags. The recalculate methods derive one column from another row by row,
 * so each edit (delete, insert, synchronize, time shift, smoothing) is followed by a chain such as
 * times, then frames, then speeds, starting just before the edited row. Validation methods flag
 * rows against fixed or registry-loaded limits, and range statistics over distance, slope and
 * elevation feed the text report written by exportSelectedData2File.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;


namespace SYLEVO_Workbench
{
	/// <summary>
	/// Row order is track order. The step columns of row i (dist step, time span step, slope,
	/// speed) describe the stretch from row i to row i+1, and the totals of row i are built from
	/// the steps of rows before it. The last row has no following point, so recalculateSpeed and
	/// recalculateSlope copy the value of the row before it.
	/// </summary>
	[global::System.Serializable()]
	public class GPX_ListView : ListViewEx
	{
		/// <summary>
		/// Container created by InitializeComponent and released in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
        /// <summary>
        /// Zero means no rate has been set yet, so the first assignment to fpsGPXVideo stores the
        /// value without rescaling any frames.
        /// </summary>
        private double _fpsGPXVideo = 0;
        /// <summary>
        /// These limits are static, so every list shares them. MarkCorruptItems overwrites them
        /// from the registry, and isItemCorrupt reads them.
        /// </summary>
        public static double maxGpxSpeed = 100;
        public static double maxGpxDistance = 10000;
        public static double maxGpxAtltitude = 3500;
        /// <summary>
        /// The lower altitude limit lets points sit slightly below zero.
        /// </summary>
        public static double minGpxAtltitude = -100;
        public static double maxGpxSlope = 100;
        public static double minGpxSlope = -100;
        /// <summary>
        /// A row can carry several of these flags at once in its type cell. Standard is a space,
        /// and isItemType(item, Standard) also matches a row whose type cell is empty.
        /// </summary>
        public class ItemType
        {
            public const char Key = 'K';
            public const char DeleteCandidate = 'D';
            public const char Corrupt = 'C';
            public const char StartNewGpxSegment = 'N';
            public const char BeginSelection = 'S';
            public const char ExportSYLEVO = 'R';
            public const char ExportPGMF = 'P';
            public const char Standard = ' ';

            /// <summary>
            /// Returns the character's place in TypeSet, which sets the preferred order of flags in
            /// the type cell. Characters that isItemType rejects throw.
            /// </summary>
            private static int getDefPos(char type)
            {
                if (isItemType(type))
                    return GPX_ListView.ItemType.TypeSet.IndexOf(type);
                else
                    throw new System.Exception("Type " + type + " undefined!");
            }
            /// <summary>
            /// Inserts at the smaller of the last index and the TypeSet position, so a non-empty
            /// string is never extended at its end. Example: "KR" plus 'D' (position 1) gives
            /// Min(1,1)=1 and "KDR"; "K" plus 'R' gives Min(0,5)=0 and "RK". An empty type becomes
            /// the single character.
            /// </summary>
            public static string insertIntoType(string oldType, char TypeToIns)
            {
                if (oldType.Length>0)
                 oldType = oldType.Insert(System.Math.Min(oldType.Length-1, getDefPos(TypeToIns)), TypeToIns.ToString());
                else
                    oldType = TypeToIns.ToString();
                return oldType;
            }
            /// <summary>
            /// Removes only the first occurrence. An empty type, or one without the character,
            /// comes back unchanged.
            /// </summary>
            public static string removeFromType(string oldType, char TypeToRemove)
            {
                if (oldType.Length > 0)
                {
                    int posInStr = oldType.IndexOf(TypeToRemove);
                    if (posInStr > -1)
                        oldType = oldType.Remove(posInStr, 1);
                }
                return oldType;
            }
            /// <summary>
            /// Accepts exactly the eight flag constants, including the Standard space.
            /// </summary>
            public static bool isItemType(char type)
            {
                return (type == Key ||
                        type == DeleteCandidate ||
                        type == Corrupt ||
                        type == StartNewGpxSegment ||
                        type == BeginSelection ||
                        type == ExportSYLEVO ||
                        type == ExportPGMF ||
                        type == Standard);
            }
            /// <summary>
            /// Seven characters that give the order used by getDefPos; Standard is not among them.
            /// </summary>
            private static string TypeSet = "KDCSNRP";
        }
        /// <summary>
        /// Header texts, which also serve as the column keys passed to getItemValue and
        /// setItemValue. SmoothData's switch matches these strings as well.
        /// </summary>
        public class Column
        {
            public const string Type = "type";
            public const string Lp = "lp";
            public const string Lat = "lat";
            public const string Lon = "lon";
            public const string Ele = "ele";
            public const string Slope = "slope";
            public const string Frame = "frame";
            public const string Speed = "speed";
            public const string DistStep = "dist step";
            public const string DistTotal = "dist total";
            public const string TimeSpanStep = "time span step";
            public const string TimeSpanTotal = "time span total";
        }
        /// <summary>
        /// Format strings for double.ToString. Example: Lat "#00.000000####" turns 7.5 into
        /// "07.500000", with at least two integer digits and six to ten decimals, using the current
        /// culture's separator.
        /// </summary>
        public class ColumnFormat
        {
            public const string Key = "key";
            public const string Lp = "lp";
            public const string Lat = "#00.000000####";
            public const string Lon = "#00.000000####";
            public const string Ele = "###0.000000####";
            public const string Slope = "0.00000##";
            public const string Frame = "0.00000##";
            public const string Speed = "0.000000###";
            public const string DistStep = "0.00000###";
            public const string DistTotal = "0.00000###";
        }
        /// <summary>
        /// Columns are added before any row exists. The subitems that insertItem builds follow the
        /// column order set in initializeView.
        /// </summary>
        public GPX_ListView()
		{
			InitializeComponent();

			initializeView();
			// A single empty image list serves as both the small and the large list.
			ImageList myImageList2 = new ImageList();
			SmallImageList = myImageList2;
			LargeImageList = myImageList2;
		}
        

        /// <summary>
        /// Changing an already set rate rescales every frame by new/old. Example: 25 to 50 turns
        /// frame 100 into 200.
        /// </summary>
        public double fpsGPXVideo { 
            get
            {
                return _fpsGPXVideo;
            }
            set
            {
                // The first non-zero assignment only stores the rate, since there is no old rate
                // to scale from.
                if (_fpsGPXVideo == 0)
                {
                    _fpsGPXVideo = value;
                }
                else
                    if (_fpsGPXVideo != value)
                    {
                        // setNewfps divides by the old _fpsGPXVideo, so the field must be updated
                        // only after it runs.
                        setNewfps(value);
                        _fpsGPXVideo = value;
                    }
            } }

        /// <summary>
        /// Applies fixed limits: speed below 1.0, step distance above 2500, or slope outside ±30. A
        /// null item counts as a candidate and the first row never does. With CreateMessage set,
        /// DeleteMessage receives the text of the first failing check.
        /// </summary>
        private bool isItemDeleteCandidate(ListViewItem Item, bool CreateMessage = false)
        {
            if (Item == null)
                return true;
            if (Item.Index == 0)
                return false;
            try //the user gpx-data could be corrupt or an unexpected format! 
            {
                string sSpeedVdT = getItemValue(Item, Column.Speed);
                string sSlopeVdT = getItemValue(Item, Column.Slope);
                string sDistStepVdT = getItemValue(Item, Column.DistStep);

                // Short-circuit evaluation means double.Parse only sees non-empty strings.
                // Example: speed "0.5" fails the first numeric check, so the row is a candidate.
                if (string.IsNullOrEmpty(sSpeedVdT) || double.Parse(sSpeedVdT) < 1.0
                    || string.IsNullOrEmpty(sDistStepVdT) || double.Parse(sDistStepVdT) > 2500.0
                    || string.IsNullOrEmpty(sSlopeVdT) || double.Parse(sSlopeVdT) > 30.0 || double.Parse(sSlopeVdT) < -30.0)
                {
                    // The message chain repeats the checks in the same order, so the text names
                    // the first one that failed.
                    if (CreateMessage)
                    {
                        if (string.IsNullOrEmpty(sSpeedVdT))
                            DeleteMessage = "Speed value is null or empty";
                        else
                    if (double.Parse(sSpeedVdT) < 1.0)
                            DeleteMessage = "Speed value is < 1.0";
                        else
                    if (string.IsNullOrEmpty(sDistStepVdT))
                            DeleteMessage = "Distance value is null or empty";
                        else
                    if (double.Parse(sDistStepVdT) > 2500.0)
                            DeleteMessage = "Distance value is > 2500m";
                        else
                    if (string.IsNullOrEmpty(sSlopeVdT))
                            DeleteMessage = "Slope value is null or empty";
                        else
                    if (double.Parse(sSlopeVdT) > 30.0)
                            DeleteMessage = "Speed value is > 30.0%";
                        else
                    if (double.Parse(sSlopeVdT) < -30.0)
                            DeleteMessage = "Slope value is < -30.0%";
                    }

                    return true;
                }

                return false;
            }
            catch
            {
                // An unparsable value counts as a candidate. DeleteMessage is not written here, so
                // it keeps any text from an earlier call.
                return true;
            }
        }

        /// <summary>
        /// Like isItemDeleteCandidate but with limits taken from the static fields, lower bounds of
        /// 0 for speed and distance, an elevation range, and a zero step time counted as corrupt. A
        /// null item is corrupt and the first row is exempt.
        /// </summary>
        private bool isItemCorrupt(ListViewItem Item, bool CreateMessage = false)
        {
            if (Item == null)
                return true;
            if (Item.Index == 0)
                return false;
            try //the user gpx-data could be corrupt or an unexpected format! 
            {
                string sSpeedVdT = getItemValue(Item, Column.Speed);
                string sSlopeVdT = getItemValue(Item, Column.Slope);
                string sDistStepVdT = getItemValue(Item, Column.DistStep);
                string sEle = getItemValue(Item, Column.Ele);
                // Parsing the step time before the checks means a malformed time also ends in the
                // catch and marks the row corrupt.
                System.TimeSpan TotalSeconds = SYLEVO_WB_Tools.ConvertStringToTimeSpan(getItemValue(Item, Column.TimeSpanStep));

                // Example with the default maxGpxSpeed of 100: speed "120" makes the row corrupt,
                // and so does a step time of "0".
                if (string.IsNullOrEmpty(sSpeedVdT) || double.Parse(sSpeedVdT) < 0.0 || double.Parse(sSpeedVdT) > maxGpxSpeed
                    || string.IsNullOrEmpty(sDistStepVdT) || double.Parse(sDistStepVdT) < 0.0 || double.Parse(sDistStepVdT) > GPX_ListView.maxGpxDistance
                    || string.IsNullOrEmpty(sSlopeVdT) || double.Parse(sSlopeVdT) < GPX_ListView.minGpxSlope || double.Parse(sSlopeVdT) > GPX_ListView.maxGpxSlope
                    || string.IsNullOrEmpty(sEle) || double.Parse(sEle) < minGpxAtltitude || double.Parse(sEle) > maxGpxAtltitude
                    || TotalSeconds.TotalSeconds == 0)
                {
                    // Same order as the condition above, so CorruptMessage names the first check
                    // that failed.
                    if (CreateMessage)
                    {
                        if (string.IsNullOrEmpty(sSpeedVdT))
                            CorruptMessage = "Speed value is null or empty";
                        else
                    if (double.Parse(sSpeedVdT) < 0.0)
                            CorruptMessage = "Speed value is  < 0.0";
                        else
                    if (double.Parse(sSpeedVdT) > maxGpxSpeed)
                            CorruptMessage = "Speed value is > " + maxGpxSpeed.ToString();
                        else
                    if (string.IsNullOrEmpty(sDistStepVdT))
                            CorruptMessage = "Distance value is null or empty";
                        else
                    if (double.Parse(sDistStepVdT) < 0.0)
                            CorruptMessage = "Distance  value is < 0.0";
                        else
                    if (double.Parse(sDistStepVdT) > GPX_ListView.maxGpxDistance)
                            CorruptMessage = "Distance  value is > " + GPX_ListView.maxGpxDistance.ToString();
                        else
                    if (string.IsNullOrEmpty(sSlopeVdT))
                            CorruptMessage = "Slope value is null or empty";
                        else
                    if (double.Parse(sSlopeVdT) < GPX_ListView.minGpxSlope)
                            CorruptMessage = "Slope value is < " + GPX_ListView.minGpxSlope.ToString();
                        else
                    if (double.Parse(sSlopeVdT) > GPX_ListView.maxGpxSlope)
                            CorruptMessage = "Slope value is >" + GPX_ListView.maxGpxSlope.ToString();
                        else
                    if (string.IsNullOrEmpty(sEle))
                            CorruptMessage = "Altitude value ist null or empty";
                        else
                    if (double.Parse(sEle) < minGpxAtltitude)
                            CorruptMessage = "Altitude value is < " + minGpxAtltitude.ToString();
                        else
                    if (double.Parse(sEle) > maxGpxAtltitude)
                            CorruptMessage = "Altitude value > " + maxGpxAtltitude.ToString();
                        else
                    if (TotalSeconds.TotalSeconds == 0)
                            CorruptMessage = "The total time of step is 0s";
                    }

                    return true;
                }
                return false;
            }
            catch
            {
                // A parse failure counts as corrupt and leaves CorruptMessage unchanged.
                return true;
            }
        }

        /// <summary>
        /// Multiplies each row's frame by newfps/_fpsGPXVideo. Example: 25 to 30 turns frame 250
        /// into 300. Values are written with the default ToString, not ColumnFormat.Frame.
        /// </summary>
        private void setNewfps(double newfps)
        {
            double aListStepFactor = newfps / _fpsGPXVideo;
            for (int i = 0; i < Items.Count; i++)
            {
                double frame = double.Parse(this.getItemValue(i, Column.Frame));
                frame = frame * aListStepFactor;
                setItemValue(i, Column.Frame, frame.ToString());
            }
        }
        /// <summary>
        /// Initializes the ListView
        /// </summary>
		public void initializeView()
		{
			// Sorting stays None because every index-based calculation relies on rows staying in
			// track order. Column order must match the subitem order built in insertItem.
			this.View = View.Details;
			this.LabelEdit = false;
			this.AllowColumnReorder = true;
			this.CheckBoxes = false;
			this.FullRowSelect = true;
			this.GridLines = true;
			this.Sorting = SortOrder.None;

			// The first column shows the item's own text, which is why lp is added first and
			// insertItem creates the item with text "0".
			this.Columns.Add(Column.Lp, 40, HorizontalAlignment.Left);
			this.Columns.Add(Column.Type, 30, HorizontalAlignment.Center);
			this.Columns.Add(Column.Lat, 80, HorizontalAlignment.Left);
			this.Columns.Add(Column.Lon, 80, HorizontalAlignment.Left);
			this.Columns.Add(Column.Ele, 55, HorizontalAlignment.Left);
			this.Columns.Add(Column.Slope, 55, HorizontalAlignment.Left);
			this.Columns.Add(Column.Speed, 55, HorizontalAlignment.Left);
			this.Columns.Add(Column.Frame, 60, HorizontalAlignment.Left);
            this.Columns.Add(Column.DistStep, 55, HorizontalAlignment.Left);
            this.Columns.Add(Column.DistTotal, 55, HorizontalAlignment.Left);
            this.Columns.Add(Column.TimeSpanStep, 80, HorizontalAlignment.Left);
			this.Columns.Add(Column.TimeSpanTotal, 80, HorizontalAlignment.Left);

		}
		/// <summary>
		/// Repaints every row from its current type flags.
		/// </summary>
		public void SetItemsColors()
        {
            for (int i = 0; i < this.Items.Count; i++)
            {
                this.SetItemColors(this.Items[i]);
            }
        }
		/// <summary>
		/// Checks flags in priority order: Corrupt, then Key, DeleteCandidate, ExportSYLEVO and
		/// ExportPGMF. A row with several flags gets the first match, and a row with none gets the
		/// default alternating colour.
		/// </summary>
		public void SetItemColors(ListViewItem item)
        {
            if (this.isItemType(item, ItemType.Corrupt))
                this.SetItemColors(item, "Corrupt");
            else
                if (this.isItemType(item, ItemType.Key))
                    this.SetItemColors(item, "Key");
                else
                    if (this.isItemType(item, ItemType.DeleteCandidate))
                        this.SetItemColors(item, "DeleteCandidate");
                    else
                        if (this.isItemType(item, ItemType.ExportSYLEVO))
                            this.SetItemColors(item, "ExportSYLEVO");
                        else
                            if (this.isItemType(item, ItemType.ExportPGMF))
                                this.SetItemColors(item, "ExportPGMF");
                            else
                                this.SetItemColorsOdd(item);
        }
        /// <summary>
        /// Throws for characters outside the flag set. Standard matches an empty type cell;
        /// otherwise the check is a plain containment test, so Standard also matches a cell that
        /// contains a space.
        /// </summary>
        private bool isItemType(ListViewItem Item, char TypeToCheck)
        {
            if (!ItemType.isItemType(TypeToCheck))
                throw new System.Exception("Item type undefinde!");

            if (TypeToCheck == ItemType.Standard && string.IsNullOrEmpty(this.getItemValue( Item, Column.Type)))
                return true;

            return getItemValue(Item, Column.Type).IndexOf(TypeToCheck) > -1;
        }
        /// <summary>
        /// Set=true adds the flag when absent and returns early when it is present. Set=false
        /// removes it when present. When the flag is absent and Set is false, the unchanged type is
        /// written back.
        /// </summary>
        public void setItemType(ListViewItem Item, char TypeToSet, bool Set = true)
        {
            if (!ItemType.isItemType(TypeToSet))
                throw new System.Exception("Item type undefinde!");

            string sType = getItemValue(Item, Column.Type);
            if (sType.IndexOf(TypeToSet) > -1)
            {
                if (Set)
                    return;
                else
                    sType = ItemType.removeFromType(sType, TypeToSet);
            }
            else
                if (Set)
                    sType = ItemType.insertIntoType(sType, TypeToSet);

            setItemValue(Item, Column.Type, sType);
           
        }
        /// <summary>
        /// Making a row a key also flags it for SYLEVO export. Clearing the key removes only K and
        /// leaves the export flag in place.
        /// </summary>
        public void setItemType2Key(ListViewItem Item, bool ToKey = true)
        {
            setItemType(Item, ItemType.Key, ToKey);
            if (ToKey)
                setItemType(Item, ItemType.ExportSYLEVO, ToKey);
            SetItemColors(Item);
        }
        public bool isKeyItem(ListViewItem Item)
        {
            return getItemValue(Item, Column.Type).IndexOf(ItemType.Key) > -1;
        }        
        public bool isExportSYLEVOItem(ListViewItem Item)
        {
            return getItemValue(Item, Column.Type).IndexOf(ItemType.ExportSYLEVO ) > -1;
        }
        public bool isExportPGMFItem(ListViewItem Item)
        {
            return getItemValue(Item, Column.Type).IndexOf(ItemType.ExportPGMF) > -1;
        }
        /// <summary>
        /// True when the row carries either export flag.
        /// </summary>
        public bool isExportItem(ListViewItem Item)
        {
            if (getItemValue(Item, Column.Type).IndexOf(ItemType.ExportSYLEVO ) > -1 ||
                getItemValue(Item, Column.Type).IndexOf(ItemType.ExportPGMF) > -1)
                return true;
            else
                return false;

        }
        /// <summary>
        /// Scans backwards starting with the item itself. When no key is found the loop ends with i
        /// at -1, and that value is returned.
        /// </summary>
        public int GetPrevKeyIndex(ListViewItem Item)
        {
            if (Item != null)
            {
                int i = Item.Index;
                for (; i >= 0; i--)
                {
                    if (this.isKeyItem(this.Items[i]))
                        return i;
                }
                return i;
            }
            else
                throw new System.Exception("Item not defined!");
        }        
        /// <summary>
        /// Moves one point to newVideoFrame and stretches the frame gaps between the previous key
        /// and the point by aFactor, and between the point and the next key by cFactor, so both
        /// keys keep their frames. Example: key at 100, point at 200 moved to 250, next key at 400:
        /// aFactor=150/100=1.5 and a row at 150 becomes 175; cFactor=150/200=0.75 and a row at 300
        /// becomes 325. Returns (int)50+1=51.
        /// </summary>
        public int Synchronize(ListViewItem Item2Synchro, double newVideoFrame)
        {
            if (Item2Synchro == null)
                return 0;

            // GetPrevKeyIndex checks the given item first, so this is the point itself when the
            // point is a key. With no key at or before the point (-1) the first point is the anchor.
            ListViewItem PrevKeyItem = this.Items[Math.Max(this.GetPrevKeyIndex(Item2Synchro), 0)];
            double frame1 = System.Double.Parse(getItemValue(PrevKeyItem, Column.Frame));
            // Looks only at rows after the point, and gives -1 when there is none, including when
            // the point is the last row.
            int NextKeyItemIndex = getNextItemFromType(Item2Synchro.Index, ItemType.Key);
            double frame2 = double.Parse(getItemValue(Item2Synchro, Column.Frame)); //synchro-frame

            // Positive when the point moves later in the video, negative when it moves earlier.
            double dDifSynchro = newVideoFrame - frame2; //difference between new and old position

            // Holds one scaled gap for each row strictly between the anchor and the point. When
            // the point is itself a key the anchor is the point, so the loop that fills the array
            // does not run.
            double[] aArray = new double[Item2Synchro.Index - PrevKeyItem.Index + 2];
            double[] cArray = null;
            if (NextKeyItemIndex != -1)
                cArray = new double[NextKeyItemIndex - Item2Synchro.Index + 2];


            int index = 0;
            double aFactor = (frame2 - frame1 + dDifSynchro) / (frame2 - frame1);
            double cFactor = 0;
            // Gaps are read from the unchanged frames first, because the write loop below
            // overwrites each row before the next one reads it.
            for (int i = PrevKeyItem.Index + 1; i < Item2Synchro.Index; i++)
            {
                double framea = double.Parse(getItemValue(i, Column.Frame));
                double frameb = double.Parse(getItemValue(i - 1, Column.Frame));
                double diff = framea - frameb;
                aArray[index++] = diff * aFactor;
            }
            if (NextKeyItemIndex != -1)
            {
                index = 0;
                double framea = double.Parse(getItemValue(NextKeyItemIndex, Column.Frame)); //Key3
                double frameb;
                // Scales the remaining distance from the new position to the next key against the
                // old distance, so the last scaled gap ends exactly on the next key's frame.
                cFactor = (framea - newVideoFrame) / (framea - frame2);
                for (int i = Item2Synchro.Index + 1; i < NextKeyItemIndex; i++)
                {
                    framea = double.Parse(getItemValue(i, Column.Frame));
                    frameb = double.Parse(getItemValue(i - 1, Column.Frame));
                    double diff = framea - frameb;
                    cArray[index++] = diff * cFactor;
                }
            }
            index = 0;
            // Each row is rebuilt from the row before it, which has already been updated, so the
            // scaled gaps add up from the anchor's frame.
            for (int i = PrevKeyItem.Index + 1; i < Item2Synchro.Index; i++)
            {
                double frameb = System.Double.Parse(getItemValue(i - 1, Column.Frame));
                setItemValue(i, Column.Frame, (frameb + aArray[index++]).ToString());
            }
            setItemValue(Item2Synchro, Column.Frame, newVideoFrame.ToString());
            if (NextKeyItemIndex != -1)
            {
                index = 0;
                for (int i = Item2Synchro.Index + 1; i < NextKeyItemIndex; i++)
                {
                    double frameb = System.Double.Parse(getItemValue(i - 1, Column.Frame));
                    setItemValue(i, Column.Frame, (frameb + cArray[index++]).ToString());
                }
            }
            // After the frames change, total times are derived from frames and speeds from those
            // totals, both starting at the anchor key.
            recalculateTimeSpan("frame",PrevKeyItem.Index);
            recalculateSpeed(Column.TimeSpanTotal, PrevKeyItem.Index);
            return (int)dDifSynchro + 1;
        } 
        /// <summary>
        /// In-place moving average over the given column. For row i the window runs from i-smFact
        /// up to, but not including, min(i+smFact, stopIndex-1). Example: smFact 2, i=5, stopIndex
        /// 100 averages rows 3 to 6. Later rows average values already smoothed earlier in the same
        /// pass. With smFact 0 the window is empty and the average is 0/0.
        /// </summary>
        private void smoothGpxData(GPX_ListView aListView, int smFact, string aColumn, uint startIndex = 0, int stopIndex = -1)
        {
            if (stopIndex == -1)
                stopIndex = aListView.Items.Count;
            if (startIndex > stopIndex || startIndex < 0)
                throw new System.Exception("start/stop Index for smooth corrupt!");

            for (uint i = startIndex; i < stopIndex; i++)
            {
                double Sum = 0;
                int Count = 0;
                double aValue = double.Parse(aListView.getItemValue((int)i, aColumn));
                for (int j = System.Math.Max((int)i - smFact, 0); j < System.Math.Min(i + smFact, stopIndex - 1); j++)
                {
                    Sum = Sum + double.Parse(aListView.getItemValue(j, aColumn));
                    Count++;
                }
                double newValue = Sum / Count;
                aListView.setItemValue((int)i, aColumn, newValue);
            }
        }
        /// <summary>
        /// Rebuilds frames forward from the start row's frame, using primacy to choose the source:
        /// step distance/speed, differences of total times, or step times, each multiplied by
        /// fpsGPXVideo. Starting at row 0 resets its frame to 0. Nothing happens when the start is
        /// one of the last two rows. Errors go to a message box, and rows written before the error
        /// keep their new frames.
        /// </summary>
        public void recalculateFrame(string primacy, int startItemIndex = 0)
        {
            if (startItemIndex < 0)
                startItemIndex = 0;

            if (startItemIndex == 0)
                setItemValue(0, Column.Frame, 0.0.ToString(ColumnFormat.Frame));

            if (startItemIndex >= Items.Count - 2)
                return;

            try
            {
                // The post-increment reads the start row's frame as the base, then makes the loop
                // begin at the following row.
                double frame = double.Parse(getItemValue(startItemIndex++, Column.Frame));
                if (primacy == Column.Speed)
                {
                    for (int i = startItemIndex; i < Items.Count; i++)
                    {
                        // Example: previous row 10 m at speed 5 gives 2 s, which adds 50 frames at
                        // 25 fps. A zero speed or distance adds no frames.
                        double speed = double.Parse(getItemValue(i - 1, Column.Speed));
                        double distInfo = double.Parse(getItemValue(i - 1, Column.DistStep));
                        double timeInfo = 0;
                        if (speed != 0 && distInfo != 0)
                            timeInfo = distInfo / speed;

                        double timeFrame = timeInfo * this.fpsGPXVideo;
                        frame = (frame + timeFrame);
                        if (double.IsNaN(frame) || double.IsInfinity(frame))
                            throw new System.Exception("recalculation of frame data corrupt!");

                        setItemValue(i, Column.Frame, frame.ToString(GPX_ListView.ColumnFormat.Frame));
                    }
                }
                else
                    if (primacy == Column.TimeSpanTotal)
                    {
                        for (int i = startItemIndex; i < Items.Count; i++)
                        {
                            System.TimeSpan TimeInfo0 = SYLEVO_WB_Tools.ConvertStringToTimeSpan(getItemValue(i - 1, Column.TimeSpanTotal));
                            System.TimeSpan TimeInfo1 = SYLEVO_WB_Tools.ConvertStringToTimeSpan(getItemValue(i, Column.TimeSpanTotal));
                            // Abs makes the frame advance by the size of the time difference even
                            // if the totals run backwards.
                            double timeInfo = System.Math.Abs(SYLEVO_WB_Tools.SubTimeSpan(TimeInfo1, TimeInfo0).TotalSeconds);
                            double timeFrame = timeInfo * this.fpsGPXVideo;
                            frame = (frame + timeFrame);
                            if (double.IsNaN(frame) || double.IsInfinity(frame))
                                throw new System.Exception("recalculation of frame data corrupt!");

                            setItemValue(i, Column.Frame, frame.ToString(GPX_ListView.ColumnFormat.Frame));
                        }
                    }
                    else
                        if (primacy == Column.TimeSpanStep)
                        {
                            for (int i = startItemIndex; i < Items.Count; i++)
                            {
                                System.TimeSpan TimeInfo = SYLEVO_WB_Tools.ConvertStringToTimeSpan(getItemValue(i - 1, Column.TimeSpanStep));
                                double timeFrame = TimeInfo.TotalSeconds * this.fpsGPXVideo;
                                frame = (frame + timeFrame);
                                if (double.IsNaN(frame) || double.IsInfinity(frame))
                                    throw new System.Exception("recalculation of frame data corrupt!");

                                setItemValue(i, Column.Frame, frame.ToString(GPX_ListView.ColumnFormat.Frame));
                            }

                        }
                        else
                            throw new System.Exception("recalculation of frame data corrupt!");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
        /// <summary>
        /// Rebuilds speeds as step distance divided by step seconds, the seconds coming either from
        /// frames over fpsGPXVideo or from differences of total times. Example: 10 m between frames
        /// 100 and 150 at 25 fps is 10/2 = 5. The last row copies the speed of the row before it.
        /// Values are rounded to six decimals.
        /// </summary>
        public void recalculateSpeed(string primacy, int startItemIndex = 0)
        {
            if (startItemIndex < 0)
                startItemIndex = 0;
            if (startItemIndex >= Items.Count - 2)
                return;
            try
            {
                if (primacy == Column.Frame)
                {
                    for (int i = startItemIndex; i < Items.Count - 1; i++)
                    {
                        ListViewItem item = Items[i];
                        double frameA = double.Parse(getItemValue(item, Column.Frame));
                        double frameB = double.Parse(getItemValue(item.Index + 1, Column.Frame));
                        double DeltaDistanceK = double.Parse(getItemValue(item, Column.DistStep));
                        double Speed = 0d;
                        // Equal frames or a zero distance give speed 0 instead of a division.
                        if ((DeltaDistanceK != 0.0) && (frameA != frameB))
                            Speed = DeltaDistanceK / ((frameB - frameA) / this.fpsGPXVideo);

                        // Guards the case where fpsGPXVideo is 0, which turns the division into an
                        // infinite or undefined result.
                        if (double.IsInfinity(Speed) || double.IsNaN(Speed))
                            throw new System.Exception("Speed calculation corrupt!");
                        setItemValue(item, Column.Speed, System.Math.Round(Speed, 6));
                    }
                    setItemValue(Items.Count - 1, Column.Speed, this.getItemValue(Items.Count - 2, Column.Speed));
                }
                else
                    if (primacy == Column.TimeSpanTotal)
                    {
                        for (int i = startItemIndex; i < Items.Count - 1; i++)
                        {
                            System.TimeSpan timespanA = SYLEVO_WB_Tools.ConvertStringToTimeSpan(getItemValue(i, Column.TimeSpanTotal));
                            System.TimeSpan timespanB = SYLEVO_WB_Tools.ConvertStringToTimeSpan(getItemValue(i + 1, Column.TimeSpanTotal));
                            double DeltaTimeK = System.Math.Abs(SYLEVO_WB_Tools.SubTimeSpan(timespanB, timespanA).TotalSeconds);

                            double DeltaDistanceK = double.Parse(getItemValue(i, Column.DistStep));
                            // A zero time difference gives speed 0, as equal frames do above.
                            double Speed = (DeltaTimeK != 0.0) ? DeltaDistanceK / DeltaTimeK : 0d;
                            setItemValue(i, Column.Speed, System.Math.Round(Speed, 6));
                        }
                        setItemValue(Items.Count - 1, Column.Speed, this.getItemValue(Items.Count - 2, Column.Speed));
                    }
                    else
                        throw new System.Exception("recalculation of speed data corrupt!");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Rebuilds step or total times from the chosen primacy. Nothing happens when the start is
        /// the last row. Errors go to a message box.
        /// </summary>
        public void recalculateTimeSpan(string primacy, int startItemIndex = 0)
        {
            if (startItemIndex < 0)
                startItemIndex = 0;
            if (startItemIndex >= Items.Count - 1)
                return;

            try
            {
                if (primacy == Column.Speed)
                {
                    // Step time is distance/speed, split into whole seconds and rounded
                    // milliseconds. Example: 12.5 m at 5 gives 2.5 s, stored as 2 s 500 ms. Each
                    // total is the previous total plus the previous step, and that step was
                    // rewritten in the previous iteration.
                    for (int i = startItemIndex; i < Items.Count; i++)
                    {
                        System.TimeSpan t = SYLEVO_WB_Tools.ConvertStringToTimeSpan(getItemValue(i, Column.TimeSpanStep));
                        double speed = double.Parse(getItemValue(i, Column.Speed));
                        double dist = double.Parse(getItemValue(i, Column.DistStep));
                        double time = dist / speed;
                        int ms = (int)System.Math.Round(((time - (int)time) * 1000), 0);
                        System.TimeSpan newT = new System.TimeSpan(0, 0, 0, (int)time, ms);
                        setItemValue(i, Column.TimeSpanStep, SYLEVO_WB_Tools.ConvertTimeSpan2String(newT));
                        if (i > 0)
                        {
                            System.TimeSpan TimeSum = SYLEVO_WB_Tools.ConvertStringToTimeSpan(this.getItemValue(i - 1, Column.TimeSpanTotal));
                            System.TimeSpan TimeTotalDif = SYLEVO_WB_Tools.ConvertStringToTimeSpan(this.getItemValue(i - 1, Column.TimeSpanStep));
                            t = SYLEVO_WB_Tools.AddTimeSpan(TimeSum, TimeTotalDif);
                            setItemValue(i, Column.TimeSpanTotal, SYLEVO_WB_Tools.ConvertTimeSpan2String(t));
                        }
                    }
                }
                else
                    if (primacy == Column.Frame)
                    {
                        // The start row's total is the fixed base, and the post-increment makes
                        // the loop begin at the next row.
                        System.TimeSpan TimeSum = SYLEVO_WB_Tools.ConvertStringToTimeSpan(getItemValue(startItemIndex++, Column.TimeSpanTotal));
                        for (int i = startItemIndex; i < Items.Count; i++)
                        {
                            ListViewItem item = Items[i];
                            System.TimeSpan TimeTotal = SYLEVO_WB_Tools.ConvertStringToTimeSpan(getItemValue(i, Column.TimeSpanTotal));
                            double frameA = double.Parse(getItemValue(i - 1, Column.Frame));
                            double frameB = double.Parse(getItemValue(i, Column.Frame));
                            // Frame gap over the rate gives seconds, converted to whole
                            // milliseconds. Example: frames 100 to 125 at 25 fps give 1000 ms.
                            double MilliSeconds = (frameB - frameA) / fpsGPXVideo;

                            MilliSeconds = MilliSeconds * 1000;
                            MilliSeconds = System.Math.Round(MilliSeconds, System.MidpointRounding.ToEven);

                            System.TimeSpan newT = SYLEVO_WB_Tools.AddTimeSpan(TimeSum, new System.TimeSpan(0, 0, 0, 0, (int)MilliSeconds));
                            // A total is rewritten only when it differs from the computed one by
                            // more than 1 ms. Otherwise the stored value is kept and becomes the
                            // base for the next row, so small rounding differences are not written
                            // back.
                            if (System.Math.Abs(SYLEVO_WB_Tools.SubTimeSpan(TimeTotal, newT).TotalMilliseconds) > 1.0)
                            {
                                setItemValue(item, Column.TimeSpanTotal, SYLEVO_WB_Tools.ConvertTimeSpan2String(newT));
                                TimeSum = newT;
                            }
                            else
                                TimeSum = TimeTotal;
                        }
                    }
                    else
                        if (primacy == Column.TimeSpanStep)
                        {
                            for (int i = startItemIndex; i < Items.Count; i++)
                            {
                                // The first row's total is the time origin, set to zero.
                                if (i == 0)
                                    setItemValue(i, Column.TimeSpanTotal, SYLEVO_WB_Tools.ConvertTimeSpan2String(new System.TimeSpan(0, 0, 0, 0, 0)));
                                else
                                {
                                    System.TimeSpan TimeSum = SYLEVO_WB_Tools.ConvertStringToTimeSpan(this.getItemValue(i - 1, Column.TimeSpanTotal));
                                    System.TimeSpan TimeTotalDif = SYLEVO_WB_Tools.ConvertStringToTimeSpan(this.getItemValue(i - 1, Column.TimeSpanStep));
                                    TimeSum = SYLEVO_WB_Tools.AddTimeSpan(TimeSum, TimeTotalDif);
                                    setItemValue(i, Column.TimeSpanTotal, SYLEVO_WB_Tools.ConvertTimeSpan2String(TimeSum));
                                }
                            }
                        }
                        else
                            throw new System.Exception("primacy vor TimeSpan recalculation undefined!");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
        /// <summary>
        /// After smoothing speeds, frames are rebuilt from them over the whole list, totals from
        /// frames from row 1, and speeds again from frames. This last pass replaces the smoothed
        /// speeds with values that match the written frames.
        /// </summary>
        private void smoothSpeed(GPX_ListView aListView, int smFact, uint startIndex = 0, int stopIndex = -1)
        {
            smoothGpxData(aListView, smFact, Column.Speed, startIndex, stopIndex);
            recalculateFrame(Column.Speed);
            recalculateTimeSpan(Column.Frame, 1);
            recalculateSpeed(Column.Frame);
        }
        /// <summary>
        /// Each elevation is built from the previous row's elevation, step distance and slope via
        /// getNextAlt, with row 0 as the fixed anchor. Every row therefore depends on the values
        /// already computed before it.
        /// </summary>
        public void recalculateAltitude()
        {
            try
            {
                double newEle = double.Parse(getItemValue(0, Column.Ele));
                for (int i = 1; i < Items.Count; i++)
                {
                    double Slope = double.Parse(getItemValue(i - 1, Column.Slope));
                    double Distance = double.Parse(getItemValue(i - 1, Column.DistStep));
                    double last = SYLEVO_WB_Tools.getNextAlt(newEle, Distance, Slope);
                    setItemValue(i, Column.Ele, last.ToString(GPX_ListView.ColumnFormat.Ele));
                    newEle = last;
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
        /// <summary>
        /// Each total is the running sum of the step distances before it. Example: steps 10 and 20
        /// give totals 0, 10 and 30. Values are written with the default ToString.
        /// </summary>
        public void recalculateDistanceTotal()
        {
            try
            {
                double distanceSum = 0;
                setItemValue(0, Column.DistTotal, distanceSum.ToString());
                for (int i = 1; i < Items.Count; i++)
                {
                    double dThi = double.Parse(getItemValue(i - 1, Column.DistStep));
                    distanceSum = distanceSum + dThi;
                    setItemValue(i, Column.DistTotal, distanceSum.ToString());
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Slope for each row comes from its own and the next row's elevation over its step
        /// distance. When the loop ends, i is the last index and Slope still holds the
        /// second-to-last row's value, which is copied onto the last row.
        /// </summary>
        public void recalculateSlope()
        {
            try
            {
                double Slope = 0;
                int i = 0;
                for (; i < Items.Count - 1; i++)
                {
                    double stepEle = double.Parse(getItemValue(i, Column.Ele));
                    double stepElenext = double.Parse(getItemValue(i + 1, Column.Ele));
                    double stepDistance = double.Parse(getItemValue(i, Column.DistStep));
                    Slope = double.Parse(getItemValue(i, Column.Slope));
                    Slope = SYLEVO_WB_Tools.getSlope(stepEle, stepElenext, stepDistance);
                    setItemValue(i, Column.Slope, Slope.ToString(GPX_ListView.ColumnFormat.Slope));
                }
                setItemValue(i, Column.Slope, Slope.ToString(GPX_ListView.ColumnFormat.Slope));
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Elevations are rebuilt from the smoothed slopes over the whole list, even when the
        /// smoothing covered only part of it.
        /// </summary>
        private void smoothSlope(GPX_ListView aListView, int smFact, uint startIndex = 0, int stopIndex = -1)
        {
            smoothGpxData(aListView, smFact, Column.Slope, startIndex, stopIndex);
            recalculateAltitude();
        }
        /// <summary>
        /// Slopes are rebuilt from the smoothed elevations over the whole list.
        /// </summary>
        private void smoothAltitude(GPX_ListView aListView, int smFact, uint startIndex = 0, int stopIndex = -1)
        {
            smoothGpxData(aListView, smFact, Column.Ele, startIndex, stopIndex);
            recalculateSlope();
        }
        /// <summary>
        /// Accepts either a display word or a column key; both case labels are needed because the
        /// switch is case-sensitive. Any other string throws. Smoothing runs on aListView, but the
        /// follow-up recalculations run on this instance.
        /// </summary>
        public void SmoothData(GPX_ListView aListView, int smoothFactor, string how = Column.Ele, uint startIndex = 0, int stopIndex = -1)
        {
            switch (how)
            {
                case "Speed":
                case GPX_ListView.Column.Speed:
                    this.smoothSpeed(aListView, smoothFactor, startIndex, stopIndex);
                    break;

                case "Slope":
                case GPX_ListView.Column.Slope:
                    this.smoothSlope(aListView, smoothFactor, startIndex, stopIndex);
                    break;

                case "Altitude":
                case GPX_ListView.Column.Ele:
                    this.smoothAltitude(aListView, smoothFactor, startIndex, stopIndex);
                    break;

                default:
                    throw new System.Exception("nothing too smoothing!");
            }
        }
        /// <summary>
        /// Numbers rows from 1 in display order, so it must run after any insert or removal.
        /// </summary>
        private void resetItemsCounter()
        {
            for (int i = 0; i < Items.Count; i++)
            {
                setItemValue(i, Column.Lp, (i + 1));
            }
        }
        /// <summary>
        /// Removes the selected rows and repairs the neighbours: the row before the selection
        /// (firstItem) and the row after it (lastItem), both taken before removal. Selecting every
        /// row throws, since there are no neighbours to bridge. Afterwards the columns are rebuilt
        /// from one row before the first deleted index.
        /// </summary>
        public void deleteItems(ListView.SelectedListViewItemCollection selItems, bool withTimeShift = false)
        {
            if (selItems.Count > 0)
            {
                int startItemIndex = selItems[0].Index;
                ListViewItem firstItem = null;
                ListViewItem lastItem = null;
                TimeSpan shiftSpan = new TimeSpan();
                if (selItems[0].Index > 0)
                    firstItem = Items[selItems[0].Index - 1];
                if (firstItem != null)
                    shiftSpan = SYLEVO_WB_Tools.ConvertStringToTimeSpan(getItemValue(firstItem, Column.TimeSpanStep));
                if (selItems[selItems.Count - 1].Index < Items.Count - 1)
                    lastItem = Items[selItems[selItems.Count - 1].Index + 1];
                if (firstItem == null && lastItem == null)
                    throw new System.Exception("Parameters for delete items corrupt!");

                // Removing from the back means the remaining selection entries keep their
                // positions while earlier rows are removed.
                for (int i = selItems.Count - 1; i >= 0; i--)
                {
                    Items[selItems[i].Index].Remove();
                }
                // When the deleted block started at row 0, the following row becomes the new start
                // with distance 0.
                if (firstItem == null)
                    setItemValue(lastItem, Column.DistTotal, 0.0);
                else
                    if (lastItem != null)
                    {
                        // The distance bridging the two neighbours is computed from their
                        // coordinates and stored on the preceding row, whose step it is.
                        double latPrev = double.Parse(getItemValue(firstItem, Column.Lat));
                        double lonPrev = double.Parse(getItemValue(firstItem, Column.Lon));
                        double latNext = double.Parse(getItemValue(lastItem, Column.Lat));
                        double lonNext = double.Parse(getItemValue(lastItem, Column.Lon));
                        double dist = SYLEVO_WB_Tools.getDist(lonPrev, latPrev, lonNext, latNext);
                        setItemValue(firstItem, Column.DistStep, dist.ToString(GPX_ListView.ColumnFormat.DistStep));
                    }

                recalculateDistanceTotal();
                // Without time shift, the row before the gap gets a step equal to the time between
                // its neighbours, so the later rebuild from steps leaves every total unchanged.
                // With time shift that row keeps its own step, and the rebuild pulls the following
                // totals earlier by the removed time.
                if (!withTimeShift)
                {
                    TimeSpan To, From;
                    TimeSpan dT = new TimeSpan(0);
                    if (lastItem != null)
                    {
                        To = SYLEVO_WB_Tools.ConvertStringToTimeSpan(getItemValue(lastItem, Column.TimeSpanTotal));
                        if (firstItem != null)
                        {
                            From = SYLEVO_WB_Tools.ConvertStringToTimeSpan(getItemValue(firstItem, Column.TimeSpanTotal));
                            dT = SYLEVO_WB_Tools.SubTimeSpan(To, From);
                        }
                    }
                    if (firstItem != null)
                        setItemValue(firstItem, Column.TimeSpanStep, SYLEVO_WB_Tools.ConvertTimeSpan2String(dT));
                }
                else
                    if (firstItem != null)
                        timeShift(firstItem, shiftSpan);
                    else
                        setItemValue(lastItem, Column.TimeSpanTotal, SYLEVO_WB_Tools.ConvertTimeSpan2String(new TimeSpan(0)));


                // Order matters: slopes from elevations, totals from steps, frames from totals,
                // then speeds from totals, each starting one row before the first deleted index.
                resetItemsCounter();
                recalculateSlope();
                recalculateTimeSpan(Column.TimeSpanStep, startItemIndex - 1);
                recalculateFrame(Column.TimeSpanTotal, startItemIndex - 1);
                recalculateSpeed(Column.TimeSpanTotal, startItemIndex - 1);
                // Key flags from the row before the gap onward are cleared, since their frames
                // have shifted, and the user is told.
                RemarkKeyItems(firstItem == null ? 0 : firstItem.Index, true);
            }
        }
        /// <summary>
        /// Adds a point midway between prevItem and nextItem, which must be adjacent. Position,
        /// frame, elevation, slope and speed are averaged. prevItem's step distance is halved and
        /// the new row takes the other half. prevItem's step time becomes half the gap, truncated
        /// to whole milliseconds. Example: totals 10 s and 12 s give steps of 1 s each and a new
        /// total of 11 s.
        /// </summary>
        public void insertItem(ListViewItem prevItem, ListViewItem nextItem, bool resetCouner = true)
        {
            //Lon
            double emNeu = double.Parse(getItemValue(prevItem, Column.Lon)) + double.Parse(getItemValue(nextItem, Column.Lon));
            emNeu = emNeu / 2;
            //Lat
            double elNeu = double.Parse(getItemValue(prevItem, Column.Lat)) + double.Parse(getItemValue(nextItem, Column.Lat));
            elNeu = elNeu / 2;
            //Frame
            double fRahmen = double.Parse(getItemValue(prevItem, Column.Frame)) + double.Parse(getItemValue(nextItem, Column.Frame));
            fRahmen = fRahmen / 2;
            //DistStrt
            double kdiStart = double.Parse(getItemValue(prevItem, Column.DistStep)) / 2;
            // The new row's total distance is prevItem's total plus the half step. Example: total
            // 100 and step 30 give steps of 15 and a new total of 115.
            double kdi = double.Parse(getItemValue(prevItem, Column.DistTotal)) + kdiStart;
            setItemValue(prevItem, Column.DistStep, kdiStart);
            //Ele
            double hhoneu = double.Parse(getItemValue(prevItem, Column.Ele)) + double.Parse(getItemValue(nextItem, Column.Ele));
            hhoneu = hhoneu / 2;
            //Slope
            double ncdneu = double.Parse(getItemValue(prevItem, Column.Slope)) + double.Parse(getItemValue(nextItem, Column.Slope));
            ncdneu = ncdneu / 2;
            //Speed
            double Speedneu = double.Parse(getItemValue(prevItem, Column.Speed)) + double.Parse(getItemValue(nextItem, Column.Speed));
            Speedneu = Speedneu / 2;

            //TimeSpan
            System.TimeSpan vonTot = SYLEVO_WB_Tools.ConvertStringToTimeSpan(getItemValue(prevItem, Column.TimeSpanTotal));
            System.TimeSpan zuTot = SYLEVO_WB_Tools.ConvertStringToTimeSpan(getItemValue(nextItem, Column.TimeSpanTotal));
            System.TimeSpan dT = SYLEVO_WB_Tools.SubTimeSpan(zuTot, vonTot);
            dT = new TimeSpan(0, 0, 0, 0, (int)(dT.TotalMilliseconds / 2));
            setItemValue(prevItem, Column.TimeSpanStep, SYLEVO_WB_Tools.ConvertTimeSpan2String(dT)); //Delta T einfügen

            // Subitems are added in column order, and the text "0" sits in the lp column until
            // resetItemsCounter renumbers the rows.
            ListViewItem item = new ListViewItem("0", 0);
            item.SubItems.Add(""); //Type
            item.SubItems.Add(elNeu.ToString(GPX_ListView.ColumnFormat.Lat));  //Lat
            item.SubItems.Add(emNeu.ToString(GPX_ListView.ColumnFormat.Lon));  //Lon
            item.SubItems.Add(hhoneu.ToString(GPX_ListView.ColumnFormat.Ele)); //Ele
            item.SubItems.Add(System.Math.Round(ncdneu, 2).ToString(GPX_ListView.ColumnFormat.Slope));  //Slope
            item.SubItems.Add(System.Math.Round(Speedneu, 2).ToString(GPX_ListView.ColumnFormat.Speed));//Speed
            item.SubItems.Add(fRahmen.ToString(GPX_ListView.ColumnFormat.Frame));//Frame
            item.SubItems.Add(kdiStart.ToString(GPX_ListView.ColumnFormat.DistStep));
            item.SubItems.Add(kdi.ToString(GPX_ListView.ColumnFormat.DistTotal));
            item.SubItems.Add(SYLEVO_WB_Tools.ConvertTimeSpan2String(dT)); //TimeSpanStep
            item.SubItems.Add(SYLEVO_WB_Tools.ConvertTimeSpan2String(SYLEVO_WB_Tools.AddTimeSpan(vonTot, dT))); //TimeSpanTotal w/ offset
            // Inserting at nextItem's index puts the new row directly before it.
            Items.Insert(nextItem.Index, item);

            if (resetCouner)
                this.resetItemsCounter();
        }
        /// <summary>
        /// Bisects every step longer than maxTimeStamp seconds between startIndex and the stop row,
        /// repeating passes until none is left. Example: a 5 s step with the limit 1 becomes 2.5,
        /// then 1.25, then 0.625 s, so four passes run, the last finding nothing. Other columns are
        /// not recalculated here.
        /// </summary>
        public void insertMoreItems(int startIndex, int stopIndex, int maxTimeStamp = 1)
        {
            bool ready = false;
            ListViewItem item = this.Items[stopIndex];
            while (!ready)
            {
                // The stop row is tracked by reference, because inserts push it to a higher index.
                stopIndex = item.Index;
                ready = true;
                // Walking downward means an insert only shifts rows that have already been checked
                // in this pass.
                for (int i = stopIndex; i > startIndex; i--)
                {
                    ListViewItem itemPrv = Items[i - 1];
                    if (SYLEVO_WB_Tools.ConvertStringToTimeSpan(getItemValue(itemPrv, Column.TimeSpanStep)).TotalSeconds > maxTimeStamp)
                    {
                        ListViewItem itemNxt = Items[i];
                        insertItem(itemPrv, itemNxt, false);
                        ready = false;
                    }
                }
                resetItemsCounter();
            }
        }
		/// <summary>
		/// Exactly two selected rows are required; any other count throws. The two are treated as
		/// adjacent neighbours. Afterwards slopes and frames are recalculated, non-key rows from
		/// the first selection onward are repainted, and the new row is coloured "Insert".
		/// </summary>
		public void insertItem(ListView.SelectedListViewItemCollection selItems)
        {
            if (selItems.Count == 2)
            {
                insertItem(Items[selItems[0].Index], Items[selItems[1].Index], true);
                recalculateSlope();
                recalculateFrame(Column.TimeSpanTotal);
                for (int i = selItems[0].Index; i < Items.Count; i++)
                {
                    if (!isKeyItem(Items[i]))
                        SetItemColorsOdd(i);
                }
                SetItemColors(Items[selItems[0].Index + 1], "Insert");
                resetItemsCounter();
            }
            else
                throw new System.Exception("Too many items selected!");
        }
		/// <summary>
		/// Only restores the default colour of the selected rows; their DeleteCandidate flags stay.
		/// </summary>
		public void RemarkDeleteCandidate(ListView.SelectedListViewItemCollection selItems)
        {
            if (selItems.Count > 0)
            {
                for (int j = selItems.Count - 1; j >= 0; j--)
                {
                    this.SetItemColorsOdd(Items[selItems[j].Index]); //normaler Hintergrund
                }
            }
        }
        /// <summary>
        /// Clears the key flag on every key from startItemIndex to the end and reports whether any
        /// was cleared. The message appears only when showMessage is set and something changed.
        /// </summary>
        public bool RemarkKeyItems(int startItemIndex = 0, bool showMessage = false)
        {
            bool keyRemoved = false; ;
            startItemIndex = System.Math.Max(startItemIndex, 0);

            for (int i = startItemIndex; i < Items.Count; i++)
                if (isKeyItem(Items[i]))
                {
                    keyRemoved = true;
                    this.setItemType2Key(Items[i], false);
                    SetItemColors(Items[i]);
                }
            if (showMessage)
            {
                if (keyRemoved)
                    MessageBox.Show(this, "All following items have been disabled!", "Key disabled!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return keyRemoved;

        }
        /// <summary>
        /// Flags every selected row as a delete candidate without checking its values. The return
        /// value is true when anything was selected, and all rows are repainted.
        /// </summary>
        public bool MarkDeleteCandidate(ListView.SelectedListViewItemCollection selItems, bool withMessage = false)
        {
            bool ret = false;
            if (selItems.Count > 0)
            {
                for (int j = selItems.Count - 1; j >= 0; j--)
                {
                    this.setItemType(Items[selItems[j].Index], ItemType.DeleteCandidate, true);
                    ret = true;
                }
            }
            if (ret)
            {
                if (withMessage)
                    MessageBox.Show("Check your gpx-Data. Items as delete candidate detected!", "Delete candidate", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            this.SetItemsColors();
            return ret;
        }
        /// <summary>
        /// Checks rows from startIndex to the second-to-last against isItemDeleteCandidate, setting
        /// or clearing the flag. The last row is never checked. The return value is true when at
        /// least one row was flagged.
        /// </summary>
        public bool MarkDeleteCandidate(int startIndex = 0, bool withMessage = false)
        {
            bool ret = false;

            for (int i = System.Math.Max(0, startIndex); i < Items.Count - 1; i++)
            {
                if (this.isItemDeleteCandidate(Items[i], false))
                {
                    this.setItemType(Items[i], ItemType.DeleteCandidate, true);
                    ret = true;
                }
                else
                    this.setItemType(Items[i], ItemType.DeleteCandidate, false);

            }
                if (ret)
                {
                    if (withMessage)
                        MessageBox.Show("Check your gpx-Data. Items as delete candidate detected!", "Delete candidate", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                this.SetItemsColors();
                return ret;
        }
        /// <summary>
        /// Returns the text for the first failing check, or null when the row passes.
        /// </summary>
        public string GetDeleteCadidateCause(int index)
        {
            if (this.isItemDeleteCandidate(this.Items[index], true))
                return this.DeleteMessage;
            else
                return null;
        }
        /// <summary>
        /// Uses the fps parameter, not fpsGPXVideo, to turn frames into seconds. Flags are only
        /// added, never cleared, and the last row of the list is flagged for both exports.
        /// </summary>
        public bool MarkExportCandidate(int startIndex = 0, double fps = 25f)
        {
            bool ret = false;
            double speedGoN = 0;
            double distGoN = 0;
            for (int i = System.Math.Max(0, startIndex); i < Items.Count - 1; i++)
            {
                double speed = double.Parse(getItemValue(i, Column.Speed));
                double slope = double.Parse(getItemValue(i, Column.Slope));
                double time = (double.Parse(getItemValue(i, Column.Frame)) - distGoN) / fps;

                // A row is marked for SYLEVO export when its speed differs from the last marked speed
                // by more than 0.2777…, or when more than 15 s have passed since the last marked
                // frame. Example: last mark at frame 0, fps 25, row at frame 400 gives 16 s.
                // distGoN holds a frame number, not a distance.
                if (System.Math.Abs(speed - speedGoN) > 0.2777777777777778 || time > 15)
                {
                    speedGoN = double.Parse(getItemValue(i, Column.Speed));
                    // 'R' is the same character as ItemType.ExportSYLEVO.
                    this.setItemType(Items[i], 'R', true);
                    distGoN = double.Parse(getItemValue(i, Column.Frame));
                }
            }
            this.setItemType(Items[Items.Count - 1], ItemType.ExportPGMF, true);
            this.setItemType(Items[Items.Count - 1], ItemType.ExportSYLEVO, true);
            this.SetItemsColors();
            return ret;
        }
        public bool MarkCorruptItems(int startIndex = 0, bool withMessage = false)
        {
            // Reads the limits from the program's key under the current user's Software key. When
            // the key is absent it is created and filled with the current static values, which are
            // the defaults unless changed earlier.
            RegistryKey regKey = Registry.CurrentUser.OpenSubKey(@"Software\Sylevo-Workbench");

            bool ret = false;
            try
            {
                if (regKey != null)
                {
                    // Each value falls back to its default text when missing and is then parsed. A
                    // failure stops the remaining reads, shows a message, and marking continues
                    // with whatever limits are set at that point.
                    maxGpxSpeed = double.Parse(regKey.GetValue("maxGpxSpeed", "100").ToString());
                    maxGpxAtltitude = double.Parse(regKey.GetValue("maxGpxAltitude", "3500").ToString());
                    minGpxAtltitude = double.Parse(regKey.GetValue("minGpxAltitude", "-100").ToString());
                    minGpxSlope = double.Parse(regKey.GetValue("minGpxSlope", "-100").ToString());
                    maxGpxSlope = double.Parse(regKey.GetValue("maxGpxSlope", "100").ToString());
                    maxGpxDistance = double.Parse(regKey.GetValue("maxGpxDistance", "10000").ToString());
                }
                else
                {
                    RegistryKey rk = Registry.CurrentUser.CreateSubKey("Software");
                    if (rk != null)
                    {
                        regKey = rk.CreateSubKey(@"Sylevo-Workbench");
                        regKey.SetValue("maxGpxSpeed", maxGpxSpeed);
                        regKey.SetValue("maxGpxAltitude", maxGpxAtltitude);
                        regKey.SetValue("minGpxAltitude", minGpxAtltitude);
                        regKey.SetValue("minGpxSlope", minGpxSlope);
                        regKey.SetValue("maxGpxSlope", maxGpxSlope);
                        regKey.SetValue("maxGpxDistance", maxGpxDistance);
                    }
                    
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // Checks from startIndex to the second-to-last row, setting or clearing the Corrupt
            // flag. The last row is not checked.
            for (int i = System.Math.Max(0, startIndex); i < Items.Count - 1; i++)
            {
                if (this.isItemCorrupt(Items[i], false))
                {
                    this.setItemType(Items[i], ItemType.Corrupt, true);
                    ret = true;
                }
                else
                    this.setItemType(Items[i], ItemType.Corrupt, false);

            }

            if (withMessage)
            {
                if (ret)
                    MessageBox.Show("Check your gpx-Data. Corrupt items detected!", "Corrupt items!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            this.SetItemsColors();
            return ret;
        }
        /// <summary>
        /// Uses the static limits as they stand, without rereading the registry.
        /// </summary>
        public string GetCorruptCadidateCause(int index)
        {
            if (this.isItemCorrupt(this.Items[index], true))
                return this.CorruptMessage;
            else
                return null;
        }

        /// <summary>
        /// Written only when a message is requested and a check fails, so each keeps its last text
        /// between calls.
        /// </summary>
        private string DeleteMessage;
        private string CorruptMessage;


        /// <summary>
        /// Only colours the selected rows "ToDelete"; no type flag changes.
        /// </summary>
        public bool MarkItems2Delete(ListView.SelectedListViewItemCollection selItems, bool withMessage = false)
        {
            bool ret = false;
            if (selItems.Count > 0)
            {
                for (int j = selItems.Count - 1; j >= 0; j--)
                {
                    this.SetItemColors(Items[selItems[j].Index], "ToDelete");
                    ret = true;
                }
            }
            if (ret)
            {
                if (withMessage)
                    MessageBox.Show("Check your gpx-Data. Items as delete candidate detected!", "Delete candidate", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return ret;
        }
        /// <summary>
        /// Index overload of the method below.
        /// </summary>
        public double getDistanceFromStartToItem(int index)
        {
            return this.getDistanceFromStartToItem(this.Items[index]);
        }
        /// <summary>
        /// Sums the step distances of all rows before the item, giving the distance travelled to
        /// reach it. Example: steps 10 and 20 give 30 at row 2.
        /// </summary>
        public double getDistanceFromStartToItem(ListViewItem item)
        {
            double ret = 0;
            if (item == null || item.Index == 0)
                return 0;

            for (int i = 0; i < item.Index; i++)
            {
                ret = ret + double.Parse(getItemValue(i, Column.DistStep));
            }
            return ret;
        }
        /// <summary>
        /// Re-marks the whole list first, which also reloads the limits. It then scans backwards
        /// and returns the highest corrupt index, or -1. The backward scan also tests the last row,
        /// which the marking pass skips.
        /// </summary>
        public int getLastCorruptItem()
        {
            int lastCorruptItemIndex = -1;
            if (this.MarkCorruptItems(0, false))
            {
                lastCorruptItemIndex = Items.Count;
                while (lastCorruptItemIndex > 0)
                {
                    if (this.isItemCorrupt(Items[--lastCorruptItemIndex], false))
                        return lastCorruptItemIndex;
                }
            }
            return lastCorruptItemIndex;
        }
        public int getLastDeleteCandidateItem()
        {
            int lastDCItemIndex = -1;
            if (this.MarkDeleteCandidate(0, false))
            {
                lastDCItemIndex = Items.Count;
                while (lastDCItemIndex > 0)
                {
                    if (this.isItemDeleteCandidate(Items[--lastDCItemIndex], false))
                        return lastDCItemIndex;
                }
            }
            return lastDCItemIndex;
        }
		/// <summary>
		/// Returns the first row carrying the flag, or -1. For Standard, the first row with an
		/// empty type cell.
		/// </summary>
		public int getFirstItemFromType(char itemType = ItemType.Standard)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                if (this.isItemType(Items[i], itemType))
                    return i;

            }
            return -1;
        }
        /// <summary>
        /// Searches only after Index. Returns -1 when Index is negative, is the last row or beyond,
        /// or when no later row matches.
        /// </summary>
        public int getNextItemFromType(int Index = 0, char itemType = ItemType.Standard)
        {
            //didn't find
            if (Index < 0 || Index >= Items.Count - 1)
                return -1;

            for (int i = Index + 1; i < Items.Count; i++)
            {
                if (this.isItemType(this.Items[i], itemType))
                    return i;

            }
            return -1;
        }
        /// <summary>
        /// Backward counterpart of getFirstItemFromType.
        /// </summary>
        public int getLastItemFromType(char itemType = ItemType.Standard)
        {
            for (int i = Items.Count - 1; i >= 0; i--)
            {
                if (this.isItemType(this.Items[i], itemType))
                    return i;
            }
            return -1;
        }
        /// <summary>
        /// Sums steps from StartItem up to but not including StopItem, which is the distance
        /// between the two points. Returns 0 when StopItem is not after StartItem.
        /// </summary>
        public double getDistanceFromItemToItem(ListViewItem StartItem, ListViewItem StopItem)
        {
            double ret = 0;
            if (StopItem == null || StartItem == null)
                return 0;
            if (StopItem.Index <= StartItem.Index || StopItem.Index <= 0)
                return 0;

            for (int i = StartItem.Index; i < StopItem.Index; i++)
            {
                ret = ret + double.Parse(getItemValue(i, Column.DistStep));
            }
            return ret;
        }
        /// <summary>
        /// Adds up every rise between consecutive rows from StartItem to StopItem. Example:
        /// elevations 100, 105, 103 and 110 give 5+7=12.
        /// </summary>
        public double getAscentFromItemToItem(ListViewItem StartItem, ListViewItem StopItem)
        {
            double ret = 0;
            if (StopItem == null || StartItem == null)
                return 0;
            if (StopItem.Index <= StartItem.Index || StopItem.Index <= 0)
                return 0;
            for (int i = StartItem.Index; i < StopItem.Index; i++)
            {
                double ele0 = double.Parse(getItemValue(i, Column.Ele));
                double ele1 = double.Parse(getItemValue(i + 1, Column.Ele));
                if (ele0 < ele1)
                    ret = ret + (ele1 - ele0);
            }
            return ret;
        }
        /// <summary>
        /// Adds up every fall as a negative difference, so the result is zero or below. Example:
        /// 100, 105, 103 and 110 give -2.
        /// </summary>
        public double getDescentFromItemToItem(ListViewItem StartItem, ListViewItem StopItem)
        {
            double ret = 0;
            if (StopItem == null || StartItem == null)
                return 0;
            if (StopItem.Index <= StartItem.Index || StopItem.Index <= 0)
                return 0;

            for (int i = StartItem.Index; i < StopItem.Index; i++)
            {
                double ele0 = double.Parse(getItemValue(i, Column.Ele));
                double ele1 = double.Parse(getItemValue(i + 1, Column.Ele));
                if (ele0 > ele1)
                    ret = ret + (ele1 - ele0);
            }
            return ret;
        }
        /// <summary>
        /// Returns 0, not double.MinValue, when either item is null or the range is empty.
        /// </summary>
        public double getMaxEleFromItemToItem(ListViewItem StartItem, ListViewItem StopItem)
        {
            double ret = double.MinValue;
            if (StopItem == null || StartItem == null)
                return 0;
            if (StopItem.Index <= StartItem.Index || StopItem.Index <= 0)
                return 0;

            // Minimum and maximum elevation cover rows from StartItem up to and including
            // StopItem.
            for (int i = StartItem.Index; i <= StopItem.Index; i++)
            {
                ret = System.Math.Max(ret, double.Parse(getItemValue(i, Column.Ele)));
            }
            return ret;
        }
        public double getMinEleFromItemToItem(ListViewItem StartItem, ListViewItem StopItem)
        {
            double ret = double.MaxValue;
            if (StopItem == null || StartItem == null)
                return 0;
            if (StopItem.Index <= StartItem.Index || StopItem.Index <= 0)
                return 0;

            for (int i = StartItem.Index; i <= StopItem.Index; i++)
            {
                ret = System.Math.Min(ret, double.Parse(getItemValue(i, Column.Ele)));
            }
            return ret;

        }
        /// <summary>
        /// Sums the item's own step and every later step, which is the distance still to go. The
        /// last row returns 0.
        /// </summary>
        public double getRestDistance(ListViewItem item)
        {
            double ret;

            if (item == null)
                return 0;
            if (item.Index >= Items.Count - 1)
                return 0;

            if (item.Index == Items.Count - 1)
                return double.Parse(getItemValue(item, Column.DistStep));

            ret = 0;
            for (int i = item.Index; i < Items.Count; i++)
            {
                ret = ret + double.Parse(getItemValue(i, Column.DistStep));

            }
            return ret;

        }
        /// <summary>
        /// Distance-weighted mean slope of the rows before the item. Example: 10 m at 2 and 30 m at
        /// 6 give (20+180)/40 = 5. When every step distance is zero the result is 0/0.
        /// </summary>
        public double getAvgSlopeFromStartToItem(ListViewItem item)
        {
            double slope;
            double horiz;

            if (item == null)
                return 0;
            if (item.Index == 0)
                return 0;

            double ret = 0;
            double horizSum = 0;
            for (int i = 0; i < item.Index; i++)
            {
                horiz = double.Parse(getItemValue(i, Column.DistStep));
                slope = double.Parse(getItemValue(i, Column.Slope));
                ret = ret + slope * horiz; // nicht ganz korrekt, müsste aus Differenz errechnet werden. Hier wird nach der Summe aber käme das gleichem raus.
                horizSum += horiz;
            }
            return ret / horizSum;
        }
        /// <summary>
        /// Same weighting as above, over rows from StartItem up to but not including StopItem.
        /// </summary>
        public double getAvgSlopeFromItemToItem(ListViewItem StartItem, ListViewItem StopItem)
        {
            double slope;
            double horiz;

            if (StopItem == null || StartItem == null)
                return 0;
            if (StopItem.Index <= StartItem.Index || StopItem.Index <= 0)
                return 0;

            double ret = 0.0;
            double horizSum = 0;
            for (int i = StartItem.Index; i < StopItem.Index; i++)
            {
                horiz = double.Parse(getItemValue(i, Column.DistStep));
                slope = double.Parse(getItemValue(i, Column.Slope));
                ret = ret + slope * horiz; // nicht ganz korrekt, müsste aus Differenz errechnet werden. Hier wird nach der Summe aber käme das gleichem raus.
                horizSum += horiz;
            }
            return ret / horizSum;
        }
        /// <summary>
        /// Same weighting from StartItem through the last row, including the last row's step.
        /// </summary>
        public double getAvgSlopeFromItemToEnd(ListViewItem StartItem)
        {
            if (StartItem == null)
                return 0;
            if (StartItem.Index >= Items.Count - 1)
                return 0;

            double ret = 0.0;
            double horizSum = 0.0;
            for (int i = StartItem.Index; i < Items.Count; i++)
            {
                double horiz = double.Parse(getItemValue(i, Column.DistStep));
                double slope = double.Parse(getItemValue(i, Column.Slope));
                ret = ret + slope * horiz; // nicht ganz korrekt, müsste aus Differenz errechnet werden. Hier wird nach der Summe aber käme das gleichem raus.
                horizSum += horiz;
            }
            return ret / horizSum;
        }
        /// <summary>
        /// Covers the rows before the item. The ±999 start values are replaced by the first slope
        /// read, since at least one row is scanned.
        /// </summary>
        public double getMaxMinSlopeFromStartToItem(ListViewItem item, bool Max = true)
        {
            double newValue = Max ? -999 : 999;

            if (item == null)
                return 0;
            if (item.Index == 0)
                return 0;

            for (int i = 0; i < item.Index; i++)
            {
                if (Max)
                    newValue = System.Math.Max(newValue, double.Parse(getItemValue(i, Column.Slope)));
                else
                    newValue = System.Math.Min(newValue, double.Parse(getItemValue(i, Column.Slope)));
            }
            return newValue;
        }
        /// <summary>
        /// Covers rows from StartItem up to but not including StopItem.
        /// </summary>
        public double getMinMaxSlopeFromItemToItem(ListViewItem StartItem, ListViewItem StopItem, bool Max = true)
        {
            double newValue = Max ? -999 : 999;

            if (StopItem == null || StartItem == null)
                return 0;
            if (StopItem.Index <= StartItem.Index || StopItem.Index <= 0)
                return 0;

            for (int i = StartItem.Index; i < StopItem.Index; i++)
            {

                if (Max)
                    newValue = System.Math.Max(newValue, double.Parse(getItemValue(i, Column.Slope)));
                else
                    newValue = System.Math.Min(newValue, double.Parse(getItemValue(i, Column.Slope)));
            }
            return newValue;
        }
        /// <summary>
        /// Covers rows from StartItem through the last row.
        /// </summary>
        public double getMinMaxSlopeFromItemToEnd(ListViewItem StartItem, bool Max = true)
        {
            double newValue = Max ? -999 : 999;

            if (StartItem == null)
                return 0;
            if (StartItem.Index >= Items.Count - 1)
                return 0;

            for (int i = StartItem.Index; i < Items.Count; i++)
            {
                if (Max)
                    newValue = System.Math.Max(newValue, double.Parse(getItemValue(i, Column.Slope)));
                else
                    newValue = System.Math.Min(newValue, double.Parse(getItemValue(i, Column.Slope)));
            }
            return newValue;
        }
        /// <summary>
        /// Reads the last row's stored total, so it is only current after recalculateDistanceTotal.
        /// </summary>
        public double getTotalDistance()
        {
            return double.Parse(getItemValue(Items.Count - 1, Column.DistTotal));
        }
        /// <summary>
        /// An empty list gives a zero time span.
        /// </summary>
        public System.TimeSpan getTotalTime()
        {
            if (Items.Count > 0)
                return SYLEVO_WB_Tools.ConvertStringToTimeSpan(this.getItemValue(Items.Count - 1, Column.TimeSpanTotal));
            else
                return new System.TimeSpan(0);
        }
        /// <summary>
        /// Returns the value of the row whose stretch contains _time: the row before the first one
        /// whose total exceeds it. Example: totals 0, 2 and 4 with time 3 give row 1. A time at or
        /// after the last total gives "0". The parameter named Column hides the nested class, so
        /// the key is fully qualified.
        /// </summary>
        public string getItemValueAtTime(TimeSpan _time, string Column)
        {

            for (int i = 1; i < Items.Count; i++)
            {
                System.TimeSpan t1 = SYLEVO_WB_Tools.ConvertStringToTimeSpan(getItemValue(i, GPX_ListView.Column.TimeSpanTotal));
                if (t1 > _time)
                {
                    return this.getItemValue(i - 1, Column);
                }
            }
            return "0";
        }
        /// <summary>
        /// Same idea with running step distances. Example: steps 10 and 20 with distance 15 reach
        /// 30 at i=2 and return row 1. A distance beyond the track gives "0".
        /// </summary>
        public string getItemValueAtDistance(double dist, string Column)
        {
            double dst = 0;
            for (int i = 1; i < Items.Count; i++)
            {
                dst += double.Parse(getItemValue(i - 1, GPX_ListView.Column.DistStep));
                if (dst > dist)
                {
                    return getItemValue(i - 1, Column);
                }
            }
            return "0";
        }
        /// <summary>
        /// Returns row i with frame[i] ≤ Frame &lt; frame[i+1]. Example: frames 0, 50 and 100 give
        /// 1 for 75, and the last index for 100. When nothing matches or a frame fails to parse,
        /// the last index is returned, which is -1 for an empty list.
        /// </summary>
        public int getItemIndexForFrame(double Frame)
        {
            try
            {
                for (int i = 0; i < this.Items.Count - 1; i++)
                {
                    if (Frame >= double.Parse(getItemValue(i, Column.Frame)) &&
                        Frame < double.Parse(getItemValue(i + 1, Column.Frame)))
                        return i;
                }
            }
            catch
            {
            }
            return (this.Items.Count - 1);
        }
        /// <summary>
        /// Writes a text report for the selection, taking the first selected row as the current
        /// position and the last as the end of the selected area. Nothing is written when there is
        /// no selection or no file name. Lines are separated by "\n".
        /// </summary>
        public void exportSelectedData2File(string FileName, bool ExportGPXData = true)
        {
            if (this.SelectedItems.Count == 0)
                return;
            if (string.IsNullOrEmpty(FileName))
                return;

            StreamWriter m_streamWriter = null;
            try
            {
                FileInfo myFile = new FileInfo(FileName);
                if (myFile.Exists)
                {
                    // An existing file is first copied to a ".bak" beside it, replacing any older
                    // backup.
                    myFile.CopyTo(FileName + ".bak", true);
                    myFile.Delete();
                }

                FileStream fs = new FileStream(FileName, FileMode.Create, FileAccess.Write);
                m_streamWriter = new StreamWriter(fs);

                m_streamWriter.Write("\n########################");
                if (this.SelectedItems.Count > 1)
                    m_streamWriter.Write("\n Selected area:");
                else
                    m_streamWriter.Write("\n Selected item:");
                m_streamWriter.Write("\n\t start frame: \t" + getItemValue(this.SelectedItems[0], Column.Frame));
                if (this.SelectedItems.Count > 1)
                    m_streamWriter.Write("\n\t stop frame: \t" + getItemValue(this.SelectedItems[this.SelectedItems.Count - 1], Column.Frame));
                m_streamWriter.Write("\n########################");
                m_streamWriter.Write("\n Distance");
                // Distances are given from the start to the current row, across the selected area,
                // and from the current row to the end, each in metres and kilometres.
                double dDistance = this.getDistanceFromStartToItem(this.SelectedItems[0]);
                m_streamWriter.Write("\n\t From start to now:  \t" + dDistance.ToString("##0.00 m") + "\t" + (dDistance / 1000).ToString("##0.00 km"));
                if (this.SelectedItems.Count > 1)
                {
                    dDistance = this.getDistanceFromItemToItem(this.SelectedItems[0], this.SelectedItems[this.SelectedItems.Count - 1]);
                    m_streamWriter.Write("\n\t From selected area: \t" + dDistance.ToString("##0.00 m") + "\t" + (dDistance / 1000).ToString("##0.00 km"));
                }
                dDistance = this.getRestDistance(this.SelectedItems[0]);
                m_streamWriter.Write("\n\t From now to end:    \t" + dDistance.ToString("##0.00 m") + "\t" + (dDistance / 1000).ToString("##0.00 km"));
                m_streamWriter.Write("\n########################");
                m_streamWriter.Write("\n Slope ");
                m_streamWriter.Write("\n\t Min. from start to now: \t" + this.getMaxMinSlopeFromStartToItem(this.SelectedItems[0], false).ToString("##0.000") + " %");
                m_streamWriter.Write("\n\t Avg. from start to now: \t" + this.getAvgSlopeFromStartToItem(this.SelectedItems[0]).ToString("##0.000") + " %");
                m_streamWriter.Write("\n\t Max. from start to now: \t" + this.getMaxMinSlopeFromStartToItem(this.SelectedItems[0], true).ToString("##0.000") + " %");
                if (this.SelectedItems.Count > 1)
                {
                    m_streamWriter.Write("\n\n\t Min. from selected area: \t" + this.getMinMaxSlopeFromItemToItem(this.SelectedItems[0], this.SelectedItems[this.SelectedItems.Count - 1], false).ToString("##0.000") + " %");
                    m_streamWriter.Write("\n\t Avg. from selected area: \t" + this.getAvgSlopeFromItemToItem(this.SelectedItems[0], this.SelectedItems[this.SelectedItems.Count - 1]).ToString("##0.000") + " %");
                    m_streamWriter.Write("\n\t Max. from selected area: \t" + this.getMinMaxSlopeFromItemToItem(this.SelectedItems[0], this.SelectedItems[this.SelectedItems.Count - 1], true).ToString("##0.000") + " %");
                }
                m_streamWriter.Write("\n\n\t Min. from now to end: \t" + this.getMinMaxSlopeFromItemToEnd(this.SelectedItems[0], false).ToString("##0.000") + " %");
                m_streamWriter.Write("\n\t Avg. from now to end: \t" + this.getAvgSlopeFromItemToEnd(this.SelectedItems[0]).ToString("##0.000") + " %");
                m_streamWriter.Write("\n\t Max. from now to end: \t" + this.getMinMaxSlopeFromItemToEnd(this.SelectedItems[0], true).ToString("##0.000") + " %");
                m_streamWriter.Write("\n########################");
                m_streamWriter.Write("\n Altitude ");
                // When the first selected row is row 0, the "from start" range is empty and these
                // altitude figures come out as 0.
                m_streamWriter.Write("\n\t Min. from start to now: \t" + this.getMinEleFromItemToItem(this.Items[0], this.SelectedItems[0]).ToString("##0.0") + " m");
                m_streamWriter.Write("\n\t Max. from start to now: \t" + this.getMaxEleFromItemToItem(this.Items[0], this.SelectedItems[0]).ToString("##0.0") + " m");
                m_streamWriter.Write("\n\t Ascent. from start to now: \t" + this.getAscentFromItemToItem(this.Items[0], this.SelectedItems[0]).ToString("##0.0") + " m");
                m_streamWriter.Write("\n\t Descent. from start to now: \t" + this.getDescentFromItemToItem(this.Items[0], this.SelectedItems[0]).ToString("##0.0") + " m");
                if (this.SelectedItems.Count > 1)
                {
                    m_streamWriter.Write("\n\n\t Min. from selected area: \t" + this.getMinEleFromItemToItem(this.SelectedItems[0], this.SelectedItems[this.SelectedItems.Count - 1]).ToString("##0.0") + " m");
                    m_streamWriter.Write("\n\t Max. from selected area: \t" + this.getMaxEleFromItemToItem(this.SelectedItems[0], this.SelectedItems[this.SelectedItems.Count - 1]).ToString("##0.0") + " m");
                    m_streamWriter.Write("\n\t Ascent. from selected area: \t" + this.getAscentFromItemToItem(this.SelectedItems[0], this.SelectedItems[this.SelectedItems.Count - 1]).ToString("##0.0") + " m");
                    m_streamWriter.Write("\n\t Descent. from selected area: \t" + this.getDescentFromItemToItem(this.SelectedItems[0], this.SelectedItems[this.SelectedItems.Count - 1]).ToString("##0.0") + " m");
                }
                m_streamWriter.Write("\n\n\t Min. from now to end: \t" + this.getMinEleFromItemToItem(this.SelectedItems[0], this.Items[this.Items.Count - 1]).ToString("##0.0") + " m");
                m_streamWriter.Write("\n\t Max. from now to end: \t" + this.getMaxEleFromItemToItem(this.SelectedItems[0], this.Items[this.Items.Count - 1]).ToString("##0.0") + " m");
                m_streamWriter.Write("\n\t Ascent. from now to end: \t" + this.getAscentFromItemToItem(this.SelectedItems[0], this.Items[this.Items.Count - 1]).ToString("##0.0") + " m");
                m_streamWriter.Write("\n\t Descent. from now to end: \t" + this.getDescentFromItemToItem(this.SelectedItems[0], this.Items[this.Items.Count - 1]).ToString("##0.0") + " m");
                m_streamWriter.Write("\n########################");

                if (ExportGPXData)
                {
                    m_streamWriter.Write("\n Start selected GPS data\n");
                    // The raw row block uses its own column order, which differs from the display
                    // order.
                    m_streamWriter.Write("\nlp\tlon\tlat\tdist step\tslope\tele\tspeed\tframe\ttime span total");
                    for (int i = 0; i < this.SelectedItems.Count; i++)
                    {
                        ListViewItem item = this.SelectedItems[i];
                        m_streamWriter.Write("\n" + getItemValue(item, Column.Lp)
                            + "\t" + getItemValue(item, Column.Lon) + "\t" + getItemValue(item, Column.Lat) + "\t" + getItemValue(item, Column.DistStep) + "\t" + getItemValue(item, Column.Slope)
                            + "\t" + getItemValue(item, Column.Ele) + "\t" + getItemValue(item, Column.Speed) + "\t" + getItemValue(item, Column.Frame) + "\t" + getItemValue(item, Column.TimeSpanTotal));
                    }
                    m_streamWriter.Write("\n\n End selected GPS data");
                    m_streamWriter.Write("\n########################");
                }
                m_streamWriter.Close();
                fs.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // The writer also closes its stream when writing stopped on an error.
                if (m_streamWriter != null)
                    m_streamWriter.Close();
            }
        }        // exportSelectedData2File
        /// <summary>
        /// Sets startItem's step to newTimeSpan and adds the difference from its old step to every
        /// later total. Example: a step of 2 s changed to 5 s moves later totals 3 s later. Frames
        /// and speeds are then rebuilt from the totals starting one row earlier, and keys from
        /// there are cleared with a message.
        /// </summary>
        public void timeShift(ListViewItem startItem, System.TimeSpan newTimeSpan)
        {
            if (startItem == null)
                throw new System.Exception("Parameters for time shift corrupt!");

            TimeSpan dT = SYLEVO_WB_Tools.SubTimeSpan(newTimeSpan, SYLEVO_WB_Tools.ConvertStringToTimeSpan(getItemValue(startItem, Column.TimeSpanStep)));
            this.setItemValue(startItem, Column.TimeSpanStep, SYLEVO_WB_Tools.ConvertTimeSpan2String(newTimeSpan));
            for (int i = startItem.Index + 1; i < Items.Count; i++)
            {
                System.TimeSpan TimeSum = SYLEVO_WB_Tools.AddTimeSpan(SYLEVO_WB_Tools.ConvertStringToTimeSpan(this.getItemValue(i, Column.TimeSpanTotal)), dT);
                this.setItemValue(i, Column.TimeSpanTotal, SYLEVO_WB_Tools.ConvertTimeSpan2String(TimeSum));
            }
            this.recalculateFrame(Column.TimeSpanTotal, Math.Max(0, startItem.Index - 1));
            this.recalculateSpeed(Column.TimeSpanTotal, Math.Max(0, startItem.Index - 1));
            this.RemarkKeyItems(Math.Max(0, startItem.Index - 1),true);
        }
		/// <summary>
		/// Releases the component container along with the control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Creates the component container that Dispose later releases.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}
