namespace Notice.Tests
{
    using MySqlConnector;
    using NLog;
    using NLog.Targets;
    using PosCommons.Database;
    using PosCommons.Model.NoticeModel;
    using PosCommons.MQ;
    using PosCommons.UI;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.ExceptionServices;
    using System.Threading;
    using System.Windows.Forms;
    using Xunit;
    using Timer = System.Windows.Forms.Timer;

    /// <summary>
    /// Drives the notice screen as the host opens it, against the pos_test database (store S1),
    /// on one UI thread in the zh-CN culture the screen's SQL dates follow.
    /// </summary>
    public class NoticeWinTests
    {
        public NoticeWinTests()
        {
            Sql("DELETE FROM MEMBER_MESSAGE");
            Sql("DELETE FROM MEMBER_MESSAGE_TEMPLATE");
        }

        private static void Sql(string sql, params object[] values)
        {
            new DataBase().update(sql, values.Select((v, i) => new MySqlParameter("@p" + i, v)).ToArray());
        }

        private static void Add(string id, DateTime sent, string status = null, string store = "S1", string type = "pos")
        {
            Sql("INSERT INTO MEMBER_MESSAGE_TEMPLATE VALUES (@p0, @p1, @p2, @p3)", "T" + id, type, "title " + id, "<p>" + id + "</p>");
            Sql("INSERT INTO MEMBER_MESSAGE VALUES (@p0, @p1, @p2, @p3, '1', @p4)", id, "T" + id, store, status, sent);
        }

        private static string Status(string id)
        {
            DataRow row = new DataBase().GetDataTable("SELECT STATUS, IS_SYNC FROM MEMBER_MESSAGE WHERE MESSAGE_ID = @p0", new MySqlParameter("@p0", id)).Rows[0];
            return row[0] + "/" + row[1];
        }

        private static void OnUi(Action test)
        {
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("zh-CN");
                try { test(); } catch (Exception e) { error = e; }
                Application.OpenForms.Cast<Form>().ToList().ForEach(f => f.Dispose());
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        /// <summary>Runs act while a timer closes the message dialogs it opens; returns their text.</summary>
        private static string Answer(Action act)
        {
            string message = null;
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    NewMessageDialog dialog = Application.OpenForms.OfType<NewMessageDialog>().FirstOrDefault();
                    if (dialog != null)
                    {
                        message += dialog.Controls.OfType<Label>().Single().Text;
                        dialog.Close();
                    }
                };
                timer.Start();
                act();
            }
            return message;
        }

        private static void Pump(int milliseconds)
        {
            for (DateTime end = DateTime.Now.AddMilliseconds(milliseconds); DateTime.Now < end; Thread.Sleep(20))
            {
                Application.DoEvents();
            }
        }

