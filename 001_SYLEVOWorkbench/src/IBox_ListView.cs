/*
 * Presets a ListView as a read-only details table: full-row selection, grid lines, no sorting, no
 * label editing, no column reordering and no check boxes. Four fixed columns are added in the
 * constructor after the designer container is set up.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace SYLEVO_Workbench
{
    // to store settings and ListViewItems
    public class IBox_ListView : ListView
    {
        
        private System.ComponentModel.IContainer components;

        // all headers
        public class Column
        {
            /// <summary>
            /// Header texts of the columns; their order in the constructor fixes subitem positions
            /// 0 to 3 of each row.
            /// </summary>
            public const String Lp = "Lp";
            public const String Frame = "Frame";
            public const String Duration = "Duration";
            public const String Text = "Text";
        }

        public IBox_ListView()
        {
            InitializeComponent();

            View = View.Details;
            LabelEdit = false;
            AllowColumnReorder = false;
            CheckBoxes = false;
            FullRowSelect = true;
            GridLines = true;
            Sorting = SortOrder.None;

            Columns.Add(Column.Lp, 40, HorizontalAlignment.Left);
            Columns.Add(Column.Frame, 40, HorizontalAlignment.Center);
            Columns.Add(Column.Duration, 80, HorizontalAlignment.Left);
            Columns.Add(Column.Text, 80, HorizontalAlignment.Left);
        }

        /// <summary>
        /// Disposes the designer container only when called through Dispose rather than a
        /// finalizer, then lets ListView release the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion


    }
}
