/*
 * Concrete AbstractTimeTask whose DoAction invokes the stored Action directly.
 */
using UnityEngine;
using System;
public class TimeTask : AbstractTimeTask
{

	private Action m_action;

	public TimeTask(){ }

	public override Action Action{ get { return m_action; } set { m_action = value; } }

	public override void DoAction(){ m_action (); }
}
