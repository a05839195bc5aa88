/*
 * Owns the socket and the pending HTTP replies behind one shared instance. SendMessage turns a
 * request into JSON and either starts a POST, kept with its action id, or writes a length-prefixed
 * frame to the socket. OnUpdate, polled each frame, drains socket bytes into m_received, cuts
 * whole frames off its front and passes on each id and body, then hands over each finished POST.
 * SendConnect, ReConnect and OnDisConnect replace or drop the client and clear partial data, while
 * OnRemove also forgets pending POSTs.
 */
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using LitJson;
using Message;
using UnityEngine;

namespace Net
{
    /// <summary>
    /// The connection to the game server. A socket frame is the 4-byte big-endian length of the
    /// rest, the 4-byte big-endian action id and the UTF-8 JSON body. Type 0 requests are HTTP POSTs.
    /// Whatever arrives is handed to NetworkMsgManager.recMsg in OnUpdate.
    /// </summary>
    public class NetManager
    {
        private static NetManager m_instance;
        private static readonly HttpClient m_http = new HttpClient();

        public bool m_isBackLogin = false;
        private TcpClient m_client;
        /// <summary>
        /// Bytes that do not yet form a whole frame carry over here between OnUpdate calls.
        /// </summary>
        private List<byte> m_received = new List<byte>();
        /// <summary>
        /// Each pending POST is paired with its request's action id, so its reply is reported under
        /// that id.
        /// </summary>
        private List<KeyValuePair<int, Task<string>>> m_httpReplies = new List<KeyValuePair<int, Task<string>>>();

        public static NetManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new NetManager();
                }
                return m_instance;
            }
        }

        public void Init()
        {
            m_isBackLogin = false;
            m_received.Clear();
        }

        /// <summary>
        /// Connects in the background; IsConnected tells when it is up.
        /// </summary>
        public void SendConnect()
        {
            // Dropping the old client first also clears its leftover bytes, so they are never read
            // as the start of a frame from the new connection.
            OnDisConnect();
            m_client = new TcpClient();
            // The connect is not awaited. Only a failure is reported, through a continuation that
            // runs just when the task faults.
            m_client.ConnectAsync(AppConst.SocketHost, AppConst.SocketPort).ContinueWith(t => Debug.LogError("connect failed: " + t.Exception.InnerException.Message), TaskContinuationOptions.OnlyOnFaulted);
        }

        public bool IsConnected()
        {
            return m_client != null && m_client.Connected;
        }

        public void SendMessage(RequestMsgBase msg)
        {
            string body = JsonMapper.ToJson(msg);
            if (msg.getType() == 0)
            {
                // The POST goes to the base URL plus the id, e.g. action 1001 to HttpUrl + "1001",
                // and is not awaited; OnUpdate picks up its result later.
                m_httpReplies.Add(new KeyValuePair<int, Task<string>>(msg.getActionId(), Post(AppConst.HttpUrl + msg.getActionId(), body)));
                return;
            }
            byte[] json = Encoding.UTF8.GetBytes(body);
            byte[] frame = new byte[8 + json.Length];
            // The length counts the id and the body but not itself, so a 10-byte body gives an
            // 18-byte frame whose first four bytes hold 14.
            BinaryPrimitives.WriteInt32BigEndian(frame, 4 + json.Length);
            BinaryPrimitives.WriteInt32BigEndian(new System.Span<byte>(frame, 4, 4), msg.getActionId());
            json.CopyTo(frame, 8);
            m_client.GetStream().Write(frame, 0, frame.Length);
        }

        /// <summary>
        /// Reads what has arrived without waiting and hands on each whole frame and finished reply.
        /// </summary>
        public void OnUpdate()
        {
            if (IsConnected())
            {
                NetworkStream stream = m_client.GetStream();
                byte[] buffer = new byte[4096];
                // Reads only while bytes are already waiting, so OnUpdate never blocks on the
                // server.
                while (stream.DataAvailable)
                {
                    int count = stream.Read(buffer, 0, buffer.Length);
                    m_received.AddRange(new System.ArraySegment<byte>(buffer, 0, count));
                }
                while (m_received.Count >= 8)
                {
                    byte[] data = m_received.ToArray();
                    // A frame is whole once 4 + length bytes are present; until then the loop
                    // stops and waits. With length 14, 18 bytes are needed: the id is bytes 4 to 7
                    // and the body is the 10 bytes from offset 8.
                    int length = BinaryPrimitives.ReadInt32BigEndian(data);
                    if (data.Length < 4 + length)
                    {
                        break;
                    }
                    // The frame is removed before recMsg runs, so the next pass starts at the
                    // following frame's length.
                    m_received.RemoveRange(0, 4 + length);
                    NetworkMsgManager.Instance.recMsg(BinaryPrimitives.ReadInt32BigEndian(new System.ReadOnlySpan<byte>(data, 4, 4)), Encoding.UTF8.GetString(data, 8, length - 4));
                }
            }
            // Iterating over a copy lets finished replies be removed during the loop. Failed
            // replies are logged and dropped.
            foreach (KeyValuePair<int, Task<string>> reply in m_httpReplies.ToArray())
            {
                if (reply.Value.IsCompleted)
                {
                    m_httpReplies.Remove(reply);
                    if (reply.Value.IsCompletedSuccessfully)
                    {
                        NetworkMsgManager.Instance.recMsg(reply.Key, reply.Value.Result);
                    }
                    else
                    {
                        Debug.LogError("http failed: " + reply.Value.Exception.InnerException.Message);
                    }
                }
            }
        }

        public void OnDisConnect()
        {
            if (m_client != null)
            {
                m_client.Close();
                m_client = null;
            }
            m_received.Clear();
        }

        public void ReConnect()
        {
            OnDisConnect();
            SendConnect();
        }

        public void OnRemove()
        {
            OnDisConnect();
            m_httpReplies.Clear();
        }

        private static async Task<string> Post(string url, string body)
        {
            HttpResponseMessage response = await m_http.PostAsync(url, new StringContent(body, Encoding.UTF8, "application/json"));
            return await response.Content.ReadAsStringAsync();
        }
    }
}
