/*
 * Builds, caches and hands out the view controls of the mail converter, and forwards cancel
 * requests. NavigateTo asks createAndRegister for the control matching a Views value.
 * createAndRegister uses lookUp to reuse a cached instance from the Hashtable, or builds and
 * stores a new one. The result then goes to the OnNavigateTo handler, so a handler must be
 * assigned first for anything to be shown. Failures are logged through the shared ExceptionLogger
 * and swallowed rather than rethrown.
 */
namespace TORTEZA.MailConvertor.Presenter {
    using TORTEZA.MailConvertor.Common;
    using TORTEZA.MailConvertor.Presenter;
    using TORTEZA.MailConvertor.View;
    using Logger;
    using System;
    using System.Collections;
    using System.Windows.Forms;
    using ReaderManager;
    

    
    /// <summary>
    /// This class reponsible for navigation among the UserControl.
    /// On user action navigate events fires this calss refresh the  UserControl.Load the user control.
    /// </summary>
    internal class Navigator {
        #region Delegate which routs UI event.These method will be defined in Main form
        /// <summary>
        /// The handler receives the requested Views value, the control object (possibly null) and a
        /// ViewDTO.
        /// </summary>
        internal delegate void Navigate(TORTEZA.MailConvertor.Common.Views p_UserCntrls, object p_ViewObject, TORTEZA.MailConvertor.Common.ViewDTO p_ViewDTO);
        /// <summary>
        /// If this is left null, NavigateTo still creates and caches the control, but nothing is
        /// passed on to display it.
        /// </summary>
        internal Navigate OnNavigateTo;

        internal delegate void CancelApp();
        /// <summary>
        /// Invoked by Cancel; when it is unassigned, Cancel only logs an error.
        /// </summary>
        internal CancelApp OnCancel;

        #endregion

        const string CLASS_NAME = "Navigator";
        /// <summary>
        /// These fields hold the same instances that are stored in m_ViewTable, one per kind of
        /// view.
        /// </summary>
        SysSrcFileSelectionView m_SrcFileSelectorObj = null;
        SysFolderHierarchyView m_FolderViewObj = null;
        SysFilterOptionView m_FilterCntrlObj = null;
        SysFrmMainPresenter m_MainFrmPresenterObj = null;
        SysProgressStatusView m_ProgressStatus = null;
        ViewDTO m_ViewDTOObj = null;

        /// <summary>
        /// Keyed by the int value of a Views member and holding the control built for it.
        /// createAndRegister adds an entry only after lookUp misses, so each key appears at most
        /// once.
        /// </summary>
        Hashtable m_ViewTable = null;
        ExceptionLogger m_LogFileObj = new ExceptionLogger(CLASS_NAME);

        /// <summary>
        /// Navigator constructor,
        /// create HashTable which stores instances of UserControl
        /// initialise navigation variable
        /// </summary>
        public Navigator( TORTEZA.MailConvertor.Common.ViewDTO p_DTOObj)
        {
            // This single DTO is shared with every control the navigator creates.
            m_ViewDTOObj = p_DTOObj;
            m_ViewTable = new Hashtable();
        }

        /// <summary>
        /// cancel the application.
        /// </summary>
        internal void Cancel()
        {
            try
            {
                if (OnCancel != null)
                    OnCancel();
                else
                    m_LogFileObj.LogError(CLASS_NAME, "Cancel", "event onCancelClick not registerd");
            }
            catch (Exception cancelException)
            {
                // Exceptions thrown inside the cancel handler end here, so the caller of Cancel
                // never sees them.
                m_LogFileObj.LogError(CLASS_NAME, "Cancel", cancelException);
            }
        }

