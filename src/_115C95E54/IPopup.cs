/*
 * Popup contract with Prepare taking a parameter dictionary, then Show and Close, and events named
 * around each step; RaiseDismiss and RaiseAction fire the two events carrying popup args.
 */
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

		event EventHandler<DeltaDNA.PopupEventArgs> Dismiss;

		event EventHandler<DeltaDNA.PopupEventArgs> Action;

		void Prepare(Dictionary<string, object> parameters);

		void Show();

		void Close();

		void RaiseDismiss(DeltaDNA.PopupEventArgs args);

		void RaiseAction(DeltaDNA.PopupEventArgs args);
	}
}
