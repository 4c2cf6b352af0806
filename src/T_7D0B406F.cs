/*
 * Modal window that darkens the background, takes its click message from the serialized field and
 * closes itself on Back.
 */
using UnityEngine;


public class T_7D0B406F : T_D25B278
{
	public bool m_closeOnBGClicked;

	public string m_messageOnClick = string.Empty;

	public T_7D0B406F()
	{
	}

	public override eWindowType WindowType
	{
		get
		{
			return eWindowType.kModal;
		}
	}

	public override bool DarkenBackground
	{
		get
		{
			return true;
		}
	}

	public override string MessageOnClick
	{
		get
		{
			return this.m_messageOnClick;
		}
	}

	/// <summary>
	/// Always false here; subclasses can override it.
	/// </summary>
	public virtual bool PassThru
	{
		get
		{
			return false;
		}
	}

	public override void Back()
	{
		CloseWindow();
	}
}
