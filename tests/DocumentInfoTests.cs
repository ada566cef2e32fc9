/*
 * Checks how DocumentInfo reads task codes, made of a topic, a task number, a version and a
 * fast-view name joined by '#', how it takes its state from server Field arrays, and how
 * attachment lists and AddSubItem shape its subitems. F and File build the server records fed in,
 * and the enums for those records come from the secure service's namespace.
 */
using System;
using System.Linq;
using beldeVan.PSTeamSecureService;
using Xunit;

namespace beldeVan.Tests
{
    public class DocumentInfoTests
    {
        /// <summary>
        /// Val is an object, so tests can pass bytes, dates, strings, arrays, enums and null.
        /// </summary>
        static Field F(string a_name, object a_value)
        {
            return new Field { Name = a_name, Val = a_value };
        }

        static AttachmentFile File(string a_name, int a_version, bool a_isFastView)
        {
            return new AttachmentFile { FileName = a_name, Author = "ann", Size = 10, Date = DateTime.Today, Version = a_version, IsFastView = a_isFastView };
        }

        /// <summary>
        /// Each code must parse to its type and rebuild to the same string: task 0 is a folder, a
        /// '..' name is a fast-view folder, and any further '#' stays inside the fast-view name.
        /// </summary>
        [Theory]
        [InlineData("Shoes#0", DocumentInfo.DocType.FOLDER)]
        [InlineData("Shoes#12", DocumentInfo.DocType.DOCUMENT)]
        [InlineData("Shoes#12#3", DocumentInfo.DocType.DOCUMENT)]
        [InlineData("Shoes#12#3#..", DocumentInfo.DocType.FAST_VIEW_FOLDER)]
        [InlineData("Shoes#12#3#top#view.png", DocumentInfo.DocType.FAST_VIEW)]
        public void Parse_AndGetFullTaskCode_Agree(string a_code, DocumentInfo.DocType a_type)
        {
            DocumentInfo info = new DocumentInfo(a_code);

            Assert.Equal(a_type, info.DocumentType);
            Assert.Equal(a_code, info.GetFullTaskCode());
        }

        [Fact]
        public void Parse_SplitsTopicTaskVersionAndFastViewName()
        {
            string topic, fastView;
            int task, version;

            Assert.Equal(DocumentInfo.DocType.FAST_VIEW,
                DocumentInfo.Parse("Shoes#12#3#top#view.png", out topic, out task, out version, out fastView));
            Assert.Equal(new object[] { "Shoes", 12, 3, "top#view.png" }, new object[] { topic, task, version, fastView });

            // An empty topic with task 0 is the whole tree; a task that is not a number still
            // gives a folder, with version -1; an empty code is unknown.
            Assert.Equal(DocumentInfo.DocType.ALL, DocumentInfo.Parse("#0", out topic, out task, out version, out fastView));
            Assert.Equal(DocumentInfo.DocType.FOLDER, DocumentInfo.Parse("Shoes#x", out topic, out task, out version, out fastView));
            Assert.Equal(-1, version);
            Assert.Equal(DocumentInfo.DocType.UNKNOWN, DocumentInfo.Parse("", out topic, out task, out version, out fastView));
        }

