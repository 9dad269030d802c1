/*
 * Holds one Hashtable of folders and exposes it for reading and replacing through the FoldrerList
 * property.
 */
using System.Collections;
namespace BeldeTor.Model
{
    internal class MailData
    {
        private Hashtable f_FolderList;

        public Hashtable FoldrerList
        {
            get { return f_FolderList; }
            set { f_FolderList = value; }
        }
    }
}
