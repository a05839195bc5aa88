/*
 * Queues outgoing requests and incoming responses, then drains them from Update, handing requests
 * to NetManager and responses to handlers registered per action id. recMsg and sendMsg only
 * enqueue. Requests of type 0 wait in a list that drains only while NetManager is not connected,
 * and the other list drains only while it is. A repeating HeartLoop keeps heartbeat and reconnect
 * counters, and ReConnect stays blocked until Reset clears m_IsReconnect.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Message;
using Net;
using LitJson;
using Util;

public class NetworkMsgManager : MonoBehaviour
{

    public delegate void ParseCommand(ResponseMsgBase msgBase);
	/// <summary>
	/// One handler per action id; registering again replaces it.
	/// </summary>
	private Dictionary<int, ParseCommand> m_parser = new Dictionary<int, ParseCommand>();
	private List<RequestMsgBase> m_listSedMsg = new List<RequestMsgBase>();
    private List<RequestMsgBase> m_listHttpSedMsg = new List<RequestMsgBase>();
    private List<ResponseMsgBase> m_listRecMsg = new List<ResponseMsgBase>();
    
    public int m_sceneInd = 0;
    public bool m_isLogout = false;//主动退出登录状态
    /// <summary>
    /// HeartRec raises m_LiftNum up to m_LiftNumMax, and HeartLoop reconnects once it is zero or
    /// below.
    /// </summary>
    public int m_LiftNumMax = 5;
    public int m_LiftNum = 5;
    public long m_HeartCount = 0;
	public bool m_IsReconnect = false;
	/// <summary>
	/// Measured in HeartLoop ticks: with the 1 second interval, 20 ticks are about 20 seconds
	/// before m_isBackLogin is set.
	/// </summary>
	public long m_ReconnectTimeMax = 20;
	public long m_ReconnectTime = 0;
	public long m_HeartSendIndex = 0;
	public int m_HeartLoopDis = 1;//{秒}
	private static NetworkMsgManager myInstance;

    void Awake()
    {
		// The repeat rate is read once here, so later changes to m_HeartLoopDis do not change it.
		InvokeRepeating("HeartLoop", 5f, m_HeartLoopDis);//循环发送心跳包
    }

    void checkInit()
    {
        NetManager.Instance.Init();
        NetManager.Instance.SendConnect();
    }

    // Use this for initialization
    void Start()
    {
    }

	void OnDisable()
	{
        Debug.LogError("NetworkMsgManager OnDisable:");
    }

	void OnEnable()
	{
        Debug.LogError("NetworkMsgManager OnEnabled:");
    }

	void OnDestroy()
	{
		NetManager.Instance.OnRemove();
		myInstance = null;

    }

    // Update is called once per frame
    void Update()
    {
		NetManager.Instance.OnUpdate();

        if (Time.frameCount % 2 != 0)
        {
            return;
        }

        int count = 0;
        while (m_listRecMsg.Count > 0)
        {
            count++;
            // count rises before this check, so 19 messages are handled per even frame and the
            // rest wait.
            if (count >= 20)
            {
                break;
            }
            try
            {
                if (m_listRecMsg[0] != null)
                {
                    DistributedResponse(m_listRecMsg[0]);
                }
                else
                {
                    Debug.LogError("DistributedResponse null");
                }
                
            }
            catch (Exception)
            {

				Debug.LogError("DistributedResponse error" + m_listRecMsg[0].getActionId());
            }
            // Removal comes after the try, so a message whose handler throws is dropped, not
            // retried forever.
            m_listRecMsg.RemoveAt(0);
        }
        count = 0;
        if (NetManager.Instance.IsConnected())
        {
            while (m_listSedMsg.Count > 0)
            {
                count++;
                if (count >= 20)
                {
                    break;
                }
                try
                {
                    if (m_listSedMsg[0] != null)
                    {
                        ParseRequest(m_listSedMsg[0]);
                    }
                    else
                    {
                        Debug.LogError("ParseRequest null");
                    }

                }
                catch (Exception)
                {

						Debug.LogError("ParseRequest error" + m_listSedMsg[0].getActionId());
                }
                m_listSedMsg.RemoveAt(0);
            }
        }
        else
        {
            while (m_listHttpSedMsg.Count > 0)
            {
                count++;
                if (count >= 20)
                {
                    break;
                }
                try
                {
                    if (m_listHttpSedMsg[0] != null)
                    {
                        ParseRequest(m_listHttpSedMsg[0]);
                    }
                    else
                    {
                        Debug.LogError("ParseRequest null");
                    }
                }
                catch (Exception)
                {

					Debug.LogError("ParseRequest error" + m_listHttpSedMsg[0].getActionId());
                }
                m_listHttpSedMsg.RemoveAt(0);
            }
        }
	}

	public void clear()
	{
		m_listRecMsg.Clear();
		m_listSedMsg.Clear();
        m_listHttpSedMsg.Clear();
    }
	static public NetworkMsgManager Instance
	{
		get
		{
			if (myInstance == null)
			{
                    // FindObjectOfType yields null when no such component is in the scene, so
                    // callers can get null.
                    myInstance = FindObjectOfType(typeof(NetworkMsgManager)) as NetworkMsgManager;
			}

			return myInstance;
		}
	}

    public void DistributedResponse(ResponseMsgBase msgBase)
    {
        int actionId = msgBase.getActionId();
        // Action id 110 is ignored before handler lookup.
        if (actionId == 110)
        {
            return;
        }
        if (m_parser.ContainsKey(actionId))
        {
            ParseCommand parse_fun = m_parser[actionId];
            if (parse_fun != null)
                parse_fun(msgBase);
        }
    }

	public void ParseRequest(RequestMsgBase msgBase)
    {
        if (msgBase != null)
        {
            NetManager.Instance.SendMessage(msgBase);
        }
    }
    public void recMsg(int actionId, System.Object proto)
    {
        Debug.LogError("recMsg:" + actionId);
        // The payload is cast with as, so a proto that is not a string becomes a null body.
        m_listRecMsg.Add(new ResponseMsgBase(actionId, proto as string));
    }

    public void sendMsg(RequestMsgBase requestBase)
    {
        Debug.LogError("sendMsg:" + requestBase.getActionId());
        // Type 0 goes to the list Update drains while disconnected; any other type waits for a
        // connection.
        if (requestBase.getType() == 0)
        {
            m_listHttpSedMsg.Add(requestBase);
        }
        else
        {
            m_listSedMsg.Add(requestBase);
        }
    }

	/// <summary>
	/// Always returns true; any previous handler for the id is replaced.
	/// </summary>
	public bool RegParseFun(ParseCommand parse_fun , int actionId )
	{
		if (m_parser.ContainsKey(actionId))
		{
			m_parser.Remove(actionId);
		}
		m_parser[actionId] = parse_fun;
		return true;
	}

	public void DetachParseFun(int actionId )
	{
		if (m_parser.ContainsKey(actionId))
		{
			m_parser[actionId] = null;
			m_parser.Remove(actionId);
		}
	}

	bool canReconnect()
	{
		// Reconnect is allowed only outside scene 0 and when the user has not logged out.
		return m_sceneInd != 0 && !m_isLogout;
	}

	public void ReConnect()
	{
		if (!canReconnect())
			return;
        if (m_IsReconnect)
            return;
        // Pending messages in both directions are discarded before reconnecting.
        clear();
		NetManager.Instance.ReConnect();
		m_IsReconnect = true;
	}

	public void Reset()
	{
		NetManager.Instance.m_isBackLogin = false;
		m_LiftNum = m_LiftNumMax;
		m_HeartCount = 0;
		m_HeartSendIndex = 0;
		m_IsReconnect = false;
		m_ReconnectTime = 0;
	}

	public void ConnectTimeOut()
	{
		try
		{
			// A throw from the check is treated the same as not being connected.
			if( !NetManager.Instance.IsConnected() )
			{
				NetManager.Instance.OnDisConnect();
			}
		}
		catch(Exception)
		{
			NetManager.Instance.OnDisConnect();
		}
	}

	public void startLogin()
	{
		clear();
		checkInit();
	}

    public void startLoginWeChat(string code)
    {
        checkInit();
    }

	//发送心跳包
	void sendHeart()
	{
		// Only advances the index that HeartRec compares replies with.
		m_HeartSendIndex++;
	}

	//循环发送心跳包
	void HeartLoop()
	{
		// All heartbeat and reconnect timing runs only while m_sceneInd is 1.
		if(m_sceneInd==1)
		{
			//重连计时
			if(m_IsReconnect)
			{
				m_ReconnectTime++;
				if(m_ReconnectTime >= m_ReconnectTimeMax)
				{
					// Clamped at the limit, e.g. 20, so m_isBackLogin is set again on every later
					// tick.
					m_ReconnectTime = m_ReconnectTimeMax;
					NetManager.Instance.m_isBackLogin = true;
				}
			}
			//一次在线2*n秒一个心跳包
			if(m_HeartCount%2==0)
			{
				sendHeart();
			}
			else
			{
			}
			m_HeartCount++;
			// Reconnects only when heartbeat credit is used up and neither a back-login nor a
			// reconnect is pending.
			if(m_LiftNum<=0 && !NetManager.Instance.m_isBackLogin && !m_IsReconnect)
			{
				ReConnect();
			}
		}
	}

	//回复心跳包响应
	void HeartRec(long index)
	{
		// Only a reply to the latest index counts; earlier replies are ignored.
		if(m_HeartSendIndex == index)
		{
			m_LiftNum++;
			// Capped: a reply at 5 leaves it at 5, while a reply at 3 makes it 4.
			if(m_LiftNum>m_LiftNumMax)
			{
				m_LiftNum = m_LiftNumMax;
			}
		}
	}
}