        /// <summary>
        /// create and register the usercontrol and if creted and already then return it
        /// </summary>
        /// <param name="p_UserCntrl"></param>
        /// <returns></returns>
        private object createAndRegister(TORTEZA.MailConvertor.Common.Views p_UserCntrl, Manager p_ManagerObj)
        {
            try
            {
                // Checking the cache first means a view is constructed once and later navigations
                // reuse the same instance and its state. It also keeps Hashtable.Add from throwing
                // on a duplicate key.
                object UserCntrlObj = lookUp(p_UserCntrl);
                if (UserCntrlObj == null)
                {
                    // Any Views value without a case here falls through to the null return below.
                    switch (p_UserCntrl)
                    {
                        case TORTEZA.MailConvertor.Common.Views.FilterOption:
                            // Each new control is given this navigator and the shared DTO.
                            m_FilterCntrlObj = new SysFilterOptionView(this,m_ViewDTOObj);
                            m_ViewTable.Add((int)p_UserCntrl, m_FilterCntrlObj);
                            return m_FilterCntrlObj;

                        case TORTEZA.MailConvertor.Common.Views.DisplayFolderHierarchy:
                            m_FolderViewObj = new SysFolderHierarchyView(this, m_ViewDTOObj);
                            m_ViewTable.Add((int)p_UserCntrl, m_FolderViewObj);
                            return m_FolderViewObj;

                        case TORTEZA.MailConvertor.Common.Views.SourceFileSelection:
                            m_SrcFileSelectorObj = new SysSrcFileSelectionView(this, m_ViewDTOObj);
                            m_ViewTable.Add((int)p_UserCntrl, m_SrcFileSelectorObj);
                            return m_SrcFileSelectorObj;

                        case TORTEZA.MailConvertor.Common.Views.Progress:
                            m_ProgressStatus = new SysProgressStatusView(this, m_ViewDTOObj);
                            m_ViewTable.Add((int)p_UserCntrl, m_ProgressStatus);
                            return m_ProgressStatus;
                    }
                }
                else
                {
                    return UserCntrlObj;
                }
                // Reached only when the requested Views value has no case in the switch.
                return null;
            }
            catch (Exception createAndRegisterExp)
            {
                m_LogFileObj.LogError(CLASS_NAME, "CreateAndRegister", createAndRegisterExp);
                // If a constructor throws, Add is never reached, so nothing is cached and the next
                // request tries to build the control again.
                return null;
            }
        }

        /// <summary>
        /// search the useraControl in array list if usercontrol is there in Hashtable then return that UserControl.
        /// </summary>
        /// <param name="p_UsrCntrls"></param>
        /// <returns></returns>
        private object lookUp(TORTEZA.MailConvertor.Common.Views p_UsrCntrls)
        {
            try
            {
                if (m_ViewTable != null)
                {
                    if (m_ViewTable.Count > 0)
                    {
                        foreach (System.Collections.DictionaryEntry _Pair in m_ViewTable)
                        {
                            // Keys were stored as boxed ints, so both sides are compared as ints.
                            // For example, a control added under (int)Views.Progress is found by
                            // lookUp(Views.Progress).
                            if (Convert.ToInt32(_Pair.Key) == (int)p_UsrCntrls)
                            {
                                return _Pair.Value;
                            }
                        }
                    }
                }
                // A null result, from an empty table or no match, is what tells createAndRegister
                // to build the control.
                return null;
            }
            catch (Exception lookUpExp)
            {
                m_LogFileObj.LogError(CLASS_NAME, "lookUp", lookUpExp);
                return null;
            }

        }

        /// <summary>
        /// return the usercontrol accoring to given name
        /// </summary>
        /// <param name="p_SpecificUsrCntrls"></param>
        /// <returns></returns>
        private object NavigateTo(TORTEZA.MailConvertor.Common.Views p_SpecificUsrCntrls)
        {
            return null;
        }

        /// <summary>
        /// Open specified UserControl
        /// </summary>
        internal void NavigateTo(TORTEZA.MailConvertor.Common.Views p_SpecificUsrCntrls, Manager p_ManagerObj, TORTEZA.MailConvertor.Common.ViewDTO p_ViewDTO)
        {
            try
            {
                // createAndRegister can return null for an unhandled view or a failed
                // construction, and that null is still forwarded to the handler.
                object UsrCntrlObjLocal = null;
                //# Create uer control
                UsrCntrlObjLocal = createAndRegister(p_SpecificUsrCntrls,p_ManagerObj);
                //NavigateTo
                if (OnNavigateTo != null)
                    OnNavigateTo(p_SpecificUsrCntrls, UsrCntrlObjLocal,m_ViewDTOObj);
            }
            catch (Exception NavigateToSpecExp)
            {
                // Exceptions from the navigate handler are logged and not rethrown, so a failed
                // navigation leaves the current screen as it was.
                m_LogFileObj.LogError(CLASS_NAME, "NavigateTo", NavigateToSpecExp);
            }
        }
    }
}
