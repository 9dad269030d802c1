// The HTML writer plug-in (stands in for the maker's): each mail's .eml file becomes one readable
// HTML page, with its attachments saved in a folder beside it when asked.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using MimeKit;
using TORTEZA.MailConvertor.Common;
using TORTEZA.SysMessagingItems;
using TORTEZA.Writer;
using TORTEZA.Writer.SysWriterCommon;

namespace HtmlWriter
{
    /// <summary>
    /// Factory the program creates by name; makes one HTML writer.
    /// </summary>
    public class HtmlWriterFactory : IWriterFactory
    {
        public override IWriter CreateInstance(CreateWriterParams p_Params)
        {
            return new HtmlWriter();
        }
    }

    /// <summary>
    /// Writes one HTML file per mail into the destination folder each item names.
    /// </summary>
    public class HtmlWriter : IWriter
    {
        private readonly Guid m_WriterID = Guid.NewGuid();

        public event ExportSuccess OnExportSuccess;
        public event ExportFailure OnExportFailure;
        public event ExportDriveFull OnExportDriveFull;

        public Guid GetWriterID()
        {
            return m_WriterID;
        }

        public void AddFolder(Folder p_Folder)
        {
            // Each item carries its own destination folder; nothing to do per folder.
        }

        public bool AddItem(Folder p_Folder, CreateParams p_Params)
        {
            Mail l_Mail = p_Params == null ? null : p_Params.objGenericMsgItem as Mail;
            ItemInfo l_Info = new ItemInfo();
            l_Info.Type = ItemType.NOTE;
            l_Info.Subject = (l_Mail == null ? null : l_Mail.Subject) ?? "";
            try
            {
                l_Info.FolderPath = p_Folder.m_folderPath;
                l_Info.ReaderID = p_Folder.m_objFolderID.m_objMailboxId.m_strReaderID;
                if (l_Mail == null || string.IsNullOrEmpty(l_Mail.m_strEMLFilePath) || !File.Exists(l_Mail.m_strEMLFilePath))
                {
                    throw new InvalidOperationException("The item is not a mail with an existing .eml file.");
                }
                l_Info.EmlPath = l_Mail.m_strEMLFilePath;

                MimeMessage l_Message = MimeMessage.Load(l_Mail.m_strEMLFilePath);
                if (!Directory.Exists(p_Params.DestinationFolderPath))
                {
                    Directory.CreateDirectory(p_Params.DestinationFolderPath);
                }
                string l_HtmlPath = GetFreePath(p_Params.DestinationFolderPath, p_Params.DestinationFileNameWithoutExtension);
                File.WriteAllText(l_HtmlPath, BuildPage(l_Message, p_Params, l_HtmlPath), new UTF8Encoding(false));

                if (OnExportSuccess != null)
                {
                    OnExportSuccess(l_Info);
                }
                return true;
            }
            catch (Exception ex)
            {
                l_Info.ErrorMsg = ex.Message;
                if (OnExportFailure != null)
                {
                    OnExportFailure(l_Info);
                }
                return false;
            }
        }

        public void Release()
        {
            // Every page is written and closed in AddItem; nothing is left to flush.
        }

        /// <summary>
        /// "name.html" in the folder, or "name(1).html", "name(2).html"... when it is taken.
        /// </summary>
        private static string GetFreePath(string p_Folder, string p_Name)
        {
            string l_Path = Path.Combine(p_Folder, p_Name + ".html");
            int l_Number = 1;
            while (File.Exists(l_Path))
            {
                l_Path = Path.Combine(p_Folder, p_Name + "(" + l_Number + ").html");
                l_Number++;
            }
            return l_Path;
        }

