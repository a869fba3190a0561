using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using PSPMCalc;

namespace EvvaVia
{
    /// <summary>
    /// Load cases dialog: a grid bound to LoadsTable (columns Pu, Mu, Mu_x, Mu_y). OK copies the
    /// table rows into Loads, which the analysis reads.
    /// </summary>
    public class FrmLoads : Form
    {
        private readonly List<LoadInput> loads = new List<LoadInput>();
        private DataTable loadsTable;
        private DataGridView grid;
        private Button btnOK;
        private Button btnCancel;

        public FrmLoads()
        {
            InitializeComponent();
            LoadsTable = CreateTable(loads);
        }

        /// <summary>
        /// The load cases the analysis uses.
        /// </summary>
        public List<LoadInput> Loads
        {
            get { return loads; }
        }

        /// <summary>
        /// The table the grid shows and the program saves; setting it rebinds the grid.
        /// </summary>
        public DataTable LoadsTable
        {
            get { return loadsTable; }
            set
            {
                loadsTable = value;
                grid.DataSource = value;
            }
        }

        /// <summary>
        /// Reloads the table and the grid from Loads.
        /// </summary>
        public void RefreshByCriteria()
        {
            LoadsTable = CreateTable(loads);
        }

        /// <summary>
        /// A new table with the columns Pu, Mu, Mu_x, Mu_y and one row per load.
        /// </summary>
        internal static DataTable CreateTable(IEnumerable<LoadInput> source)
        {
            DataTable table = new DataTable("Loads");
            table.Columns.Add("Pu", typeof(double));
            table.Columns.Add("Mu", typeof(double));
            table.Columns.Add("Mu_x", typeof(double));
            table.Columns.Add("Mu_y", typeof(double));
            foreach (LoadInput load in source)
            {
                table.Rows.Add(load.Pu, load.Mu, load.Mu_x, load.Mu_y);
            }
            return table;
        }

        /// <summary>
        /// Opening shows Loads and a blank row to type the next load in; closing without OK drops
        /// the edits.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            RefreshByCriteria();
            if (Visible) loadsTable.Rows.Add();
        }

        /// <summary>
        /// Return ends the row: the first cell of the next row becomes current.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return && grid.ContainsFocus && grid.CurrentCell != null)
            {
                int row = grid.CurrentCell.RowIndex + 1;
                if (grid.EndEdit() && row < grid.Rows.Count) grid.CurrentCell = grid[0, row];
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// A value typed into the blank last row adds the next blank row.
        /// </summary>
        private void grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == loadsTable.Rows.Count - 1) loadsTable.Rows.Add();
        }

        /// <summary>
        /// Empty cells count as 0; rows with all four cells empty are left out.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!grid.EndEdit()) return;
            BindingContext[loadsTable].EndCurrentEdit();
            loads.Clear();
            foreach (DataRow row in loadsTable.Rows)
            {
                if (row.RowState == DataRowState.Deleted) continue;
                double[] v = new double[4];
                bool empty = true;
                for (int i = 0; i < 4; i++)
                {
                    if (row[i] == DBNull.Value) continue;
                    v[i] = Convert.ToDouble(row[i]);
                    empty = false;
                }
                if (!empty) loads.Add(new LoadInput(v[0], v[1], v[2], v[3]));
            }
            DialogResult = DialogResult.OK;
        }

        private void grid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            MessageBox.Show("Enter a number.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            e.Cancel = true;
        }

        private void InitializeComponent()
        {
            grid = new DataGridView();
            btnOK = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)grid).BeginInit();
            SuspendLayout();
            grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grid.Location = new Point(12, 12);
            grid.Size = new Size(460, 300);
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // Mono's new row of a bound grid loses and misplaces rows; a blank last row stands in.
            grid.AllowUserToAddRows = false;
            grid.DataError += grid_DataError;
            grid.CellValueChanged += grid_CellValueChanged;
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Text = "OK";
            btnOK.Location = new Point(316, 324);
            btnOK.Size = new Size(75, 25);
            btnOK.Click += btnOK_Click;
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Text = "Cancel";
            btnCancel.Location = new Point(397, 324);
            btnCancel.Size = new Size(75, 25);
            btnCancel.DialogResult = DialogResult.Cancel;
            ClientSize = new Size(484, 361);
            Controls.AddRange(new Control[] { grid, btnOK, btnCancel });
            CancelButton = btnCancel;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Loads";
            ((System.ComponentModel.ISupportInitialize)grid).EndInit();
            ResumeLayout(false);
        }
    }
}
