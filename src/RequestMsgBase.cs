namespace Message
{
    /// <summary>
    /// A request: type 0 goes by HTTP, any other type by the socket. Its body is the public fields
    /// of the request's own class, as JSON.
    /// </summary>
    public class RequestMsgBase
    {
        protected int m_actionId;
        protected int m_type;

        public RequestMsgBase(int actionId, int type)
        {
            m_actionId = actionId;
            m_type = type;
        }

        public int getActionId()
        {
            return m_actionId;
        }

        public int getType()
        {
            return m_type;
        }
    }
}
