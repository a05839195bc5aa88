namespace Message
{
    /// <summary>
    /// A message from the server: its action id and its JSON body.
    /// </summary>
    public class ResponseMsgBase
    {
        protected int m_actionId;
        public string m_body;

        public ResponseMsgBase(int actionId, string body)
        {
            m_actionId = actionId;
            m_body = body;
        }

        public int getActionId()
        {
            return m_actionId;
        }
    }
}
