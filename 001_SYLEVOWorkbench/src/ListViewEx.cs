/*
 * Extends the WinForms ListView with cell access by column header text, named row colour schemes,
 * and saving and loading of the row list through a BinaryFormatter. Values are read and written as
 * text in the sub-item under the column whose header matches, so callers depend on exact header
 * titles. Loading installs a binder that admits only a fixed set of types before the row objects
 * are rebuilt.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Collections;



namespace SYLEVO_Workbench
{
    [System.Serializable]
    public class ListViewEx : ListView
    {
        private System.ComponentModel.IContainer components;


        /// <summary>
        /// String keys for SetItemColors; each maps to one background and foreground pair.
        /// </summary>
        public class Colors
        {
            public const String DeleteCandidate = "DeleteCandidate";
            public const String ToDelete        = "ToDelete";
            public const String Select          = "Select";
            public const String Insert          = "Insert";
            public const String Odd             = "Odd";
            public const String Synchronize     = "Synchronize";
            public const String Key             = "Key";
            public const String ExportSYLEVO       = "ExportSYLEVO";
            public const String ExportPGMF      = "ExportPGMF";
            public const String Default         = "Default";
            public const String Corrupt         = "Corrupt";

            public Colors()
            {
            }
        }


        /// <summary>
        /// Applies the colour pair for the given key; an unknown key throws. ExportSYLEVO and
        /// ExportPGMF share colours, so the colour alone does not tell them apart.
        /// </summary>
        public void SetItemColors(ListViewItem Item, String newItemColors = Colors.Default)
        {
            switch (newItemColors)
            {
                case (Colors.Key):
                    Item.BackColor = Color.Gold;
                    Item.ForeColor = Color.Black;
                    break;

                case (Colors.ExportSYLEVO):
                case (Colors.ExportPGMF):
                    Item.BackColor = Color.Turquoise;
                    Item.ForeColor = Color.Black;
                    break;

                case (Colors.Select):
                    Item.BackColor = Color.Blue;
                    Item.ForeColor = Color.Yellow;
                    break;

                case (Colors.DeleteCandidate):
                    Item.BackColor = Color.White;
                    Item.ForeColor = Color.Red;
                    break;

                case (Colors.ToDelete):
                    Item.BackColor = Color.Red;
                    Item.ForeColor = Color.Yellow;
                    break;

                case (Colors.Odd):
                    Item.BackColor = Color.WhiteSmoke;
                    Item.ForeColor = Color.Black;
                    break;

                case (Colors.Synchronize):
                    Item.BackColor = Color.Chocolate;
                    Item.ForeColor = Color.White;
                    break;

                case (Colors.Insert):
                    Item.BackColor = Color.Chartreuse;
                    Item.ForeColor = Color.Blue;
                    break;

                case (Colors.Corrupt):
                    Item.BackColor = Color.Black;
                    Item.ForeColor = Color.Yellow;
                    break;

                case (Colors.Default):
                    Item.BackColor = Color.White;
                    Item.ForeColor = Color.Black;
                    break;

                default:
                    throw new Exception("Item color undefined!");
            }
        }

        /// <summary>
        /// Without a key, the alternating colours are used rather than Default.
        /// </summary>
        public void SetItemColors(ListViewItem Item)
        {
            SetItemColorsOdd(Item);
        }

        /// <summary>
        /// Rows at an even index (0, 2, ...) get the Odd scheme and the others get Default. A row
        /// not yet added has Index -1, and -1 % 2 is -1, so it gets Default.
        /// </summary>
        public void SetItemColorsOdd(ListViewItem Item)
        {
            if (Item == null) return;

            if (Item.Index % 2 == 0)
                    SetItemColors(Item, Colors.Odd);
                else
                    SetItemColors(Item, Colors.Default);
        }

        /// <summary>
        /// A negative index throws here; an index past the end throws from Items.
        /// </summary>
        public void SetItemColorsOdd(int Index)
        {
            if (0 > Index) throw new Exception ("Item index negative!");

            SetItemColorsOdd(this.Items[Index]);
        }

        /// <summary>
        /// Returns the first column whose header text matches exactly, case included, or -1.
        /// </summary>
        public int getColumnIndex(string Column)
        {
            if (String.IsNullOrEmpty(Column)) return -1;

            for (int Index = 0; Index < this.Columns.Count; Index++)
            {
                if (this.Columns[Index].Text == Column) return Index;
            }

            return -1;
        }

        public String getItemValue(int ItemIndex, string Column)
        {
            return getItemValue(this.Items[ItemIndex], Column);
        }

        /// <summary>
        /// Returns the cell text under the named column, or null for a null item, an empty name or
        /// an unknown column.
        /// </summary>
        public String getItemValue(ListViewItem Item, string Column)
        {
            if (Item == null || String.IsNullOrEmpty(Column)) return null;

            Int32 ColumnIndex = getColumnIndex(Column);

            if (ColumnIndex == -1) return null;

            if (Item.SubItems[ColumnIndex] == null) return null;

            return Item.SubItems[ColumnIndex].Text;
        }

        public void setItemValue(int ItemIndex, string Column, string Value)
        {
            setItemValue(this.Items[ItemIndex], Column, Value);
        }

        public void setItemValue(int ItemIndex, string Column, double value)
        {
            setItemValue(ItemIndex, Column, value.ToString());
        }

        public void setItemValue(int ItemIndex, string Column, int value)
        {
            setItemValue(ItemIndex, Column, value.ToString());
        }

        /// <summary>
        /// Trims the value and turns an empty one into "0", or into a single space for the "type"
        /// column, so a cell is never left empty. A null value or an unknown column throws; a null
        /// item or an empty column name returns without change.
        /// </summary>
        public void setItemValue(ListViewItem Item, string Column, string Value)
        {
            if (Value == null) throw new Exception("setItemValue: parameter Value corrupt!");
            Value = Value.Trim();
            if (Value.Length == 0)
            {
                if (Column == "type")
                    Value = " ";
                else
                    Value = "0";
            }

            if (Item == null || String.IsNullOrEmpty(Column) || String.IsNullOrEmpty(Value)) return;

            Int32 ColumnIndex = getColumnIndex(Column);

            if (ColumnIndex == -1) throw new Exception("Column [" + Column + "] not found");

            Item.SubItems[ColumnIndex].Text = Value;
        }

        /// <summary>
        /// The number is turned into text with the current culture.
        /// </summary>
        public void setItemValue(ListViewItem Item, string Column, double value)
        {
            setItemValue(Item, Column, value.ToString());
        }

        public void setItemValue(ListViewItem Item, string Column, int value)
        {
            setItemValue(Item, Column, value.ToString());
        }

        /// <summary>
        /// Binds only the types a project file holds: its texts and numbers, and the item list
        /// saveItems writes with its sub-items, colours and fonts. Any other type stops the read
        /// before an object of it is built.
        /// </summary>
        public class ItemsBinder : System.Runtime.Serialization.SerializationBinder
        {
            /// <summary>
            /// The non-public nested sub-item style type is found by reflection; if the lookup
            /// fails, the entry is null and is skipped in the loop.
            /// </summary>
            private static readonly Type[] Admitted = { typeof(String), typeof(Int32), typeof(Single), typeof(Boolean), typeof(ArrayList),
                typeof(ListViewItem), typeof(ListViewItem.ListViewSubItem), typeof(ListViewItem.ListViewSubItem).GetNestedType("SubItemStyle", System.Reflection.BindingFlags.NonPublic),
                typeof(Color), typeof(Font), typeof(FontStyle), typeof(GraphicsUnit) };

            /// <summary>
            /// Matches on the full type name alone and ignores the assembly name; any name not in
            /// the list throws, which makes Deserialize fail.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                foreach (Type type in Admitted)
                {
                    if (type != null && type.FullName == typeName) return type;
                }
                throw new System.Runtime.Serialization.SerializationException("Type not admitted in a project file: " + typeName);
            }
        }

        /// <summary>
        /// Writes the rows as one ArrayList holding the item references, so loadItems reads back a
        /// single object with the rows in the same order.
        /// </summary>
        public void saveItems(FileStream fs, BinaryFormatter bf)
        {
            try
            {
                bf.Serialize(fs, new ArrayList(this.Items));
            }
            catch (Exception e)
            {
                throw (e);
            }
        }

        /// <summary>
        /// Reads one ArrayList from the stream at its current position and appends its rows to the
        /// view; existing rows are not cleared. The binder stays set on the passed formatter for
        /// any later calls.
        /// </summary>
        public void loadItems(FileStream fs, BinaryFormatter bf)
        {
            try
            {
                bf.Binder = new ItemsBinder();
                ArrayList ImportList = (ArrayList)bf.Deserialize(fs);

                for (int i = 0; i < ImportList.Count; i++)
                {
                    // Each element must be a ListViewItem; any other admitted type in the list
                    // fails this cast.
                    this.Items.Add((ListViewItem)ImportList[i]);
                }
            }
            catch (Exception e)
            {
                throw (e);
            }
        }

        /// <summary>
        /// Disposes the designer container before the base list view.
        /// </summary>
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
        }
    }
}
