/*
 * Exercises small helpers one by one: progress-bar scaling, DocExchangeCtrl's remembered save
 * paths, how VersionInfo and CheckOutInfo describe a file, ReplyData's assignee store,
 * ListViewItemComparer and the CRC-32 calculator. Tests that make controls run on UiThread; the
 * rest run directly.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace beldeVan.Tests
{
    public class HelperTests
    {
        [Fact]
        public void ProgressData_ScalesTheBar_AndClampsIt()
        {
            DocExchangeCtrl.ProgressData progress = new DocExchangeCtrl.ProgressData();

            // GetWidth scales Value against Maximum: 50 of 200 at a width of 200 gives 50. Values
            // past int range still work, 1 of 3,000,000,000 rounds down to 0, a full value gives
            // the whole width, and a zero Maximum gives 0 instead of dividing by zero.
            progress.Maximum = 200; progress.Value = 50;
            Assert.Equal(50, progress.GetWidth(200));
            progress.Value = 1; progress.Maximum = 3000000000L;
            Assert.Equal(0, progress.GetWidth(200));
            progress.Value = 3000000000L;
            Assert.Equal(200, progress.GetWidth(200));
            progress.Maximum = 0; progress.Value = 0;
            Assert.Equal(0, progress.GetWidth(200));
        }

        [Fact]
        public void DocExchangeCtrl_PathToSave_KeepsOnePathForViewsAndOneForCheckOuts()
        {
            UiThread.Run(() =>
            {
                using (DocExchangeCtrl download = new DocExchangeCtrl(null, DocExchangeCtrl.OpMode.DOWNLOAD))
                {
                    // Each DoCheckOut setting keeps its own path, and reading it back appends a
                    // backslash; the first constructor argument may be null here.
                    download.DoCheckOut = false;
                    download.PathToSave = "/views";
                    download.DoCheckOut = true;
                    download.PathToSave = "/store";

                    Assert.Equal("/store\\", download.PathToSave);
                    download.DoCheckOut = false;
                    Assert.Equal("/views\\", download.PathToSave);
                }
            });
        }

        [Fact]
        public void VersionInfo_NamesTheVersion_AndTellsWhoHasTheFile()
        {
            // 1536 bytes is 1536/1024 = 1.5 Kb; commas are swapped for points so the check holds
            // under cultures that write decimal commas.
            VersionInfo version = new VersionInfo("sole.stl", "ann", 1536, 3, new DateTime(2026, 1, 1));

            Assert.Equal("sole.stl [3]", version.DisplayName);
            Assert.StartsWith("Checked In by ann", version.ToolTipInfo);
            Assert.EndsWith("(1.5Kb)", version.ToolTipInfo.Replace(',', '.'));

            // Filling in the check-out details turns the tooltip from checked in to checked out.
            version.CheckOutInfo.Whom = "bob";
            version.CheckOutInfo.When = DateTime.Today;
            version.CheckOutInfo.Till = DateTime.Today.AddDays(7);
            Assert.StartsWith("Checked Out by bob", version.ToolTipInfo);

            // A fast view drops the version from its name and gets a tooltip of its own.
            version.IsFastView = true;
            Assert.Equal("sole.stl", version.DisplayName);
            Assert.StartsWith("Fast View was added by ann", version.ToolTipInfo);
        }

        [Fact]
        public void CheckOutInfo_IsCheckedOut_OnlyWithUserStartAndEnd()
        {
            // A user and a start date are not enough; the end date completes the check-out, and an
            // empty user undoes it.
            CheckOutInfo info = new CheckOutInfo { Whom = "bob", When = DateTime.Today };
            Assert.False(info.IsCheckedOut);
            info.Till = DateTime.Today.AddDays(7);
            Assert.True(info.IsCheckedOut);
            info.Whom = string.Empty;
            Assert.False(info.IsCheckedOut);
        }

        [Fact]
        public void ReplyData_AssigneesList_IsTheSpaceSeparatedStore()
        {
            ReplyData reply = new ReplyData();
            Assert.Null(reply.AssigneesList);

            // The list is stored as one space-separated string, a clone splits it back, and a null
            // list stores an empty string.
            reply.AssigneesList = new[] { "ann", "bob" };
            Assert.Equal("ann bob", reply.Assignees);
            Assert.Equal(new[] { "ann", "bob" }, ((ReplyData)reply.Clone()).AssigneesList);

            reply.AssigneesList = null;
            Assert.Equal(string.Empty, reply.Assignees);
        }

        [Fact]
        public void ListViewItemComparer_OrdersByColumn_AndMovesAssigneesInTheAColumn()
        {
            UiThread.Run(() =>
            {
                using (ListView list = new ListView())
                {
                    list.Columns.Add("User");
                    list.Columns.Add("E-Mail");
                    list.Columns.Add("A*");
                    ListViewItem ann = Row(list, "ann", false);
                    ListViewItem bob = Row(list, "bob", true);

                    // Column 0 compares item texts; SortOrder.None treats every pair as equal.
                    Assert.True(new ListViewItemComparer(0, SortOrder.Ascending).Compare(ann, bob) < 0);
                    Assert.True(new ListViewItemComparer(0, SortOrder.Descending).Compare(ann, bob) > 0);
                    Assert.Equal(0, new ListViewItemComparer(0, SortOrder.None).Compare(ann, bob));

                    // The assignee is the greater row, so a descending sort puts it first.
                    Assert.True(new ListViewItemComparer(2, SortOrder.Ascending).Compare(bob, ann) > 0);
                    Assert.True(new ListViewItemComparer(2, SortOrder.Descending).Compare(bob, ann) < 0);

                    // A row without the column compares equal instead of throwing.
                    ListViewItem shortRow = list.Items.Add("cid");
                    Assert.Equal(0, new ListViewItemComparer(1, SortOrder.Ascending).Compare(ann, shortRow));
                }
            });
        }

        /// <summary>
        /// The third column's text is empty, so its order can only come from the AssigneeUser in
        /// Tag.
        /// </summary>
        static ListViewItem Row(ListView a_list, string a_login, bool a_isAssignee)
        {
            ListViewItem item = new ListViewItem(new[] { a_login, a_login + "@example.com", string.Empty });
            item.Tag = new AssigneeUser(a_login) { IsAssignee = a_isAssignee };
            a_list.Items.Add(item);
            return item;
        }

        [Fact]
        public void Crc32Calculator_GivesTheStandardCheck_AndPutsTheStreamBack()
        {
            Crc32Calculator crc = new Crc32Calculator();
            byte[] data = Encoding.ASCII.GetBytes("123456789");

            // 0xCBF43926 is the standard CRC-32 check value for "123456789"; feeding the first
            // four bytes and then the other five, carrying the running value, gives the same
            // result.
            Assert.Equal(0xCBF43926u, crc.GetCrc32(data));
            Assert.Equal(0xCBF43926u, crc.UpdateCrc32(crc.UpdateCrc32(0, data, 0, 4), data, 4, 5));

            using (MemoryStream stream = new MemoryStream(data))
            {
                // The stream result covers all nine bytes though Position starts at 5, and
                // Position is back at 5 afterwards.
                stream.Position = 5;
                Assert.Equal(0xCBF43926u, crc.GetCrc32(stream));
                Assert.Equal(5, stream.Position);
            }

            // A read error is passed on, not turned into the checksum of what was read so far.
            using (FailingStream stream = new FailingStream(data))
            {
                stream.Position = 5;
                Assert.Throws<IOException>(() => crc.GetCrc32(stream));
                Assert.Equal(5, stream.Position);
            }
        }

        /// <summary>
        /// The first read returns up to four bytes from the start and any later read throws, so the
        /// failure comes partway through the stream.
        /// </summary>
        class FailingStream : MemoryStream
        {
            public FailingStream(byte[] a_data) : base(a_data) { }

            public override int Read(byte[] buffer, int offset, int count)
            {
                if (Position > 0)
                    throw new IOException("read error");
                return base.Read(buffer, offset, 4);
            }
        }
    }
}