        [Fact]
        public void Update_ReadsServerFields()
        {
            DateTime start = new DateTime(2026, 1, 1, 8, 0, 0, DateTimeKind.Utc);
            // Field names are matched regardless of case, dates arrive as DateTime or as ISO text
            // and end up in local time, an assignee array is joined with spaces, and an
            // unrecognised field with a null value is passed over. Status 1 marks the item checked
            // out, from the start date until the due date.
            DocumentInfo document = new DocumentInfo(new Field[]
            {
                F("TITLE", "Sole"), F("taskCode", "Shoes#12"), F("documentType", (byte)1),
                F("DocumentStatus", (byte)1), F("documentStartDate", start),
                F("documentDueDate", "2026-01-08T08:00:00Z"), F("Assignees", new[] { "ann", "bob" }),
                F("ignored", null)
            }, null, null);

            // A code makes the item a folder until a later document type says otherwise.
            Assert.Equal(DocumentInfo.DocType.DOCUMENT, document.DocumentType);
            Assert.Equal("Sole", document.Name);
            Assert.Equal("Shoes#12", document.TaskCode);
            Assert.True(document.IsCheckedOut);
            Assert.Equal(start.ToLocalTime(), document.VersionInfo.CheckOutInfo.When);
            Assert.Equal(start.AddDays(7).ToLocalTime(), document.VersionInfo.CheckOutInfo.Till);
            Assert.Equal("ann bob", document.TaskData.Assignees);

            // Topic fields win over documentType 1, which made the record above a document: this
            // item becomes the root folder, with task code topic#0.
            DocumentInfo topic = new DocumentInfo(new Field[]
            {
                F("documentType", (byte)1), F("topicName", "Shoes"), F("code", "Shoes")
            }, null, null);
            Assert.Equal(DocumentInfo.DocType.FOLDER, topic.DocumentType);
            Assert.Equal("Shoes#0", topic.TaskCode);
            Assert.True(topic.IsRoot);

            DocumentInfo called = null;
            // The service's enum is accepted as well, and the delegate given as second argument is
            // called with the item itself.
            DocumentInfo server = new DocumentInfo(new Field[]
            {
                F("code", "Shoes#5"), F("documentType", DocumentType.FOLDER), F("assignees", "ann")
            }, (data, info) => { called = info; return true; }, null);
            Assert.Equal(DocumentInfo.DocType.FOLDER, server.DocumentType);
            Assert.Same(server, called);
            // A later Update carrying only a type changes the type and keeps the assignees read
            // before; a single assignee string becomes a one-element list.
            server.Update(new Field[] { F("documentType", DocumentType.DOCUMENT) }, null, null);
            Assert.Equal(DocumentInfo.DocType.DOCUMENT, server.DocumentType);
            Assert.Equal(new[] { "ann" }, server.TaskData.AssigneesList);
        }

        [Fact]
        public void UpdateItemAndFastViewInfo_NewestVersionFillsTheItem_OlderOnesBecomeSubItems()
        {
            DocumentInfo document = new DocumentInfo("Shoes#12");

            // The newest version fills the item itself; a fast-view folder for that version comes
            // first among the subitems, its views sorted by name, then one subitem per older
            // version.
            Assert.True(document.UpdateItemAndFastViewInfo(
                new[] { File("sole.stl", 1, false), File("sole.stl", 2, false) },
                new[] { File("top.png", 2, true), File("side.png", 2, true) }));

            Assert.Equal(2, document.VersionInfo.FileVersion);
            Assert.Equal("sole.stl [2]", document.DisplayName);
            Assert.Equal(2, document.SubItems.Count);

            DocumentInfo fastViews = document.SubItems[0];
            Assert.Equal(DocumentInfo.DocType.FAST_VIEW_FOLDER, fastViews.DocumentType);
            Assert.Equal("Shoes#12#2#..", fastViews.GetFullTaskCode());
            Assert.Equal(new[] { "Shoes#12#2#side.png", "Shoes#12#2#top.png" },
                fastViews.SubItems.Select(s => s.GetFullTaskCode()));

            DocumentInfo older = document.SubItems[1];
            Assert.Equal("Shoes#12#1", older.GetFullTaskCode());
            Assert.Equal("sole.stl [1]", older.DisplayName);

            // An argument that is not a list of attachments returns false.
            Assert.False(new DocumentInfo("Shoes#13").UpdateItemAndFastViewInfo("no files", null));
        }

        [Fact]
        public void AddSubItem_KeepsFoldersFirst_EachSorted()
        {
            DocumentInfo parent = new DocumentInfo("Shoes#0");
            // Codes ending in #0 are folders, and names are topic plus task, e.g. Shoes2 for
            // Shoes#2, so the expected order puts folders Alpha0 and Zeta0, sorted, ahead of the
            // sorted documents; the null added afterwards is ignored.
            foreach (string code in new[] { "Shoes#2", "Zeta#0", "Shoes#1", "Alpha#0" })
            {
                DocumentInfo item = new DocumentInfo(code);
                item.Name = code.Split('#')[0] + code.Split('#')[1];
                parent.AddSubItem(item);
            }
            parent.AddSubItem(null);

            Assert.Equal(new[] { "Alpha0", "Zeta0", "Shoes1", "Shoes2" }, parent.SubItems.Select(s => s.DisplayName));
        }
    }
}
