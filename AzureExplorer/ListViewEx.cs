using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AzureExplorer
{
    /// <summary>
    /// A ListView that keeps embedded controls, such as progress bars, over their cells. A cell is
    /// found again from its row's item and its column whenever the list lays out (rows inserted or
    /// removed, resizing) or the application goes idle (after scrolling, which raises no event
    /// under Mono), so each control follows its row.
    /// </summary>
    public class ListViewEx : ListView
    {
        private sealed class EmbeddedControl
        {
            public Control Control;
            public int Column;
            public ListViewItem Item;
        }

        private readonly List<EmbeddedControl> embeddedControls = new List<EmbeddedControl>();
        /// <summary>
        /// The top of the first row while the list is scrolled to the top, that is the header's
        /// height.
        /// </summary>
        private int headerBottom;

        public ListViewEx()
        {
            Application.Idle += Application_Idle;
        }

        /// <summary>
        /// The control fills the cell of the item now at <paramref name="row"/>, wherever that
        /// item moves.
        /// </summary>
        public void AddEmbeddedControl(Control control, int column, int row)
        {
            embeddedControls.Add(new EmbeddedControl { Control = control, Column = column, Item = Items[row] });
            Controls.Add(control);
            PlaceEmbeddedControls();
        }

        /// <summary>
        /// Null when no control is embedded in the item's row.
        /// </summary>
        public Control GetEmbeddedControl(ListViewItem item)
        {
            EmbeddedControl found = embeddedControls.Find(ec => ec.Item == item);
            return found == null ? null : found.Control;
        }

        public void RemoveEmbeddedControl(Control control)
        {
            embeddedControls.RemoveAll(ec => ec.Control == control);
            Controls.Remove(control);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            PlaceEmbeddedControls();
        }

        protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            PlaceEmbeddedControls();
        }

        protected override void Dispose(bool disposing)
        {
            Application.Idle -= Application_Idle;
            base.Dispose(disposing);
        }

        private void Application_Idle(object sender, EventArgs e)
        {
            PlaceEmbeddedControls();
        }

        /// <summary>
        /// The row's bounds narrowed to the column, after the columns shown left of it.
        /// </summary>
        private Rectangle GetCellBounds(EmbeddedControl ec)
        {
            Rectangle cell = ec.Item.Bounds;
            ColumnHeader column = Columns[ec.Column];
            foreach (ColumnHeader header in Columns)
                if (header.DisplayIndex < column.DisplayIndex)
                    cell.X += header.Width;
            cell.Width = column.Width;
            return cell;
        }

        /// <summary>
        /// A control whose row is gone, scrolled under the header or not wholly in the client area
        /// is moved out of sight above the list rather than hidden: under Mono a child control
        /// shown again is stacked below the list's own rows.
        /// </summary>
        private void PlaceEmbeddedControls()
        {
            if (embeddedControls.Count == 0)
                return;
            ListViewItem topItem = TopItem;
            if (topItem != null && topItem.Index == 0)
                headerBottom = topItem.Bounds.Top;
            foreach (EmbeddedControl ec in embeddedControls)
            {
                Rectangle cell = ec.Item.ListView == this ? GetCellBounds(ec) : new Rectangle(Point.Empty, ec.Control.Size);
                if (ec.Item.ListView != this || cell.Top < headerBottom || cell.Bottom > ClientSize.Height)
                    cell.Y = -cell.Height;
                ec.Control.Bounds = cell;
            }
        }
    }
}
