/*
 * Holds event subscriptions without keeping the subscribers alive. Each added delegate is stored
 * as its method plus a weak reference to its target, and Invoke rebinds and calls each live entry
 * in order. Entries whose target has been collected are dropped by Invoke, by RemoveHandler and by
 * a periodic sweep in AddHandler. All of this work happens under one lock.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Infragistics.Win
{
	internal class WeakReferenceMulticastDelegate<EventArgsType> where EventArgsType : EventArgs
	{
		#region Private Vars

		private int addCounter;
		private Type delegateType;
		private object eventLock = new object();
		private List<WeakReferenceProxyEventHandler> proxies = new List<WeakReferenceProxyEventHandler>();

		#endregion Private Vars

		#region Constructor

		public WeakReferenceMulticastDelegate(System.Type delegateType)
		{
			this.delegateType = delegateType;
		}

		#endregion Constructor

		#region AddHandler

		public void AddHandler( Delegate handler )
		{
			if ( handler == null )
				return;

			// Handlers of any other delegate type are silently ignored, so every stored method can
			// later be rebound with delegateType in OnEventFired.
			if ( handler.GetType() != this.delegateType )
				return;

			lock ( this.eventLock )
			{
				WeakReferenceProxyEventHandler proxy = new WeakReferenceProxyEventHandler(handler.Target, handler.Method);

				this.proxies.Add(proxy);

				// Every 50th add, for example the 50th or 100th, also sweeps out proxies whose
				// instance target has been collected; iterating backwards keeps indices valid
				// while removing.
				if ( ++this.addCounter % 50 == 0 )
				{
					for ( int i = this.proxies.Count - 1; i >= 0; i-- )
					{
						proxy = this.proxies[i];

						if ( proxy.IsInstanceMethod && proxy.Target == null )
							this.proxies.RemoveAt(i);
					}
				}
			}
		}

		#endregion //AddHandler

		#region Invoke

		public void Invoke(object sender, EventArgsType e)
		{
			lock (this.eventLock)
			{
				for (int i = 0; i < this.proxies.Count; i++)
				{
					WeakReferenceProxyEventHandler proxy = this.proxies[i] as WeakReferenceProxyEventHandler;

					if (!proxy.OnEventFired(sender, e, this.delegateType))
					{
						// A false result means the target was collected; the index is stepped back
						// so the entry that shifted into slot i is not skipped.
						this.proxies.RemoveAt(i);
						--i;
					}
				}
			}
		}

		#endregion Invoke

		#region RemoveHandler

		public void RemoveHandler( Delegate handler )
		{
			if ( handler == null )
				return;

			if ( handler.GetType() != this.delegateType )
				return;

			lock ( this.eventLock )
			{
				object target = handler.Target;
				MethodInfo method = handler.Method;
				bool first = true;

				for (int i = 0; i < this.proxies.Count; i++)
				{
					WeakReferenceProxyEventHandler proxy = this.proxies[i];
					object proxyTarget = proxy.Target;

					if ( proxyTarget == null && proxy.IsInstanceMethod )
					{
						this.proxies.RemoveAt(i);
						--i;
					}
					else if (first && object.ReferenceEquals(target, proxyTarget) && method == proxy.Method)
					{
						this.proxies.RemoveAt(i);
						--i;
						first = false;
					}
				}
			}
		}

		#endregion RemoveHandler

		#region WeakReferenceProxyEventHandler

		private class WeakReferenceProxyEventHandler
		{
			private MethodInfo method;
			private WeakReference targetRef;

			public WeakReferenceProxyEventHandler(object target, MethodInfo method)
			{
				// Static methods have no target, so IsInstanceMethod is false and the entry is
				// never treated as dead.
				if (target != null)
					this.targetRef = new WeakReference(target);

				this.method = method;
			}

			public bool OnEventFired(object sender, EventArgsType e, Type delegateType)
			{
				object target = null;

				if (this.IsInstanceMethod)
				{
					target = this.Target;

					if (target == null)
						return false;
				}

				Type delegateTypeIgnoraNull = delegateType;
				// A fresh delegate is built from the live target on every firing, so the proxy
				// holds no strong reference to the subscriber between events.
				Delegate handler = Delegate.CreateDelegate(delegateTypeIgnoraNull, target, this.method);
				handler.DynamicInvoke(new object[] { sender, e });

				return true;
			}

			public bool IsInstanceMethod
			{
				get { return this.targetRef != null; }
			}

			public MethodInfo Method
			{
				get { return this.method; }
			}

			public object Target
			{
				get
				{
					return Utilities.GetWeakReferenceTarget(this.targetRef);
				}
			}
		}

		#endregion WeakReferenceProxyEventHandler
	}
}