        private static T Field<T>(object o, string name)
        {
            return (T) o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static NoticeWin Open()
        {
            NoticeWin win = new NoticeWin();
            win.Show();
            Pump(100);
            return win;
        }

        private static string Rows(NoticeWin win)
        {
            return string.Join(",", Field<List<NoticeModel>>(win, "notices").Select(n => n.messageId + n.readStatus));
        }

        private static void Click(NoticeWin win, string button)
        {
            Field<SoundButton>(win, button).PerformClick();
            Pump(50);
        }

        /// <summary>Opens the screen as the host does; tick runs each interval until it returns true, then the screen closes.</summary>
        private static void Host(int interval, Func<NoticeWin, bool> tick)
        {
            using (Timer timer = new Timer { Interval = interval })
            {
                timer.Tick += (s, e) =>
                {
                    NoticeWin win = Application.OpenForms.OfType<NoticeWin>().Single();
                    if (tick(win))
                    {
                        timer.Stop();
                        win.Close();
                    }
                };
                timer.Start();
                new Run().Notice();
            }
        }

        [Fact]
        public void NoticeShowsTheScreenMaximizedAndBorderlessAndReturnsAfterItCloses()
        {
            Add("M1", DateTime.Now);
            OnUi(() =>
            {
                NoticeWin shown = null;
                Rectangle bounds = Rectangle.Empty;
                Host(1000, win =>
                {
                    shown = win;
                    bounds = win.Bounds;
                    return true;
                });
                Assert.Equal(Screen.PrimaryScreen.WorkingArea, bounds);
                Assert.Equal(FormBorderStyle.None, shown.FormBorderStyle);
                Assert.False(shown.Visible);
                Assert.True(shown.IsDisposed);
            });
        }

        [Fact]
        public void ListsTheStoresPosNoticesFromTheStartDateThroughTodayUnreadTinted()
        {
            Add("M1", DateTime.Now, "read");
            Add("M2", DateTime.Now);
            Add("M3", DateTime.Now.AddDays(-2));
            Add("M4", DateTime.Now, store: "S2");
            Add("M5", DateTime.Now, type: "sms");
            OnUi(() =>
            {
                NoticeWin win = Open();
                Assert.Equal("M1已读,M2未读", Rows(win));
                using (Bitmap grid = new Bitmap(win.noticeList.Width, win.noticeList.Height))
                {
                    win.noticeList.DrawToBitmap(grid, new Rectangle(Point.Empty, grid.Size));
                    Assert.Equal(Color.FromArgb(0xc0, 0xff, 0xff).ToArgb(), grid.GetPixel(5, 35 + 12).ToArgb());
                    Assert.Equal(Color.FromArgb(0xff, 0x80, 0x80).ToArgb(), grid.GetPixel(5, 35 + 25 + 12).ToArgb());
                }
                Field<DateTimePicker>(win, "dateTimePicker1").Value = DateTime.Today.AddDays(-2);
                Assert.Equal("M1已读,M2未读,M3未读", Rows(win));
                Add("M6", DateTime.Now);
                Click(win, "Confirm");
                Assert.Equal("M1已读,M2未读,M3未读,M6未读", Rows(win));
            });
        }

        [Fact]
        public void OpeningAndClickingANoticeMarksItRead()
        {
            Add("M1", DateTime.Now);
            Add("M2", DateTime.Now);
            OnUi(() =>
            {
                NoticeWin win = Open();
                Assert.Equal("read/0", Status("M1"));
                Assert.Equal("/1", Status("M2"));
                MouseEventArgs press = new MouseEventArgs(MouseButtons.Left, 1, 10, 35 + 25 + 12, 0);
                win.noticeList.GetType().GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(win.noticeList, new object[] { press });
                win.noticeList.GetType().GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(win.noticeList, new object[] { EventArgs.Empty });
                Assert.Equal(1, win.noticeData.FocusedRowHandle);
                Assert.Equal("read/0", Status("M2"));
                Assert.Equal("M1已读,M2已读", Rows(win));
            });
        }

        [Fact]
        public void UpAndDownMoveOneRowWithinTheList()
        {
            Add("M1", DateTime.Now);
            Add("M2", DateTime.Now);
            Add("M3", DateTime.Now);
            OnUi(() =>
            {
                NoticeWin win = Open();
                Click(win, "Up");
                Assert.Equal(0, win.noticeData.FocusedRowHandle);
                Assert.Equal("M1已读,M2未读,M3未读", Rows(win));
                Click(win, "Down");
                Click(win, "Down");
                Click(win, "Down");
                Assert.Equal(2, win.noticeData.FocusedRowHandle);
                Assert.Equal("M1已读,M2已读,M3已读", Rows(win));
                Click(win, "Up");
                Assert.Equal(1, win.noticeData.FocusedRowHandle);
            });
        }

        [Fact]
        public void AStartDateAfterTodayIsSetBackToTodayWithAWarning()
        {
            OnUi(() =>
            {
                NoticeWin win = null;
                Assert.Equal("暂无通知信息！", Answer(() => win = Open()));
                Add("M1", DateTime.Now);
                DateTimePicker picker = Field<DateTimePicker>(win, "dateTimePicker1");
                Assert.Equal("请选择不晚于今日的日期！", Answer(() => picker.Value = DateTime.Today.AddDays(1)));
                Assert.Equal(DateTime.Today, picker.Value);
                Assert.Equal("M1已读", Rows(win));
                // Today picked with the time of day the picker keeps is not later than today.
                Assert.Null(Answer(() => picker.Value = DateTime.Now));
            });
        }

        [Fact]
        public void BackHomeShowsTheNotificationScreenWhileUnreadNoticesRemainAndCloses()
        {
            Add("M1", DateTime.Now);
            Add("M2", DateTime.Now);
            OnUi(() =>
            {
                NoticeWin win = Open();
                Click(win, "backHome");
                Assert.True(win.IsDisposed);
                Assert.True(MQNotifyScreen.getInstance().Visible);
                Assert.Equal("未读通知：1 条", MQNotifyScreen.getInstance().Controls[0].Text);
                Sql("UPDATE MEMBER_MESSAGE SET STATUS = 'read'");
                Click(Open(), "backHome");
                Assert.False(MQNotifyScreen.getInstance().Visible);
                Assert.Equal("未读通知：0 条", MQNotifyScreen.getInstance().Controls[0].Text);
            });
        }

        [Fact]
        public void ControlsScaleWithTheMaximizedWindow()
        {
            Add("M1", DateTime.Now);
            OnUi(() =>
            {
                // The test display is 1024x768, so the 800x600 design scales by 1.28 both ways.
                NoticeWin win = Open();
                Pump(500);
                SoundButton confirm = Field<SoundButton>(win, "Confirm");
                Assert.Equal(new Rectangle(582, 63, 115, 64), confirm.Bounds);
                Assert.Equal(13f * 1.28f, confirm.Font.Size, 2);
                Assert.Equal(new Rectangle(0, 147, 346, 617), win.noticeList.Bounds);
            });
        }

        [Fact]
        public void FailuresAreReported()
        {
            MemoryTarget log = new MemoryTarget { Layout = "${message}" };
            LogManager.Setup().LoadConfiguration(c => c.ForLogger().WriteTo(log));
            Add("M1", DateTime.Now);
            Add("M2", DateTime.Now);
            OnUi(() =>
            {
                NoticeWin win = Open();
                Sql("DELETE FROM MEMBER_MESSAGE WHERE MESSAGE_ID = 'M2'");
                Assert.Equal("已读状态改写失败！", Answer(() => Click(win, "Down")));
                Assert.Equal("M1已读,M2未读", Rows(win));
            });
            Sql("RENAME TABLE MEMBER_MESSAGE TO MEMBER_MESSAGE_OFF");
            try
            {
                OnUi(() =>
                {
                    // Opened modally, as the host does: the tips window is up after 2 s, gone after 4 s.
                    List<string> seen = new List<string>();
                    Host(2000, win =>
                    {
                        seen.Add(TipsDialog.dialog.IsDisposed ? "closed" : TipsDialog.dialog.Controls[0].Text);
                        return seen.Count == 2;
                    });
                    Assert.Equal("获取通知信息失败！,closed", string.Join(",", seen));
                    Assert.StartsWith("NoticeWin getNotice:", log.Logs.Single());
                });
            }
            finally
            {
                Sql("RENAME TABLE MEMBER_MESSAGE_OFF TO MEMBER_MESSAGE");
            }
        }

        [Fact]
        public void TheClockShowsTheCurrentTime()
        {
            Add("M1", DateTime.Now);
            OnUi(() =>
            {
                TimeLable clock = Field<TimeLable>(Open(), "time1");
                string shown = clock.Text;
                Assert.InRange(DateTime.Parse(shown), DateTime.Now.AddSeconds(-2), DateTime.Now);
                Pump(1100);
                Assert.NotEqual(shown, clock.Text);
            });
        }
    }
}
