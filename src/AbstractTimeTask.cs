/*
 * Holds a timer task's id, millisecond interval and next tick; subclasses supply the Action and
 * how DoAction runs it.
 */
using System;

public abstract class AbstractTimeTask
{
	private uint m_uiTimeId;      // ID
	private int m_iInterval;    // 时间毫秒
	private ulong m_ulNextTick;     //下次执行时间

	public abstract System.Action Action{ set; get; }


	public abstract void DoAction();

	public uint TimeId{ get { return m_uiTimeId; } set { m_uiTimeId = value; } }

	public int Interval{ get { return m_iInterval; } set { m_iInterval = value; } }

	public ulong NextTick{ get { return m_ulNextTick; } set { m_ulNextTick = value; } }
}
