/*
 * Shows the notices sent to the configured store for a chosen period, lists them in a grid, and
 * displays the focused notice's content in a web browser while marking it read in the database.
 * The constructor records the design size, stamps every control's geometry into its Tag, binds the
 * grid to the shared notices list and loads it. getNotice refills that list and hands off to
 * getContent, which treats the grid's focused row handle as an index into the list. Resizing
 * rescales every tagged control from those stamps, and the back button updates the notify screen
 * before closing.
 */
namespace Notice
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using NLog;
    using PosCommons.CommonMethod;
    using PosCommons.Database;
    using PosCommons.Model.NoticeModel;
    using PosCommons.MQ;
    using PosCommons.Moudule;
    using PosCommons.UI;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    public class NoticeWin : BaseForm
    {
        private BaseMainForm FormBase;
        /// <summary>
        /// designWidth and designHeight keep the form size captured right after InitializeComponent;
        /// NoticeWin_Resize divides the current size by them to get scale factors.
        /// </summary>
        private float designWidth;
        private float designHeight;
        private SoundButton Confirm;
        private Label label3;
        private SoundButton backHome;
        private Label label2;
        private DateTimePicker dateTimePicker1;
        private Label label1;
        private SoundButton Up;
        private SoundButton Down;
        public GridControl noticeList;
        public GridView noticeData;
        public GridColumn gridColumn1;
        private GridColumn gridColumn2;
        private WebBrowser webBrowser1;
        private TimeLable time1;
        /// <summary>
        /// Read once when the form is created; a null value becomes an empty string when it is
        /// escaped in getNotice.
        /// </summary>
        private string storeId = SystemCommon.getStringSystemParam("PRODUCT_STORE_ID");
        /// <summary>
        /// This instance is the grid's DataSource, so it is cleared and refilled in place rather
        /// than replaced. Row handles are used directly as indexes into it.
        /// </summary>
        private List<NoticeModel> notices = new List<NoticeModel>();
        private Logger logger = LogManager.GetCurrentClassLogger();
        private IContainer components = null;

        public NoticeWin()
        {
            this.InitializeComponent();
            this.designWidth = base.Width;
            this.designHeight = base.Height;
            // Must run before any Resize, because setControls skips controls whose Tag is null.
            this.setTag(this);
            this.noticeList.DataSource = this.notices;
            this.getNotice();
        }

        private void Confirm_Click(object sender, EventArgs e)
        {
            this.getNotice();
        }

        private void DetailDown_Click(object sender, EventArgs e)
        {
            if (this.notices.Count > 0)
            {
                // From row 1 of three notices, focus moves to row 2. getContent then shows
                // whatever row the grid reports as focused.
                int focusedRowHandle = this.noticeData.FocusedRowHandle;
                if (focusedRowHandle != this.notices.Count)
                {
                    if (focusedRowHandle < (this.notices.Count + 1))
                    {
                        this.noticeData.FocusedRowHandle = focusedRowHandle + 1;
                    }
                    this.getContent();
                }
            }
        }

        private void DetailUp_Click(object sender, EventArgs e)
        {
            if (this.notices.Count > 0)
            {
                int focusedRowHandle = this.noticeData.FocusedRowHandle;
                // At row 0 nothing happens; from row 2, focus moves to row 1 and that notice is
                // shown.
                if (focusedRowHandle != 0)
                {
                    if ((focusedRowHandle <= this.notices.Count) && (focusedRowHandle > 0))
                    {
                        this.noticeData.FocusedRowHandle = focusedRowHandle - 1;
                    }
                    this.getContent();
                }
            }
        }

        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            // Only the picked day is compared: the picker keeps a time of day, and converting the
            // short date string gives today's midnight.
            if (this.dateTimePicker1.Value.Date > Convert.ToDateTime(DateTime.Now.ToShortDateString()))
            {
                // Setting Value raises ValueChanged again. The nested call passes the date check
                // and reloads the list before this call continues.
                this.dateTimePicker1.Value = Convert.ToDateTime(DateTime.Now.ToShortDateString());
                NewMessageDialog.showDialog("提示信息", NewMessageDialog.MessageDialogStyle.Warning, "请选择不晚于今日的日期！");
            }
            this.getNotice();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void getContent()
        {
            DataBase dataBase = new DataBase();
            if (this.notices.Count > 0)
            {
                int focusedRowHandle = this.noticeData.FocusedRowHandle;
                // The stored content is rendered as an HTML document.
                this.webBrowser1.DocumentText = this.notices[focusedRowHandle].content;
                if (this.notices[focusedRowHandle].status != "read")
                {
                    // Single quotes are doubled so the id stays inside the quoted SQL literal.
                    string messageId = (this.notices[focusedRowHandle].messageId ?? string.Empty).Replace("'", "''");
                    string sql = "UPDATE MEMBER_MESSAGE SET STATUS = 'read', IS_SYNC = '0' WHERE MESSAGE_ID = '" + messageId + "'";
                    int updatedRows = dataBase.update(sql);
                    // Only exactly one updated row counts as success. Otherwise the in-memory
                    // status stays unread, so the row keeps its highlight.
                    if (updatedRows == 1)
                    {
                        this.notices[focusedRowHandle].status = "read";
                        this.notices[focusedRowHandle].readStatus = "已读";
                        // The row is refocused before refreshing so the selection stays on the
                        // notice just read.
                        this.noticeData.FocusedRowHandle = focusedRowHandle;
                        this.noticeData.RefreshData();
                    }
                    else
                    {
                        NewMessageDialog.showDialog("提示信息", NewMessageDialog.MessageDialogStyle.Question, "已读状态改写失败！");
                    }
                }
            }
        }

        private void getNotice()
        {
            try
            {
                // Cleared in place so the grid's binding keeps pointing at the same list.
                this.notices.Clear();
                DataBase dataBase = new DataBase();
                DateTime startDate = this.dateTimePicker1.Value;
                DateTime today = Convert.ToDateTime(DateTime.Now.ToShortDateString());
                string safeStoreId = (this.storeId ?? string.Empty).Replace("'", "''");
                StringBuilder builder = new StringBuilder();
                // The WHERE conditions on mm columns drop template rows that have no matching
                // message, so only matched pairs come back.
                builder.Append("SELECT mm.MESSAGE_ID , mm.STATUS, mmt.MESSAGE_TITLE , mmt.MESSAGE_CONTENT FROM MEMBER_MESSAGE mm RIGHT JOIN MEMBER_MESSAGE_TEMPLATE mmt ON mmt.TEMPLATE_ID = mm.TEMPLATE_ID");
                // The upper bound is tomorrow's date, so notices sent today are included. If today
                // is day D and the picker shows day D-3, the range is D-3 to D+1. Both bounds use
                // the current culture's short date format.
                builder.Append(" WHERE mmt.MESSAGE_TYPE = 'pos'   and mm.TEMPLATE_ID=mmt.TEMPLATE_ID AND mm.SEND_TIME BETWEEN '" + startDate.ToShortDateString() + "' AND '" + today.AddDays(1).ToShortDateString() + "' AND mm.TARGET_ID = '" + safeStoreId + "'");
                DataTable dataTable = dataBase.GetDataTable(builder.ToString());
                if (dataTable != null)
                {
                    for (int i = 0; i < dataTable.Rows.Count; i++)
                    {
                        NoticeModel item = new NoticeModel {
                            messageId = dataTable.Rows[i]["MESSAGE_ID"].ToString(),
                            title = dataTable.Rows[i]["MESSAGE_TITLE"].ToString(),
                            content = dataTable.Rows[i]["MESSAGE_CONTENT"].ToString(),
                            status = dataTable.Rows[i]["STATUS"].ToString()
                        };
                        // Any status other than "read", including an empty one from a null column,
                        // shows as unread.
                        item.readStatus = (item.status != "read") ? "未读" : "已读";
                        this.notices.Add(item);
                    }
                    this.noticeData.RefreshData();
                    // Focusing row 0 before getContent makes the first notice show and be marked
                    // read right after loading.
                    this.noticeData.FocusedRowHandle = 0;
                    if (this.notices.Count > 0)
                    {
                        this.getContent();
                    }
                }
                else
                {
                    // Only a null table reaches this; an empty table just leaves the list empty
                    // without a message.
                    NewMessageDialog.showDialog("提示信息", NewMessageDialog.MessageDialogStyle.Warning, "暂无通知信息！");
                }
            }
            catch (Exception exception)
            {
                this.logger.Error("NoticeWin getNotice:" + exception.Message + "获取导致当前异常的示例：" + exception.InnerException);
                TipsDialog.show("提示信息", "获取通知信息失败！");
                // The tips dialog is given a count of 3 and its timer is started.
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }

        private void InitializeComponent()
        {
            this.Confirm = new SoundButton();
            this.label3 = new Label();
            this.backHome = new SoundButton();
            this.label2 = new Label();
            this.dateTimePicker1 = new DateTimePicker();
            this.label1 = new Label();
            this.Up = new SoundButton();
            this.Down = new SoundButton();
            this.noticeList = new GridControl();
            this.noticeData = new GridView();
            this.gridColumn1 = new GridColumn();
            this.gridColumn2 = new GridColumn();
            this.webBrowser1 = new WebBrowser();
            this.time1 = new TimeLable();
            ((ISupportInitialize) this.noticeList).BeginInit();
            ((ISupportInitialize) this.noticeData).BeginInit();
            base.SuspendLayout();
            this.Confirm.Appearance.BackColor = Color.FromArgb(0x68, 0x83, 0xf4);
            this.Confirm.Appearance.BorderColor = Color.FromArgb(0x68, 0x83, 0xf4);
            this.Confirm.Appearance.Font = new Font("微软雅黑", 13f, FontStyle.Bold);
            this.Confirm.Appearance.ForeColor = Color.White;
            this.Confirm.Appearance.Options.UseBackColor = true;
            this.Confirm.Appearance.Options.UseBorderColor = true;
            this.Confirm.Appearance.Options.UseFont = true;
            this.Confirm.Appearance.Options.UseForeColor = true;
            this.Confirm.ButtonStyle = BorderStyles.Flat;
            this.Confirm.Location = new Point(0x1c7, 0x31);
            this.Confirm.Margin = new Padding(0);
            this.Confirm.Name = "Confirm";
            this.Confirm.Size = new Size(90, 50);
            this.Confirm.TabIndex = 0x8b;
            this.Confirm.TabStop = false;
            this.Confirm.Text = "刷  新";
            this.Confirm.Click += new EventHandler(this.Confirm_Click);
            this.label3.BackColor = Color.FromArgb(0x60, 0x5d, 0xea);
            this.label3.Font = new Font("微软雅黑", 16f, FontStyle.Bold);
            this.label3.ForeColor = SystemColors.ButtonFace;
            this.label3.Location = new Point(0, 0);
            this.label3.Margin = new Padding(0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(600, 0x2d);
            this.label3.TabIndex = 0x8d;
            this.label3.Text = "通  知";
            this.label3.TextAlign = ContentAlignment.MiddleLeft;
            this.backHome.Appearance.BackColor = Color.FromArgb(0x60, 0x5d, 0xea);
            this.backHome.Appearance.BorderColor = Color.FromArgb(0x60, 0x5d, 0xea);
            this.backHome.Appearance.Font = new Font("微软雅黑", 18f, FontStyle.Bold);
            this.backHome.Appearance.ForeColor = Color.White;
            this.backHome.Appearance.Options.UseBackColor = true;
            this.backHome.Appearance.Options.UseBorderColor = true;
            this.backHome.Appearance.Options.UseFont = true;
            this.backHome.Appearance.Options.UseForeColor = true;
            this.backHome.ButtonStyle = BorderStyles.Flat;
            this.backHome.Location = new Point(600, 0);
            this.backHome.Margin = new Padding(0);
            this.backHome.Name = "backHome";
            this.backHome.Size = new Size(200, 0x2d);
            this.backHome.TabIndex = 0xaa;
            this.backHome.TabStop = false;
            this.backHome.Text = "返回主页";
            this.backHome.Click += new EventHandler(this.cancel_Click);
            this.label2.Font = new Font("微软雅黑", 12f);
            this.label2.Location = new Point(0x10a, 0x37);
            this.label2.Margin = new Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x80, 40);
            this.label2.TabIndex = 0xad;
            this.label2.Text = "开始至今的通知";
            this.label2.TextAlign = ContentAlignment.MiddleLeft;
            this.dateTimePicker1.CalendarFont = new Font("微软雅黑", 12f);
            this.dateTimePicker1.Font = new Font("微软雅黑", 12f);
            this.dateTimePicker1.Location = new Point(0x4a, 0x3d);
            this.dateTimePicker1.Margin = new Padding(0);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new Size(0xbb, 0x1d);
            this.dateTimePicker1.TabIndex = 0xac;
            this.dateTimePicker1.ValueChanged += new EventHandler(this.dateTimePicker1_ValueChanged);
            this.label1.Font = new Font("微软雅黑", 12f);
            this.label1.Location = new Point(0, 0x37);
            this.label1.Name = "label1";
            this.label1.Size = new Size(70, 40);
            this.label1.TabIndex = 0xab;
            this.label1.Text = "选择从";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            this.Up.Appearance.BackColor = Color.FromArgb(0x68, 0x83, 0xf4);
            this.Up.Appearance.BorderColor = Color.FromArgb(0x68, 0x83, 0xf4);
            this.Up.Appearance.Font = new Font("微软雅黑", 13f, FontStyle.Bold);
            this.Up.Appearance.ForeColor = Color.White;
            this.Up.Appearance.Options.UseBackColor = true;
            this.Up.Appearance.Options.UseBorderColor = true;
            this.Up.Appearance.Options.UseFont = true;
            this.Up.Appearance.Options.UseForeColor = true;
            this.Up.ButtonStyle = BorderStyles.Flat;
            this.Up.Location = new Point(270, 0x93);
            this.Up.Margin = new Padding(0);
            this.Up.Name = "Up";
            this.Up.Size = new Size(90, 0x41);
            this.Up.TabIndex = 140;
            this.Up.TabStop = false;
            this.Up.Text = "上 翻";
            this.Up.Click += new EventHandler(this.DetailUp_Click);
            this.Down.Appearance.BackColor = Color.FromArgb(0x68, 0x83, 0xf4);
            this.Down.Appearance.BorderColor = Color.FromArgb(0x68, 0x83, 0xf4);
            this.Down.Appearance.Font = new Font("微软雅黑", 13f, FontStyle.Bold);
            this.Down.Appearance.ForeColor = Color.White;
            this.Down.Appearance.Options.UseBackColor = true;
            this.Down.Appearance.Options.UseBorderColor = true;
            this.Down.Appearance.Options.UseFont = true;
            this.Down.Appearance.Options.UseForeColor = true;
            this.Down.ButtonStyle = BorderStyles.Flat;
            this.Down.Location = new Point(270, 0x114);
            this.Down.Margin = new Padding(0);
            this.Down.Name = "Down";
            this.Down.Size = new Size(90, 0x41);
            this.Down.TabIndex = 0x8d;
            this.Down.TabStop = false;
            this.Down.Text = "下 翻";
            this.Down.Click += new EventHandler(this.DetailDown_Click);
            this.noticeList.Cursor = Cursors.Default;
            this.noticeList.Font = new Font("微软雅黑", 9f);
            this.noticeList.Location = new Point(0, 0x73);
            this.noticeList.MainView = this.noticeData;
            this.noticeList.Margin = new Padding(0);
            this.noticeList.Name = "noticeList";
            this.noticeList.Size = new Size(270, 0x1e2);
            this.noticeList.TabIndex = 0xaf;
            this.noticeList.ViewCollection.AddRange(new BaseView[] { this.noticeData });
            this.noticeList.Click += new EventHandler(this.noticeList_Click);
            this.noticeData.Appearance.FocusedCell.BackColor2 = Color.FromArgb(0xc0, 0xff, 0xff);
            this.noticeData.ColumnPanelRowHeight = 0x23;
            this.noticeData.Columns.AddRange(new GridColumn[] { this.gridColumn1, this.gridColumn2 });
            this.noticeData.FocusRectStyle = DrawFocusRectStyle.RowFullFocus;
            this.noticeData.GridControl = this.noticeList;
            this.noticeData.Name = "noticeData";
            this.noticeData.OptionsBehavior.Editable = false;
            this.noticeData.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDownFocused;
            this.noticeData.OptionsCustomization.AllowColumnMoving = false;
            this.noticeData.OptionsCustomization.AllowColumnResizing = false;
            this.noticeData.OptionsNavigation.AutoFocusNewRow = true;
            this.noticeData.OptionsView.ShowGroupPanel = false;
            this.noticeData.OptionsView.ShowIndicator = false;
            this.noticeData.RowHeight = 0x19;
            this.noticeData.VertScrollVisibility = ScrollVisibility.Never;
            this.noticeData.RowCellStyle += new RowCellStyleEventHandler(this.noticeData_RowCellStyle);
            this.gridColumn1.AppearanceCell.Font = new Font("微软雅黑", 12f);
            this.gridColumn1.AppearanceCell.Options.UseFont = true;
            this.gridColumn1.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn1.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Default;
            this.gridColumn1.AppearanceHeader.Font = new Font("微软雅黑", 12f);
            this.gridColumn1.AppearanceHeader.Options.UseFont = true;
            this.gridColumn1.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn1.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumn1.Caption = "通知";
            this.gridColumn1.FieldName = "title";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.ReadOnly = true;
            this.gridColumn1.Summary.AddRange(new GridSummaryItem[] { new GridColumnSummaryItem() });
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 0xaf;
            this.gridColumn2.AppearanceCell.Font = new Font("微软雅黑", 13f);
            this.gridColumn2.AppearanceCell.Options.UseFont = true;
            this.gridColumn2.AppearanceHeader.Font = new Font("微软雅黑", 12f);
            this.gridColumn2.AppearanceHeader.Options.UseFont = true;
            this.gridColumn2.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn2.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumn2.Caption = "状态";
            this.gridColumn2.FieldName = "readStatus";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            this.gridColumn2.Width = 50;
            this.webBrowser1.Location = new Point(360, 0x73);
            this.webBrowser1.Margin = new Padding(0);
            this.webBrowser1.MinimumSize = new Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new Size(440, 0x1e2);
            this.webBrowser1.TabIndex = 0xb0;
            this.time1.BackColor = Color.FromArgb(0x60, 0x5d, 0xea);
            this.time1.Font = new Font("微软雅黑", 11f, FontStyle.Bold);
            this.time1.ForeColor = Color.White;
            this.time1.Location = new Point(0x124, 9);
            this.time1.Margin = new Padding(0);
            this.time1.Name = "time1";
            this.time1.RightToLeft = RightToLeft.No;
            this.time1.Size = new Size(260, 0x1d);
            this.time1.TabIndex = 0xda;
            base.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            base.ClientSize = new Size(800, 600);
            base.Controls.Add(this.time1);
            base.Controls.Add(this.webBrowser1);
            base.Controls.Add(this.noticeList);
            base.Controls.Add(this.Down);
            base.Controls.Add(this.Up);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.dateTimePicker1);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.backHome);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.Confirm);
            this.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Margin = new Padding(3, 4, 3, 4);
            base.Name = "NoticeWin";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.Manual;
            this.Text = "NoticeWin";
            base.WindowState = FormWindowState.Maximized;
            this.Resize += new EventHandler(this.NoticeWin_Resize);
            ((ISupportInitialize) this.noticeList).EndInit();
            ((ISupportInitialize) this.noticeData).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// The loop finds the list index equal to this cell's row handle. Cells of unread rows get
        /// a red second background color.
        /// </summary>
        private void noticeData_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            for (int i = 0; i < this.notices.Count; i++)
            {
                if ((this.notices[i].status != "read") && (e.RowHandle == i))
                {
                    e.Appearance.BackColor2 = Color.FromArgb(0xff, 0x80, 0x80);
                }
            }
        }

        private void noticeList_Click(object sender, EventArgs e)
        {
            this.getContent();
        }

        private void NoticeWin_Resize(object sender, EventArgs e)
        {
            // With a design size of 800x600 and a window of 1600x900, newx is 2 and newy is 1.5.
            float newx = base.Width / this.designWidth;
            float newy = base.Height / this.designHeight;
            this.setControls(newx, newy, this);
        }

        /// <summary>
        /// Each Tag holds "width;height;left;top;fontSize" from setTag. Sizes and positions scale
        /// by their own axis, and font size by the vertical factor only. For label3
        /// ("600;45;0;0;16") at 2 and 1.5, the width is 1200, the height rounds 67.5 to 68, and the
        /// font becomes 24. Any exception is logged and ends the pass for the remaining controls at
        /// that level.
        /// </summary>
        private void setControls(float newx, float newy, Control cons)
        {
            try
            {
                foreach (Control control in cons.Controls)
                {
                    if (control.Tag != null)
                    {
                        string[] geometry = control.Tag.ToString().Split(';');
                        control.Width = Convert.ToInt32(Convert.ToSingle(geometry[0]) * newx);
                        control.Height = Convert.ToInt32(Convert.ToSingle(geometry[1]) * newy);
                        control.Left = Convert.ToInt32(Convert.ToSingle(geometry[2]) * newx);
                        control.Top = Convert.ToInt32(Convert.ToSingle(geometry[3]) * newy);
                        float fontSize = Convert.ToSingle(geometry[4]) * newy;
                        control.Font = new Font(control.Font.Name, fontSize, control.Font.Style, control.Font.Unit);
                        if (control.Controls.Count > 0)
                        {
                            // Child controls are rescaled only when their parent carries a Tag.
                            this.setControls(newx, newy, control);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                this.logger.Error("setControls:" + exception.Message + "获取导致当前异常的示例：" + exception.InnerException);
            }
        }

        /// <summary>
        /// Records each control's original size, position and font size recursively. setControls
        /// later scales these recorded values, not the current ones, so repeated resizes do not
        /// compound.
        /// </summary>
        private void setTag(Control cons)
        {
            foreach (Control control in cons.Controls)
            {
                control.Tag = control.Width + ";" + control.Height + ";" + control.Left + ";" + control.Top + ";" + control.Font.Size;
                if (control.Controls.Count > 0)
                {
                    this.setTag(control);
                }
            }
        }

        private void cancel_Click(object sender, EventArgs e)
        {
            // A single shared notify screen is shown or hidden depending on the query result. It
            // refreshes its message count before this form closes.
            MQNotifyScreen instance = MQNotifyScreen.getInstance();
            if (instance.queryProducStoreNotifyMessage())
            {
                instance.Show();
            }
            else
            {
                instance.Visible = false;
            }
            instance.showMessageNum();
            base.Close();
        }
    }
}
