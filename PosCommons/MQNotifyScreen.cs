namespace PosCommons.MQ
{
    using MySqlConnector;
    using PosCommons.CommonMethod;
    using PosCommons.Database;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The shared notification screen in the corner of the display: the number of the store's
    /// unread notices.
    /// </summary>
    public class MQNotifyScreen : Form
    {
        private static MQNotifyScreen instance;
        private Label messageNum = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, ForeColor = Color.White };
        private int unreadCount;

        private MQNotifyScreen()
        {
            base.Controls.Add(this.messageNum);
            this.BackColor = Color.FromArgb(0x60, 0x5d, 0xea);
            this.Font = new Font("微软雅黑", 12f, FontStyle.Bold);
            base.FormBorderStyle = FormBorderStyle.None;
            base.ShowInTaskbar = false;
            base.TopMost = true;
            base.StartPosition = FormStartPosition.Manual;
            base.Size = new Size(240, 60);
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            base.Location = new Point(area.Right - base.Width, area.Bottom - base.Height);
        }

        public static MQNotifyScreen getInstance()
        {
            if ((instance == null) || instance.IsDisposed)
            {
                instance = new MQNotifyScreen();
            }
            return instance;
        }

        /// <summary>
        /// Counts the store's unread 'pos' notices (a NULL status is unread); true while any remain.
        /// </summary>
        public bool queryProducStoreNotifyMessage()
        {
            string sql = "SELECT COUNT(*) FROM MEMBER_MESSAGE mm JOIN MEMBER_MESSAGE_TEMPLATE mmt ON mmt.TEMPLATE_ID = mm.TEMPLATE_ID WHERE mmt.MESSAGE_TYPE = 'pos' AND mm.TARGET_ID = @store AND (mm.STATUS IS NULL OR mm.STATUS <> 'read')";
            string storeId = SystemCommon.getStringSystemParam("PRODUCT_STORE_ID") ?? string.Empty;
            this.unreadCount = Convert.ToInt32(new DataBase().GetDataTable(sql, new MySqlParameter("@store", storeId)).Rows[0][0]);
            return this.unreadCount > 0;
        }

        /// <summary>
        /// Shows the count found by the last queryProducStoreNotifyMessage.
        /// </summary>
        public void showMessageNum()
        {
            this.messageNum.Text = "未读通知：" + this.unreadCount + " 条";
        }
    }
}
