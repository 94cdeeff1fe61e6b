/*
 * Holds a read-only progress snapshot: an overall value, a current value, a file name and a stage.
 * Each longer constructor calls the next shorter one, then sets one more field.
 */
namespace UpdateStudio
{
    public class ProgressState
    {
        private int m_AllProgress;
        private int m_CurrentProgress;
        private string m_FileName;
        private ProgressStatus m_Status;

        /// <summary>
        /// FileName starts as the empty string, not null. Status keeps its default,
        /// ProgressStatus.None, unless the four-argument constructor is used.
        /// </summary>
        public ProgressState(int allProgress, int currentProgress)
        {
            this.m_FileName = string.Empty;
            this.m_AllProgress = allProgress;
            this.m_CurrentProgress = currentProgress;
        }

        /// <summary>
        /// A null fileName passed here replaces the empty default.
        /// </summary>
        public ProgressState(int allProgress, int currentProgress, string fileName) : this(allProgress, currentProgress)
        {
            this.m_FileName = fileName;
        }

        public ProgressState(int allProgress, int currentProgress, string fileName, ProgressStatus status) : this(allProgress, currentProgress, fileName)
        {
            this.m_Status = status;
        }

        public int AllProgress
        {
            get
            {
                return this.m_AllProgress;
            }
        }

        public int CurrentProgress
        {
            get
            {
                return this.m_CurrentProgress;
            }
        }

        public string FileName
        {
            get
            {
                return this.m_FileName;
            }
        }

        public ProgressStatus Status
        {
            get
            {
                return this.m_Status;
            }
        }
    }
}
