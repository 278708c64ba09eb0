using System;
using System.Diagnostics;
using System.Windows.Forms;
using CloudHelper;
using CloudHelper.Azure;

namespace AzureExplorer
{
    /// <summary>
    /// Edits the view model's property rows in a grid; OK puts the rebuilt entity in
    /// _GenericEntity, Cancel leaves it null.
    /// </summary>
    public partial class EntityProperty : Form
    {
        /// <summary>
        /// The entity list's columns, set by the caller; the view model already holds a row for
        /// each column of the last query.
        /// </summary>
        public ListView.ColumnHeaderCollection DataColumns;
        public GenericEntity _GenericEntity;
        private EntityViewModel _ViewModel;

        /// <param name="mode">"New" or "edit"</param>
        public EntityProperty(string mode, EntityViewModel viewModel)
        {
            InitializeComponent();
            _ViewModel = viewModel;
            this.Text = mode == "New" ? "New Entity" : "Edit Entity " + viewModel.DisplayName;
        }

        private void AddType(string type)
        {
            if (type != null && !colType.Items.Contains(type))
                colType.Items.Add(type);
        }

        /// <summary>
        /// Each row keeps its Property in Tag; names of existing rows are fixed.
        /// </summary>
        private void EntityProperty_Load(object sender, EventArgs e)
        {
            try
            {
                // The types offered are those Column.StandardType gives for the kinds of value a
                // table holds.
                foreach (object sample in new object[] { "", 0, 0L, 0.0, false, DateTime.Now, Guid.Empty, new byte[0] })
                    AddType(Column.StandardType(sample));
                foreach (Property property in _ViewModel.Properties)
                {
                    AddType(property.PropertyType);
                    DataGridViewRow row = dgvProperties.Rows[dgvProperties.Rows.Add(property.PropertyName, property.PropertyType, property.PropertyValue)];
                    row.Tag = property;
                    row.Cells[colName.Index].ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new StackTrace().GetFrame(0).GetMethod().Name);
            }
        }

        private void dgvProperties_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
        {
            e.Row.Cells[colType.Index].Value = Column.StandardType("");
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                dgvProperties.EndEdit();
                foreach (DataGridViewRow row in dgvProperties.Rows)
                {
                    if (row.IsNewRow)
                        continue;
                    string type = row.Cells[colType.Index].Value as string;
                    string value = Convert.ToString(row.Cells[colValue.Index].Value);
                    Property property = row.Tag as Property;
                    if (property == null)
                    {
                        _ViewModel.Properties.Add(new Property(Convert.ToString(row.Cells[colName.Index].Value), type, value));
                    }
                    else
                    {
                        property.PropertyType = type;
                        property.PropertyValue = value;
                    }
                }
                _GenericEntity = _ViewModel.UpdatedEntity;
                this.Close();
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new StackTrace().GetFrame(0).GetMethod().Name);
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
