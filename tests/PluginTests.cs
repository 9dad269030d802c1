/*
 * Loads the mbox reader and the writer plug-ins from the program's folder and checks them through
 * the ReaderManager and WriterManager events. The reader test scans first and expects mailbox and
 * folder events but no items, then asks for the folder's items. The writer tests build Mail
 * objects with MimeKit, each backed by an .eml file, and feed them through add. add uses one
 * shared folder, whose path and ids decide where output lands and which reader id comes back.
 * Deleting a mail's .eml before adding it produces a failing item, checked alongside a good one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MimeKit;
using TORTEZA.MailConvertor.Common;
using TORTEZA.MailConvertor.Model;
using TORTEZA.MailExaminerCommon;
using TORTEZA.SysMessagingItems;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The reader and writer plug-ins, loaded and driven by the program's ReaderManager and
    /// WriterManager.
    /// </summary>
    public class PluginTests
    {
        [Fact]
        public void ReaderManagerScansAnMboxAndHandsOnEachMessage()
        {
            string l_Mbox = Mbox.Write(Mbox.NewFolder(), "inbox.mbox", new[] { "Plan", "Lunch", "Invoice" });
            ReaderManager l_Manager = new ReaderManager();
            List<TORTEZA.MailConvertor.Model.DataEntity.MailBox> l_Boxes = new List<TORTEZA.MailConvertor.Model.DataEntity.MailBox>();
            List<TORTEZA.MailConvertor.Model.DataEntity.Folder> l_Folders = new List<TORTEZA.MailConvertor.Model.DataEntity.Folder>();
            List<GenericMessageItem> l_Items = new List<GenericMessageItem>();
            l_Manager.OnFileReading += (p_File, p_Id) => { };
            l_Manager.OnMailBoxDataFound += l_Boxes.Add;
            l_Manager.OnFolderFound += l_Folders.Add;
            l_Manager.OnItemFound += l_Items.Add;

            // The returned id identifies this scan: it maps back to the file and is carried by the
            // mailbox and by every item.
            string l_ReaderId = l_Manager.InvokeReader(l_Mbox, Mbox.Reader("MboxReader.dll"), false, Mbox.NewFolder(), "", "MboxReader.MboxReaderFactory");
            Assert.Equal(l_Mbox, l_Manager.GetFileNameFromHashTable(l_ReaderId));
            Assert.Equal(l_ReaderId, l_Boxes.Single().ReaderID);
            // The folder nests under its mailbox: same mailbox key, parent id = mailbox id.
            Assert.Equal(l_Boxes[0].UniqueId, l_Folders.Single().UniqueMailBoxId);
            Assert.Equal(l_Boxes[0].MailBoxID, l_Folders[0].ParentFolderId);
            // An mbox file yields a single folder, typed as a note folder.
            Assert.Equal((int)TORTEZA.MailConvertor.Common.FolderType.NOTE, l_Folders[0].FolderType);
            // The scan reports only structure; the items come from the GetItems call below.
            Assert.Empty(l_Items);

            // Items arrive through OnItemFound during this call, in the order they appear in the
            // file.
            l_Manager.GetItems(new GetParams(), l_Folders[0].FolderObject);
            Mail[] l_Mails = l_Items.Cast<Mail>().ToArray();
            Assert.Equal(new[] { "Plan", "Lunch", "Invoice" }, l_Mails.Select(m => m.Subject));
            // Each item's .eml is loaded back with MimeKit to check the From name that Mbox.Write
            // set.
            Assert.All(l_Mails, m => Assert.Equal("Sender", MimeMessage.Load(m.m_strEMLFilePath).From.Mailboxes.First().Name.Split(' ')[0]));
            Assert.All(l_Mails, m => Assert.Equal(l_ReaderId, m.m_objMailID.m_objFolderID.m_objMailboxId.m_strReaderID));
        }

        private static TORTEZA.SysMessagingItems.Folder folder()
        {
            TORTEZA.SysMessagingItems.Folder l_Folder = new TORTEZA.SysMessagingItems.Folder();
            // This folder path reappears below the destination in the writer tests' expected
            // output folders.
            l_Folder.m_folderPath = "inbox.mbox\\inbox";
            // R1 is the reader id the writer tests expect back on exported items.
            l_Folder.m_objFolderID = new FolderID { m_strFolderID = "F1", m_objMailboxId = new MailboxID { m_strReaderID = "R1", m_strMailboxID = "M1" } };
            return l_Folder;
        }

        /// <summary>
        /// A mail as the reader hands it on, with its .eml file: To, Cc, a body and an attachment.
        /// </summary>
        private static Mail mail(string p_Subject, string p_Folder)
        {
            MimeMessage l_Message = new MimeMessage();
            l_Message.From.Add(new MailboxAddress("Alice", "alice@example.com"));
            l_Message.To.Add(new MailboxAddress("Bob", "bob@example.com"));
            l_Message.Cc.Add(new MailboxAddress("Carol", "carol@example.com"));
            l_Message.Subject = p_Subject;
            BodyBuilder l_Body = new BodyBuilder { TextBody = "Body of " + p_Subject };
            l_Body.Attachments.Add("notes.txt", System.Text.Encoding.UTF8.GetBytes("attached notes"));
            l_Message.Body = l_Body.ToMessageBody();
            string l_Eml = Path.Combine(p_Folder, Guid.NewGuid() + ".eml");
            l_Message.WriteTo(l_Eml);
            Mail l_Mail = new Mail();
            l_Mail.m_objIPMClassType = IPMClassType.Mail;
            l_Mail.Subject = p_Subject;
            l_Mail.SenderName = "Alice";
            // This sent date sets the date part of the expected output file names.
            l_Mail.SentOn = new DateTime(2024, 1, 2);
            l_Mail.m_strEMLFilePath = l_Eml;
            // The item's id points at the shared folder's ids, which carry the reader id R1.
            l_Mail.m_objMailID = new ItemID { m_objFolderID = folder().m_objFolderID };
            return l_Mail;
        }

        private static void add(WriterManager p_Manager, string p_WriterId, string p_Extension, string p_Destination, Mail p_Mail)
        {
            ConversionParams l_Params = new ConversionParams();
            l_Params.FolderObj = folder();
            l_Params.MesasgeItems = p_Mail;
            l_Params.DestionationPath = p_Destination;
            l_Params.Extension = p_Extension;
            l_Params.WriterID = p_WriterId;
            l_Params.SrcExtension = "*.mbox";
            // DestFile is a file name made from the writer's extension.
            l_Params.DestFile = "inbox" + p_Extension;
            p_Manager.AddItem(l_Params);
        }

        [Fact]
        public void HtmlWriterWritesAPagePerMailAndReportsWhatItCannotWrite()
        {
            string l_Destination = Mbox.NewFolder();
            WriterManager l_Manager = new WriterManager();
            List<ExportedItem> l_Written = new List<ExportedItem>();
            List<ExportedItem> l_Failed = new List<ExportedItem>();
            l_Manager.OnItemExported += l_Written.Add;
            l_Manager.OnItemExportFailure += l_Failed.Add;
            // InitializeDll loads the named factory class from the DLL. It returns the id that add
            // passes back as WriterID and that CloseFile uses to end that writer.
            string l_Id = l_Manager.InitializeDll(Mbox.Reader("HtmlWriter.dll"), Path.Combine(l_Destination, "inbox.html"), 0, true, ".html", "HtmlWriter.HtmlWriterFactory");

            add(l_Manager, l_Id, ".html", l_Destination, mail("Plan", l_Destination));
            Mail l_Lost = mail("Lost", l_Destination);
            // With its .eml deleted, this mail has no content to read, so it must be reported
            // through OnItemExportFailure instead of as written.
            File.Delete(l_Lost.m_strEMLFilePath);
            add(l_Manager, l_Id, ".html", l_Destination, l_Lost);
            // The writer is closed before its output is read.
            l_Manager.CloseFile(".html", l_Id);

            string l_Folder = Path.Combine(l_Destination, "inbox", "inbox.mbox", "inbox");
            string l_Page = File.ReadAllText(Path.Combine(l_Folder, "Plan_02-01-2024.html"));
            foreach (string l_Part in new[] { "<title>Plan</title>", "alice@example.com", "bob@example.com", "carol@example.com", "Body of Plan", "notes.txt" })
                Assert.Contains(l_Part, l_Page);
            // The attachment lands as its own file somewhere below the mail's folder, with its
            // original content.
            Assert.Equal("attached notes", File.ReadAllText(Directory.GetFiles(l_Folder, "notes.txt", SearchOption.AllDirectories).Single()));
            Assert.Equal("R1", l_Written.Single().ReaderID);
            Assert.Equal("Lost", l_Failed.Single().Subject);
            // A failure carries a non-empty error message as well as the subject.
            Assert.NotEmpty(l_Failed[0].ErrorMsg);
        }

        /// <summary>
        /// EML output is copied by WriterManager itself; a mail whose .eml it cannot copy is a
        /// failure, not a written item.
        /// </summary>
        [Fact]
        public void EmlOutputReportsAMailItCannotCopyAsFailed()
        {
            string l_Destination = Mbox.NewFolder();
            WriterManager l_Manager = new WriterManager();
            List<ExportedItem> l_Written = new List<ExportedItem>();
            List<ExportedItem> l_Failed = new List<ExportedItem>();
            l_Manager.OnItemExported += l_Written.Add;
            l_Manager.OnItemExportFailure += l_Failed.Add;
            Mail l_Lost = mail("Lost", l_Destination);
            File.Delete(l_Lost.m_strEMLFilePath);

            // An empty writer id is used here because no writer plug-in was initialized for the
            // .eml extension.
            add(l_Manager, "", ".eml", l_Destination, mail("Plan", l_Destination));
            add(l_Manager, "", ".eml", l_Destination, l_Lost);

            Assert.True(File.Exists(Path.Combine(l_Destination, "inbox", "inbox.mbox", "inbox", "Plan_02-01-2024.eml")));
            Assert.Single(l_Written);
            // The failure reports the .eml path that could not be copied.
            Assert.Equal(l_Lost.m_strEMLFilePath, l_Failed.Single().EmlPath);
        }

        [Fact]
        public void PstWriterStandInRecordsEachFolderAndItem()
        {
            string l_Destination = Mbox.NewFolder();
            string l_Pst = Path.Combine(l_Destination, "inbox.pst");
            WriterManager l_Manager = new WriterManager();
            List<ExportedItem> l_Written = new List<ExportedItem>();
            l_Manager.OnItemExported += l_Written.Add;
            string l_Id = l_Manager.InitializeDll(Mbox.Reader("PSTWriter.dll"), l_Pst, 0, true, ".pst", "PSTWriter.RedemptionWriterFactory");

            add(l_Manager, l_Id, ".pst", l_Destination, mail("Plan", l_Destination));
            add(l_Manager, l_Id, ".pst", l_Destination, mail("Lunch", l_Destination));
            l_Manager.CloseFile(".pst", l_Id);

            // The first line is a single FOLDER line for the shared folder path. It is followed by
            // one ITEM line per mail, whose last tab-separated field is the subject.
            string[] l_Lines = File.ReadAllLines(l_Pst);
            Assert.Equal("FOLDER\tinbox.mbox\\inbox", l_Lines[0]);
            Assert.Equal(new[] { "Plan", "Lunch" }, l_Lines.Skip(1).Select(l => l.Split('\t').Last()));
            // Both mails are reported as written, one OnItemExported event each.
            Assert.Equal(2, l_Written.Count);
        }
    }
}
