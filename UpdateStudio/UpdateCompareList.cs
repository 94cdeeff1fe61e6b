/*
 * Decides what an update must do by comparing a local update list with a server one. Compare first
 * checks the updater's own entry, Update.exe, and reports NeedUpdateSelf before looking at other
 * files. Otherwise it collects every server file that is new, absent on disk or changed, and
 * reports HasUpdateFile or None. A change is judged by CountOf, or by modification date when
 * UseLastUpdateTimeCompare is set before Compare.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;

namespace UpdateStudio
{
    public class UpdateCompareList
    {
        private UpdateList m_Local;
        private UpdateFile m_LocalUpdate;
        private Collection<UpdateFile> m_NeedUpdateFiles;
        private UpdateList m_Server;
        private UpdateFile m_ServerUpdate;
        private bool m_UseLastUpdateTimeCompare;

        public UpdateCompareList(UpdateList local, UpdateList server)
        {
            m_Local = local;
            m_Server = server;
            m_NeedUpdateFiles = new Collection<UpdateFile>();
        }

        public UpdateFile LocalUpdate
        {
            get { return m_LocalUpdate; }
        }

        public Collection<UpdateFile> NeedUpdateFiles
        {
            get { return m_NeedUpdateFiles; }
        }

        public UpdateFile ServerUpdate
        {
            get { return m_ServerUpdate; }
        }

        public bool UseLastUpdateTimeCompare
        {
            get { return m_UseLastUpdateTimeCompare; }
            set { m_UseLastUpdateTimeCompare = value; }
        }

        public UpdateCompareResult Compare()
        {
            UpdateFile serverUpdate = GetUpdateFile(m_Server, UpdateList.UpdateFileName);
            UpdateFile localUpdate = GetUpdateFile(m_Local, UpdateList.UpdateFileName);
            // Without an Update.exe entry on the server the self-check is skipped and both
            // LocalUpdate and ServerUpdate stay null. LocalUpdate also stays null when only the
            // server has that entry.
            if (serverUpdate != null)
            {
                m_ServerUpdate = serverUpdate;
                if (localUpdate == null)
                    return UpdateCompareResult.NeedUpdateSelf;
                m_LocalUpdate = localUpdate;
                if (m_UseLastUpdateTimeCompare)
                {
                    if (!serverUpdate.ModifyDate.Equals(localUpdate.ModifyDate))
                        return UpdateCompareResult.NeedUpdateSelf;
                }
                else if (serverUpdate.CountOf != localUpdate.CountOf)
                {
                    return UpdateCompareResult.NeedUpdateSelf;
                }
            }

            // Only server entries are scanned, so files present only in the local list are never
            // reported. The collection is not cleared first, so a second Compare call on the same
            // instance adds the matches again.
            foreach (UpdateFile serverFile in m_Server.Files)
            {
                UpdateFile localFile = GetUpdateFile(m_Local, serverFile.Name);
                if (localFile == null)
                    m_NeedUpdateFiles.Add(serverFile);
                else if (!File.Exists(serverFile.FullName))
                    m_NeedUpdateFiles.Add(serverFile);
                else if (m_UseLastUpdateTimeCompare)
                {
                    if (!serverFile.ModifyDate.Equals(localFile.ModifyDate))
                        m_NeedUpdateFiles.Add(serverFile);
                }
                else if (serverFile.CountOf != localFile.CountOf)
                    m_NeedUpdateFiles.Add(serverFile);
            }

            if (m_NeedUpdateFiles.Count > 0)
                return UpdateCompareResult.HasUpdateFile;
            return UpdateCompareResult.None;
        }

        /// <summary>
        /// Linear, case-insensitive search by Name that returns the first match or null.
        /// </summary>
        private static UpdateFile GetUpdateFile(UpdateList list, string fileName)
        {
            foreach (UpdateFile file in list.Files)
            {
                if (file.Name.Equals(fileName, StringComparison.OrdinalIgnoreCase))
                    return file;
            }
            return null;
        }

        public enum UpdateCompareResult
        {
            None = 0,
            NeedUpdateSelf = 1,
            HasUpdateFile = 2
        }
    }
}
