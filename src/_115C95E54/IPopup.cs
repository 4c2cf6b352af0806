using System;
using System.Collections.Generic;

namespace _115C95E54
{
	public delegate void EngageResponse(string name, int statusCode, string response);

	public interface IPopup
	{
		event EventHandler BeforePrepare;

		event EventHandler AfterPrepare;

		event EventHandler BeforeShow;

		event EventHandler BeforeClose;

		event EventHandler AfterClose;

		event EventHandler<T_E9D2082C> Dismiss;

		event EventHandler<T_E9D2082C> Action;

		void Prepare(Dictionary<string, object> parameters);

		void Show();

		void Close();

		/// <summary>
		/// Events can only be invoked inside the implementing class, so these methods let outside
		/// code raise them.
		/// </summary>
		void RaiseDismiss(T_E9D2082C args);

		void RaiseAction(T_E9D2082C args);
	}
}
