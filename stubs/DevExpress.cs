// Stand-in for the DevExpress WinForms controls that the notice screen uses (SimpleButton, and
// GridControl with its GridView and GridColumns): no registry here serves DevExpress. Own code,
// written from the screen's calls, on plain WinForms; only the members the screen uses.
namespace DevExpress.Utils
{
    using System.Drawing;

    public enum HorzAlignment { Default, Center }

    public enum EditorShowMode { Default, MouseDownFocused }

    public class AppearanceObject
    {
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, Flat }
}

namespace DevExpress.XtraEditors
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Controls;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A button showing its Appearance where the matching Use… option is set; the Appearance font
    /// is the control's font.
    /// </summary>
    public class SimpleButton : Button
    {
        private BorderStyles buttonStyle;

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public BorderStyles ButtonStyle
        {
            get { return this.buttonStyle; }
            set { this.buttonStyle = value; base.FlatStyle = (value == BorderStyles.Flat) ? FlatStyle.Flat : FlatStyle.Standard; }
        }

        public override Font Font
        {
            get { return (this.Appearance.Options.UseFont && (this.Appearance.Font != null)) ? this.Appearance.Font : base.Font; }
            set { base.Font = value; this.Appearance.Font = value; }
        }

        public override Color BackColor
        {
            get { return this.Appearance.Options.UseBackColor ? this.Appearance.BackColor : base.BackColor; }
            set { base.BackColor = value; this.Appearance.BackColor = value; }
        }

        public override Color ForeColor
        {
            get { return this.Appearance.Options.UseForeColor ? this.Appearance.ForeColor : base.ForeColor; }
            set { base.ForeColor = value; this.Appearance.ForeColor = value; }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            if (this.Appearance.Options.UseBorderColor)
            {
                base.FlatAppearance.BorderColor = this.Appearance.BorderColor;
            }
            base.OnHandleCreated(e);
        }
    }
}

namespace DevExpress.XtraGrid
{
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class GridSummaryItem
    {
    }

    public class GridColumnSummaryItem : GridSummaryItem
    {
    }

    /// <summary>
    /// Shows the list set as DataSource through its MainView; a mouse press focuses the row under
    /// it before Click is raised.
    /// </summary>
    public class GridControl : Control, ISupportInitialize
    {
        private object dataSource;

        public GridControl()
        {
            base.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            this.BackColor = Color.White;
        }

