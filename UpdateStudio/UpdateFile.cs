/*
 * Holds one entry of an update list: a file name relative to a base folder, plus the size, date,
 * CountOf and flags read from the list. FullName works out where the file lives. It uses the
 * optional TagDir, with its %Name% token translated through UpdateList.TagDirData.
 */
using System;
using System.IO;

namespace UpdateStudio
{
    public class UpdateFile
    {
        private int m_CountOf;
        private string m_FileName;
        private string m_FullName;
        private DateTime m_ModifyDate;
        private bool m_Regist;
        private int m_Size;
        private string m_TagDir;

        public UpdateFile(string path, string filename)
        {
            // Empty strings as well as null raise ArgumentNullException.
            if (string.IsNullOrEmpty(path))
                throw new ArgumentNullException("path");
            if (string.IsNullOrEmpty(filename))
                throw new ArgumentNullException("filename");
            m_FullName = Path.Combine(path, filename);
            m_FileName = filename;
        }

        public int CountOf
        {
            get { return m_CountOf; }
            set { m_CountOf = value; }
        }

        public string FullName
        {
            get
            {
                if (string.IsNullOrEmpty(m_TagDir))
                    return m_FullName;
                return CombinTagDir(m_TagDir, m_FileName);
            }
        }

        public DateTime ModifyDate
        {
            get { return m_ModifyDate; }
            set { m_ModifyDate = value; }
        }

        public string Name
        {
            get { return m_FileName; }
        }

        public bool Regist
        {
            get { return m_Regist; }
            set { m_Regist = value; }
        }

        public int Size
        {
            get { return m_Size; }
            set { m_Size = value; }
        }

        public string TagDir
        {
            get { return m_TagDir; }
            set { m_TagDir = value; }
        }

        private string CombinTagDir(string tagDir, string fileName)
        {
            // The token runs from the first '%' to the last. For "%Desktop%\Icons", start is 0 and
            // length 9, so key "%Desktop%" is replaced by the desktop path and joined with the
            // file name. A key missing from TagDirData looks up null, and Replace then deletes the
            // token. A TagDir without '%' falls back to the constructor path.
            if (tagDir.Contains("%"))
            {
                int start = tagDir.IndexOf("%");
                int length = tagDir.LastIndexOf("%") - start + 1;
                string key = tagDir.Substring(start, length);
                return Path.Combine(tagDir.Replace(key, UpdateList.TagDirData[key]), fileName);
            }
            return m_FullName;
        }

        public override string ToString()
        {
            return m_FileName;
        }
    }
}
