using System;
using System.Xml;
using System.Xml.Serialization;
namespace TORTEZA.MailConvertor.Presenter
{
    /// <summary>
    /// Contains definition for properties of a node in the Log Files Tree view of the MailConvertor.
    /// </summary>
    [Serializable]
    class NodeDetails : IXmlSerializable
    {
        /// <summary>
        /// Tag is the Reader that the node represents.
        /// </summary>
        internal object Tag;
        /// <summary>
        /// Verfication for display of Cont.
        /// </summary>
        internal bool isCountShown;
        /// <summary>
        /// Holds Cnt element to be shown in each boundary file tag
        /// </summary>
        internal string m_strCnt;
        /// <summary>
        /// Name of the node in log file treeview in MailConvertor
        /// </summary>
        internal string NodeName;
        /// <summary>
        /// Displayed text of the node. Is the same as NodeName, but will be changed to show count of messages 
        /// interpolated.
        /// </summary>
        internal string NodeText;
        /// <summary>
        /// Parent folder id of the folder
        /// </summary>
        internal string ParentFolderId;
        /// <summary>
        /// What is the type of folder. Refer ConstSysFolderType
        /// </summary>
        internal int FolderType;
        /// <summary>
        /// if folder type is email store id of email box
        /// </summary>
        internal string MailBoxId;
        /// <summary>
        /// Id of folder item.
        /// </summary>
        internal string FolderId;

        /// <summary>
        /// Initializes the node with empty values.
        /// </summary>
        public NodeDetails()
        {
            // Strings start as empty rather than null so callers can read or concatenate them
            // without null checks.
            Tag = null;
            isCountShown = false;
            m_strCnt = string.Empty;
            NodeName = string.Empty;
            NodeText = string.Empty;
            ParentFolderId = string.Empty;
            // Zero is the default folder type until a reader assigns one.
            FolderType = 0;
            MailBoxId = string.Empty;
            FolderId = string.Empty;
        }

        /// <summary>
        /// Writes nothing; the node has no XML representation.
        /// </summary>
        /// <param name="writer">The XML writer.</param>
        public void WriteXml(XmlWriter writer)
        {

        }

        /// <summary>
        /// Reads nothing; the node has no XML representation.
        /// </summary>
        /// <param name="reader">The XML reader.</param>
        public void ReadXml(XmlReader reader)
        {
        }

        /// <summary>
        /// Returns null
        /// </summary>
        /// <returns></returns>
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            // XmlSerializer expects null here when the type supplies no schema of its own.
            return (null);
        }
    }
}
