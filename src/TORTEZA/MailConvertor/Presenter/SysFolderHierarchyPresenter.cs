/*
 * Connects the Manager's scanning events to a folder-tree view and handles that view's Next,
 * Previous and Cancel actions. The constructor subscribes to the Manager's events. Each event is
 * turned into a TreeNode or a progress percentage and passed on through this class's own events
 * for the view to handle. UpdatingTreeView must be called to start a scan: it runs
 * Manager.ReadFiles on a new thread and resets the progress counters first. Next collects the
 * checked folder tags for each file node, stores them on the ViewDTO and moves on to the filter
 * view. Nearly every method logs its exceptions and returns instead of rethrowing them.
 */
using TORTEZA.MailConvertor.Common;
using Logger;
using PrinoVex.Gadgets;
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace TORTEZA.MailConvertor.Presenter
{
    internal class SysFolderHierarchyPresenter
    {
        //Class Name
        private const string CLASS_NAME = "FolderHierarchyPresenter";
        private ExceptionLogger m_LogFileObj;
        private Manager m_ManagerObj = null;
        private Navigator m_NavigatorObj = null;
        private ViewDTO m_ViewDTOObj = null;
        /// <summary>
        /// Number of source files in the current scan, read from the FileList count in
        /// treeViewUpdation; Manager_OnProgress divides by it.
        /// </summary>
        int m_TotalFileCount = 0;
        /// <summary>
        /// Count of progress events received since the last reset in treeViewUpdation.
        /// </summary>
        int m_FileScanCompleted = 0;
        /// <summary>
        /// The view subscribes to these delegates and events; this presenter raises each one only
        /// when it has at least one subscriber.
        /// </summary>
        internal delegate void EnableControls();
        internal delegate void HideProgressBar();
        internal delegate void ProgressBar(int p_Percentage);
        internal event ProgressBar OnProgressBarUpdate;
        internal delegate void RootNode();
        internal delegate void TreeFileNodes(TreeNode p_Node);
        internal delegate void TreeNodes(TreeNode p_NodeToAdd, string p_ParentFolderId, string p_MailBoxID);
        internal event RootNode RootNodeAdded;
        internal event TreeNodes NodeAdded;
        internal event TreeFileNodes OnTreeFileNodes;
        internal event HideProgressBar OnHideProgressBar;
         internal event EnableControls OnEnableControls;

        /// <summary>
        /// FolderHierarchy Constructor
        /// </summary>
        internal SysFolderHierarchyPresenter(Navigator p_NavigatorObj, ViewDTO p_ViewDTOObj)
        {
            // The logger is created before the try block so the catch below can always use it.
            m_LogFileObj = new ExceptionLogger(CLASS_NAME);
            try
            {
                //assigning interface object to global for other functions access
                this.m_ManagerObj = p_ViewDTOObj.ManagerObj;
            
                this.m_NavigatorObj = p_NavigatorObj;
                this.m_ViewDTOObj = p_ViewDTOObj;
                // These subscriptions are how the Manager's scan output reaches this presenter;
                // without them the tree and progress bar would never update.
                m_ManagerObj.OnMailBoxAdded += new Manager.UpdateMailbox(Manager_addMailBoxNodes);
                m_ManagerObj.OnFolderAdded += new Manager.UpdateFolder(Manager_addFolderNodes);
                m_ManagerObj.OnProgress += new Manager.Progress(Manager_OnProgress);
                m_ManagerObj.OnFileNodeAdded += new Manager.FileNodes(Manager_OnFileNodeAdded);
                m_ManagerObj.OnEnableControls += new Manager.EnableControls(ManagerObj_OnEnableControls);
                
            }
            catch (Exception ex)
            {

                m_LogFileObj.LogError(CLASS_NAME, "SysFolderHierarchyPresenter", ex);
            }
        }

        /// <summary>
        /// Forwards the Manager's enable-controls signal to the view unchanged.
        /// </summary>
        private void ManagerObj_OnEnableControls()
        {
            try
            {
                if (OnEnableControls != null)
                    OnEnableControls();
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "m_ManagerObj_OnEnableControls", ex);
            }
        }

        /// <summary>
        /// function to add File nodes during file scanning
        /// Manager calls this function to add filenodes into tree control
        /// </summary>
        private void Manager_OnFileNodeAdded(string p_File, string p_ReaderId)
        {
            try
            {
                // Wraps one scanned file in a leaf node. It shows only the file name, and its Tag
                // holds the reader id that Next later passes to GetFilePath.
                TreeNode fileNode = new TreeNode();
                fileNode.Text = Path.GetFileName(p_File);
                fileNode.Tag = p_ReaderId;
                // Image index 8 is also the index used for mailbox nodes, for note folders and for
                // other folders in getImageIndex.
                fileNode.ImageIndex = 8;
                fileNode.SelectedImageIndex = 8;
              
                if (OnTreeFileNodes != null)
                {
                    OnTreeFileNodes(fileNode);
                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "Manager_OnFileNodeAdded", ex);
            }
        }

        /// <summary>
        /// function to update the progress of file scanning
        /// </summary>
        private void Manager_OnProgress()
        {
            try
            {
                // The counter only advances while someone listens, so progress events fired with
                // no subscriber are not counted.
                if (OnProgressBarUpdate != null)
                {

                    m_FileScanCompleted++;
                    int p_Percentage;
                    // The float cast keeps the fraction. For example, 3 of 4 files gives 0.75, and
                    // the int cast below turns that into 75.
                    float completion = ((float)m_FileScanCompleted / m_TotalFileCount);

                    p_Percentage = (int)(completion * 100);
                    if (OnProgressBarUpdate != null)
                    {
                        OnProgressBarUpdate(p_Percentage);
                    }
                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "m_ManagerObj_OnEnableControls", ex);
            }
        }

        /// <summary>
        /// function to add Folder Tree nodes 
        /// Manager calls this function to add Folder Tree nodes into tree control
        /// </summary>
        private void Manager_addFolderNodes(NodeDetails p_FolderDetails)
        {
            try
            {
                if (p_FolderDetails != null)
                {
                    TreeNode oChildNode = new TreeNode();
                    oChildNode.Tag = p_FolderDetails.Tag;
                    oChildNode.Text = p_FolderDetails.NodeText;

                    // The node Name joins NodeName and FolderId with a comma, for example a
                    // NodeName of "Box1" and a FolderId of "42" give "Box1,42".
                    oChildNode.Name = p_FolderDetails.NodeName+","+p_FolderDetails.FolderId;
                    // This call always passes true, so only the indexed branch of getImageIndex is
                    // used here.
                    int p_ImageIndex = getImageIndex(p_FolderDetails, true);
                    oChildNode.ImageIndex = p_ImageIndex;
                    oChildNode.SelectedImageIndex = p_ImageIndex;
                    string ParentFolderId = p_FolderDetails.ParentFolderId;
                    if (NodeAdded != null)
                    {
                        // The folder's NodeName goes in the mailbox-id argument so the subscriber
                        // can find the mailbox, and ParentFolderId says where to attach the node
                        // under it.
                        NodeAdded(oChildNode, ParentFolderId, p_FolderDetails.NodeName);
                    }
                }
                else
                {
                    m_LogFileObj.LogError(CLASS_NAME, "Manager_addFolderNodes", "p_FolderDetails is null");
                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "Manager_addFolderNodes", ex);
            }
        }

        /// <summary>
        /// function to add Mailbox nodes
        /// Manager calls this function to add MailBox nodes into tree control
        /// </summary>
        private void Manager_addMailBoxNodes(NodeDetails p_MailBoxDetails)
        {
            try
            { 
            if (p_MailBoxDetails != null)
                {
                    TreeNode oChildNode = new TreeNode();

                    oChildNode.Tag = p_MailBoxDetails.Tag;
                    oChildNode.Text = p_MailBoxDetails.NodeText;
                    // The Name joins NodeName and MailBoxId, the same way folder nodes join
                    // NodeName and FolderId.
                    oChildNode.Name = p_MailBoxDetails.NodeName + "," + p_MailBoxDetails.MailBoxId;
                    string ParentFolderId = p_MailBoxDetails.ParentFolderId;
                    oChildNode.ImageIndex = 8;
                    oChildNode.SelectedImageIndex = 8;
                    if (NodeAdded != null)
                    {
                        // A null mailbox id tells the subscriber that this node is a mailbox, not
                        // a folder inside one.
                        NodeAdded(oChildNode, ParentFolderId, null);
                    }
                }
                else
                {
                    m_LogFileObj.LogError(CLASS_NAME, "Manager_addMailBoxNodes", "p_MailBoxDetails is null");
                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "Manager_addMailBoxNodes", ex);
            }
        }

        /// <summary>
        /// function to check the mailbox nodes and all child nodes
        /// </summary>
        internal void CheckNodes(TreeNode p_SelectedNode, bool p_IsCheck)
        {
            try
            {
                // Sets only the descendants of p_SelectedNode, going depth first through the tree.
                // The node passed in keeps its own Checked value.
                foreach (TreeNode p_ChildNode in p_SelectedNode.Nodes)
                {
                    p_ChildNode.Checked = p_IsCheck;

                    CheckNodes(p_ChildNode, p_IsCheck);
                }

            }
            catch (Exception ex)  
            {
                m_LogFileObj.LogError(CLASS_NAME, "CheckNodes", ex);
            }
        }

        /// <summary>
        /// function to validate the checked nodes based on the configured values by user
        /// </summary>
        internal void Next(TreeNode p_RootNode)
        {
            ArrayList FolderList = null;
            Hashtable FileTable = new Hashtable();
            int SelectedFolderCount = 0;
            
            string NodeId = string.Empty;
            string FileName = string.Empty;
            
            try
            {


                // A root with no child nodes skips everything below, so neither the alert nor the
                // navigation happens.
                if (p_RootNode.Nodes.Count != 0)
                {

                    foreach (TreeNode p_ChildNode in p_RootNode.Nodes)
                    {
                        // Each top-level child is treated as one file. Its checked descendant tags
                        // form that file's folder list.
                        FolderList = new ArrayList();
                        FolderList = getFolderList(p_ChildNode, FolderList);
                        // The count includes folders from files whose path turns out to be empty,
                        // even though those files are left out of FileTable.
                        SelectedFolderCount += FolderList.Count;

                        // The Tag set in Manager_OnFileNodeAdded is the reader id, and the Manager
                        // turns it into the file path.
                        NodeId = (string)p_ChildNode.Tag;


                        FileName = m_ManagerObj.GetFilePath(NodeId);
                        if (!string.IsNullOrEmpty(FileName))
                        {
                            // If two file nodes resolve to the same path, only the first one's
                            // folder list is kept.
                            if (!FileTable.ContainsKey(FileName))
                                FileTable.Add(FileName, FolderList);
                        }

                    }
                    // The alert is shown and navigation is stopped only when no folder under any
                    // file is checked.
                    if (SelectedFolderCount == 0)
                    {
                        Util.ShowAlert("PrinoVex", "PrinoVex Mail Converter-v1.0", "Please select atleast one folder.", Choice.OK, IconType.ERROR);
                        return;
                    }

                    // The table maps each file path to an ArrayList of checked folder tags, and
                    // the filter view reads it from the ViewDTO.
                    m_ViewDTOObj.FolderHierarchyVDTOObj.SelectedFoldersTable = FileTable;
                    this.m_NavigatorObj.NavigateTo(Views.FilterOption, this.m_ManagerObj, this.m_ViewDTOObj);

                }




            }
            catch (Exception ex)
            {
                this.m_LogFileObj.LogError(CLASS_NAME, "Next", ex);
            }

        }

        /// <summary>
        /// function to call previous View(i.e SourceFileSelection view)
        /// </summary>
        internal void Previous()
        {
            try
            {
                // Null manager and DTO arguments are passed when going back to source selection.
                this.m_NavigatorObj.NavigateTo(Views.SourceFileSelection, null, null);
            }
            catch (Exception ex)
            {
                this.m_LogFileObj.LogError(CLASS_NAME, "Previous", ex);
            }
        }

        /// <summary>
        /// function to call Cancel button function
        /// </summary>
        internal void Cancel()
        {
            try
            {
                // Scanning is stopped before leaving the view, and the progress bar is hidden
                // before the navigation.
                m_ManagerObj.StopScanning();
                if (OnHideProgressBar != null)
                {
                    OnHideProgressBar();
                }
                this.m_NavigatorObj.NavigateTo(Views.SourceFileSelection, null, null);
            }
            catch (Exception ex)
            {
                this.m_LogFileObj.LogError(CLASS_NAME, "Cancel", ex.Message);
            }

        }

        /// <summary>
        /// function to update the Tree nodes while folder scanning
        /// </summary>
        internal void UpdatingTreeView()
        {
            try
            {
                m_LogFileObj.LogError(CLASS_NAME, "UpdatingTreeView", "Started updating tree view");
                // The scan runs on its own thread, so this method returns at once. The events
                // raised from treeViewUpdation fire on that thread.
                Thread treeViewThread = new Thread(treeViewUpdation);
                treeViewThread.Start();

            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "UpdatingTreeView", ex);
            }
        }

        /// <summary>
        /// Returns the resource string for p_Key, or an empty string if the lookup throws.
        /// </summary>
        internal string LoadStringsFromResources(string p_Key)
        {
            ClassResourceManager ResManager = null;
            try
            {
                ResManager = new ClassResourceManager();
                return ResManager.GetString(p_Key);
            }
            catch (Exception ex)
            {

                m_LogFileObj.LogError(CLASS_NAME, "LoadStringsFromResources", ex.Message);
                return "";
            }
            finally
            {
                ResManager = null;
            }

        }

        /// <summary>
        /// function to get list of checked node tags
        /// </summary>
        private ArrayList getFolderList(TreeNode p_Node, ArrayList p_NodeList)
        {
            try
            {
                // Walks the tree depth first and adds the non-null Tag of each checked node.
                // Children of unchecked nodes are still visited.
                foreach (TreeNode p_ChildNode in p_Node.Nodes)
                {
                    if (p_ChildNode.Checked == true)
                    {
                        if (p_ChildNode.Tag != null)
                            p_NodeList.Add(p_ChildNode.Tag);
                    }
                    if (p_ChildNode.Nodes.Count != 0)
                    {

                        // The same list object is passed down and returned, so all levels add to
                        // one ArrayList.
                        p_NodeList = getFolderList(p_ChildNode, p_NodeList);

                    }




                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "getFolderList", ex);
            }
            // If an exception happens partway through, the tags gathered so far are still
            // returned.
            return p_NodeList;



        }

        /// <summary>
        /// function to update the Tree nodes while folder scanning
        /// </summary>
        private void treeViewUpdation()
        {
            try
            {
                // Without a RootNodeAdded subscriber the scan does not start. Only an error is
                // logged, and the progress bar is still hidden below.
                if (RootNodeAdded != null)
                {
                    // The counter is reset before the root node event and ReadFiles, so
                    // percentages for a new scan start again from 0.
                    m_FileScanCompleted = 0;
                    RootNodeAdded();
                    bool m_QuickScan = m_ViewDTOObj.SrcFileSelectionVDTOObj.QuickScan;
                    string m_TempFilePath = MessageClass.AppDataPath + @"\TempFolder";
                    // The total is set before ReadFiles runs, so it is in place when
                    // Manager_OnProgress divides by it during the scan.
                    m_TotalFileCount = m_ViewDTOObj.SrcFileSelectionVDTOObj.FileList.Count;
                    // SourceType is passed twice, in the second and fifth argument positions.
                    m_ManagerObj.ReadFiles(m_ViewDTOObj.SrcFileSelectionVDTOObj.FileList, m_ViewDTOObj.SrcFileSelectionVDTOObj.SourceType, m_QuickScan, m_TempFilePath,m_ViewDTOObj.SrcFileSelectionVDTOObj.SourceType,m_ViewDTOObj.SrcFileSelectionVDTOObj.FactoryClass);
                }
                else
                {
                    m_LogFileObj.LogError(CLASS_NAME, "treeViewUpdation", "event addRootNode is not registered");
                }
                // Runs after ReadFiles returns, or right away when the scan was skipped.
                if (OnHideProgressBar != null)
                    OnHideProgressBar();
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "treeViewUpdation", ex);
            }

        }

        /// <summary>
        /// function to get image index for the tree node
        /// </summary>
        private int getImageIndex(NodeDetails p_objFolder, bool p_folderIndexed)
        {
            // Index 8 is the fallback, and it is returned if the switch below throws, for example
            // when p_objFolder is null.
            int ImageIndex = 8;
            try
            {

                // Each folder type has one index for indexed folders and one for folders that are
                // not indexed. For example, CONTACT gives 13 when indexed and 25 when not.
                switch ((TORTEZA.MailConvertor.Common.FolderType)p_objFolder.FolderType)
                {
                    case TORTEZA.MailConvertor.Common.FolderType.APPOINTMENT:
                        if (!p_folderIndexed)
                            ImageIndex = 23;
                        else
                            ImageIndex = 11;
                        break;
                    case TORTEZA.MailConvertor.Common.FolderType.CONTACT:
                        if (!p_folderIndexed)
                            ImageIndex = 25;
                        else
                            ImageIndex = 13;
                        break;
                    case TORTEZA.MailConvertor.Common.FolderType.JOURNAL:
                        if (!p_folderIndexed)
                            ImageIndex = 27;
                        else
                            ImageIndex = 17;
                        break;
                    case TORTEZA.MailConvertor.Common.FolderType.STICKYNOTE:
                        if (!p_folderIndexed)
                            ImageIndex = 20;
                        else
                            ImageIndex = 7;
                        break;
                    case TORTEZA.MailConvertor.Common.FolderType.TASK:
                        if (!p_folderIndexed)
                            ImageIndex = 24;
                        else
                            ImageIndex = 12;
                        break;
                    // NOTE gives 8 whether or not the folder is indexed.
                    case TORTEZA.MailConvertor.Common.FolderType.NOTE:
                        if (!p_folderIndexed)
                            ImageIndex = 8;
                        else
                            ImageIndex = 8;
                        break;
                    // Folder types without a case of their own are shown as ordinary folders: 8
                    // when indexed, 21 when not.
                    default:
                        // Normal Folder

                        if (!p_folderIndexed)
                            ImageIndex = 21;
                        else
                            ImageIndex = 8;
                        break;
                }

            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "getImageIndex", ex);
            }
            return ImageIndex;
        }

    }
}