        private static string BuildPage(MimeMessage p_Message, CreateParams p_Params, string p_HtmlPath)
        {
            StringBuilder l_Html = new StringBuilder();
            string l_Subject = p_Message.Subject ?? "";
            l_Html.Append("<!DOCTYPE html>\n<html>\n<head>\n<meta charset=\"utf-8\">\n<title>");
            l_Html.Append(WebUtility.HtmlEncode(l_Subject));
            l_Html.Append("</title>\n</head>\n<body>\n");
            if (p_Params.ShowSubject)
            {
                l_Html.Append("<h2>").Append(WebUtility.HtmlEncode(l_Subject)).Append("</h2>\n");
            }
            l_Html.Append("<table>\n");
            if (p_Params.ShowSender)
            {
                AppendHeader(l_Html, "From", p_Message.From.ToString());
            }
            if (p_Params.ShowReceiver)
            {
                AppendHeader(l_Html, "To", p_Message.To.ToString());
            }
            if (p_Params.ShowCC && p_Message.Cc.Count > 0)
            {
                AppendHeader(l_Html, "Cc", p_Message.Cc.ToString());
            }
            if (p_Params.ShowDate)
            {
                AppendHeader(l_Html, "Date", p_Message.Date.LocalDateTime.ToString());
            }
            l_Html.Append("</table>\n<hr>\n");

            if (p_Message.HtmlBody != null)
            {
                l_Html.Append(p_Message.HtmlBody);
            }
            else
            {
                l_Html.Append("<pre>").Append(WebUtility.HtmlEncode(p_Message.TextBody ?? "")).Append("</pre>");
            }
            l_Html.Append("\n");

            if (p_Params.CreateSeperateFolderForAttachment)
            {
                List<string> l_Saved = SaveAttachments(p_Message, p_HtmlPath);
                if (l_Saved.Count > 0)
                {
                    string l_FolderName = Path.GetFileName(Path.GetDirectoryName(l_Saved[0]));
                    l_Html.Append("<hr>\n<p>Attachments:</p>\n<ul>\n");
                    foreach (string l_File in l_Saved)
                    {
                        string l_Name = Path.GetFileName(l_File);
                        string l_Href = Uri.EscapeDataString(l_FolderName) + "/" + Uri.EscapeDataString(l_Name);
                        l_Html.Append("<li><a href=\"").Append(l_Href).Append("\">")
                            .Append(WebUtility.HtmlEncode(l_Name)).Append("</a></li>\n");
                    }
                    l_Html.Append("</ul>\n");
                }
            }
            l_Html.Append("</body>\n</html>\n");
            return l_Html.ToString();
        }

        private static void AppendHeader(StringBuilder p_Html, string p_Label, string p_Value)
        {
            p_Html.Append("<tr><td><b>").Append(p_Label).Append(":</b></td><td>")
                .Append(WebUtility.HtmlEncode(p_Value ?? "")).Append("</td></tr>\n");
        }

        /// <summary>
        /// Saves the attachments into "&lt;page name&gt;_Attachments" beside the page; returns their paths.
        /// </summary>
        private static List<string> SaveAttachments(MimeMessage p_Message, string p_HtmlPath)
        {
            List<string> l_Saved = new List<string>();
            string l_Folder = Path.Combine(Path.GetDirectoryName(p_HtmlPath),
                Path.GetFileNameWithoutExtension(p_HtmlPath) + "_Attachments");
            foreach (MimeEntity l_Entity in p_Message.Attachments)
            {
                MimePart l_Part = l_Entity as MimePart;
                if (l_Part == null || l_Part.Content == null || string.IsNullOrEmpty(l_Part.FileName))
                {
                    continue;
                }
                if (!Directory.Exists(l_Folder))
                {
                    Directory.CreateDirectory(l_Folder);
                }
                string l_Name = CleanFileName(l_Part.FileName);
                string l_Path = Path.Combine(l_Folder, l_Name);
                int l_Number = 1;
                while (File.Exists(l_Path))
                {
                    l_Path = Path.Combine(l_Folder, Path.GetFileNameWithoutExtension(l_Name) + "(" + l_Number + ")" + Path.GetExtension(l_Name));
                    l_Number++;
                }
                using (FileStream l_Stream = File.Create(l_Path))
                {
                    l_Part.Content.DecodeTo(l_Stream);
                }
                l_Saved.Add(l_Path);
            }
            return l_Saved;
        }

        private static string CleanFileName(string p_Name)
        {
            // Only the last part of the name, with characters no file name may hold (and '\') replaced.
            string l_Name = p_Name.Replace('\\', '/');
            l_Name = l_Name.Substring(l_Name.LastIndexOf('/') + 1);
            foreach (char l_Char in Path.GetInvalidFileNameChars())
            {
                l_Name = l_Name.Replace(l_Char, '_');
            }
            if (l_Name.Trim('.', ' ').Length == 0)
            {
                l_Name = "attachment";
            }
            return l_Name;
        }
    }
}
