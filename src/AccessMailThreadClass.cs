namespace LotusToCloud
{
    /// <summary>
    /// The work item NSFReader queues on the thread pool for one mail: where its attachments and
    /// its .eml go, the folder it belongs to and the NoteID the worker reopens it by.
    /// </summary>
    class AccessMailThreadClass
    {
        public string m_AttachmentPath;
        public string m_CurrentFoldName;
        public string m_DestFolderPath;
        public int m_iIndex;
        public string m_MailDocId;

        public AccessMailThreadClass(string p_AttachmentPath, string p_CurrentFoldName, string p_DestFolderPath, int p_iIndex, string p_MailDocId)
        {
            m_AttachmentPath = p_AttachmentPath;
            m_CurrentFoldName = p_CurrentFoldName;
            m_DestFolderPath = p_DestFolderPath;
            m_iIndex = p_iIndex;
            m_MailDocId = p_MailDocId;
        }
    }
}