        public BaseView MainView { get; set; }

        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        public object DataSource
        {
            get { return this.dataSource; }
            set { this.dataSource = value; base.Invalidate(); }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            (this.MainView as GridView)?.Draw(e.Graphics, base.ClientRectangle);
            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            (this.MainView as GridView)?.FocusRowAt(e.Y);
            base.OnMouseDown(e);
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    using DevExpress.Utils;
    using DevExpress.XtraGrid.Views.Base;
    using System.Collections.Generic;

    public class GridColumn
    {
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public string Name { get; set; }
        public ViewOptions OptionsColumn { get; } = new ViewOptions();
        public List<GridSummaryItem> Summary { get; } = new List<GridSummaryItem>();
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; }
        public int Width { get; set; } = 75;
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    using DevExpress.Utils;
    using System.ComponentModel;

    public enum ScrollVisibility { Auto, Never }

    public class BaseView : Component, ISupportInitialize
    {
        public GridControl GridControl { get; set; }
        public string Name { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>
    /// The options the screen sets; this grid is always read-only, with fixed columns, no group
    /// panel, no row indicator and no scroll bar.
    /// </summary>
    public class ViewOptions
    {
        public bool Editable { get; set; }
        public EditorShowMode EditorShowMode { get; set; }
        public bool AllowColumnMoving { get; set; }
        public bool AllowColumnResizing { get; set; }
        public bool AutoFocusNewRow { get; set; }
        public bool ShowGroupPanel { get; set; }
        public bool ShowIndicator { get; set; }
        public bool ReadOnly { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.Utils;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public enum DrawFocusRectStyle { Default, RowFullFocus }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance)
        {
            this.RowHandle = rowHandle;
            this.Column = column;
            this.Appearance = appearance;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public AppearanceObject Appearance { get; }
    }

    public class GridViewAppearances
    {
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
    }

    /// <summary>
    /// Rows are the items of the grid's DataSource list, read as drawn, so row handles are list
    /// indexes; columns are the visible GridColumns sharing the width in proportion to Width.
    /// </summary>
    public class GridView : BaseView
    {
        private int focusedRowHandle;
        private int topRow;

        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public int ColumnPanelRowHeight { get; set; } = 25;
        public List<GridColumn> Columns { get; } = new List<GridColumn>();
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public ViewOptions OptionsBehavior { get; } = new ViewOptions();
        public ViewOptions OptionsCustomization { get; } = new ViewOptions();
        public ViewOptions OptionsNavigation { get; } = new ViewOptions();
        public ViewOptions OptionsView { get; } = new ViewOptions();
        public int RowHeight { get; set; } = 20;
        public ScrollVisibility VertScrollVisibility { get; set; }

        public event RowCellStyleEventHandler RowCellStyle;

        private IList Rows
        {
            get { return (base.GridControl?.DataSource as IList) ?? new object[0]; }
        }

        /// <summary>
        /// A handle outside the rows is brought to the nearest row.
        /// </summary>
        public int FocusedRowHandle
        {
            get { return this.focusedRowHandle; }
            set { this.focusedRowHandle = Math.Max(0, Math.Min(value, this.Rows.Count - 1)); base.GridControl?.Invalidate(); }
        }

        public void RefreshData()
        {
            this.FocusedRowHandle = this.focusedRowHandle;
        }

        internal void FocusRowAt(int y)
        {
            int row = this.topRow + ((y - this.ColumnPanelRowHeight) / this.RowHeight);
            if ((y >= this.ColumnPanelRowHeight) && (row < this.Rows.Count))
            {
                this.FocusedRowHandle = row;
            }
        }

        internal void Draw(Graphics g, Rectangle bounds)
        {
            IList rows = this.Rows;
            List<GridColumn> columns = this.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
            int totalWidth = Math.Max(1, columns.Sum(c => c.Width));
            int shownRows = Math.Max(1, (bounds.Height - this.ColumnPanelRowHeight) / this.RowHeight);
            // Scrolls so the focused row is shown.
            this.topRow = Math.Max(Math.Min(this.topRow, this.focusedRowHandle), this.focusedRowHandle - shownRows + 1);
            int x = 0;
            foreach (GridColumn column in columns)
            {
                int width = (bounds.Width * column.Width) / totalWidth;
                this.DrawCell(g, new Rectangle(x, 0, width, this.ColumnPanelRowHeight), column.Caption, column.AppearanceHeader, SystemColors.Control);
                for (int i = this.topRow; (i < rows.Count) && (i <= this.topRow + shownRows); i++)
                {
                    AppearanceObject appearance = new AppearanceObject { BackColor2 = (i == this.focusedRowHandle) ? this.Appearance.FocusedCell.BackColor2 : Color.White };
                    this.RowCellStyle?.Invoke(this, new RowCellStyleEventArgs(i, column, appearance));
                    object value = TypeDescriptor.GetProperties(rows[i])[column.FieldName ?? string.Empty]?.GetValue(rows[i]);
                    Rectangle cell = new Rectangle(x, this.ColumnPanelRowHeight + ((i - this.topRow) * this.RowHeight), width, this.RowHeight);
                    this.DrawCell(g, cell, Convert.ToString(value), column.AppearanceCell, appearance.BackColor2);
                }
                x += width;
            }
        }

        private void DrawCell(Graphics g, Rectangle cell, string text, AppearanceObject style, Color back)
        {
            using (SolidBrush brush = new SolidBrush(back))
            {
                g.FillRectangle(brush, cell);
            }
            g.DrawRectangle(Pens.LightGray, cell.X, cell.Y, cell.Width - 1, cell.Height - 1);
            bool center = style.Options.UseTextOptions && (style.TextOptions.HAlignment == HorzAlignment.Center);
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | (center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left);
            TextRenderer.DrawText(g, text, style.Options.UseFont ? style.Font : base.GridControl.Font, cell, Color.Black, flags);
        }
    }
}
