/*
 * Receives event calls through IQElrivexAxEvents and relays each one to its own delegate field.
 * Every event method checks its field and, when it holds a handler, invokes it with the arguments
 * passed through unchanged. When the field is null, the call returns without effect, so an event
 * raised before its handler is assigned is lost. The fields are public and start out null or zero,
 * so other code must fill them for any event to reach managed handlers. The constructor is
 * internal, which limits creating instances to code in the same assembly.
 */
using System.Runtime.InteropServices;
namespace fentaTo
{
	/// <summary>
	/// ClassInterfaceType.None exposes no class interface to COM, so the control reaches this
	/// object only through IQElrivexAxEvents and the event methods below.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class IQElrivexAxEvents_SinkHelper : IQElrivexAxEvents
	{
		/// <summary>
		/// Set to 0 in the constructor. Nothing in this class reads or changes it afterward, so any
		/// other value comes from code outside the class.
		/// </summary>
		public int m_dwCookie;
		/// <summary>
		/// There is one delegate field per event method, and a null field means that event is
		/// ignored. A field holding a combined delegate invokes every handler in it, in order.
		/// </summary>
		public IQElrivexAxEvents_valueChangedEventHandler m_valueChangedDelegate;
		public IQElrivexAxEvents_fromUIConsoleMessageEventHandler m_fromUIConsoleMessageDelegate;
		public IQElrivexAxEvents_fromUIProjectLoadedEventHandler m_fromUIProjectLoadedDelegate;
		public IQElrivexAxEvents_fromUICurrentSelectedFunctionChangedEventHandler m_fromUICurrentSelectedFunctionChangedDelegate;
		public IQElrivexAxEvents_fromUICurrentSelectedPageChangedEventHandler m_fromUICurrentSelectedPageChangedDelegate;
		public IQElrivexAxEvents_fromUISelectedObjectChangedEventHandler m_fromUISelectedObjectChangedDelegate;
		public IQElrivexAxEvents_fromUIObjectDeselectedEventHandler m_fromUIObjectDeselectedDelegate;
		public IQElrivexAxEvents_fromUIObjectPositionChangedEventHandler m_fromUIObjectPositionChangedDelegate;
		public IQElrivexAxEvents_fromUIObjectSizeChangedEventHandler m_fromUIObjectSizeChangedDelegate;
		public IQElrivexAxEvents_fromUIRequestProjectPathEventHandler m_fromUIRequestProjectPathDelegate;
		public IQElrivexAxEvents_allPopupsAreClosedAdviceEventHandler m_allPopupsAreClosedAdviceDelegate;
		public IQElrivexAxEvents_fromUICaptureScreenEndStatusEventHandler m_fromUICaptureScreenEndStatusDelegate;
		public IQElrivexAxEvents_fromUIAdvicePageReadyEventHandler m_fromUIAdvicePageReadyDelegate;
		/// <summary>
		/// Takes no arguments, so handlers learn only that the event occurred.
		/// </summary>
		public void valueChanged()
		{
			if (m_valueChangedDelegate != null)
			{
				m_valueChangedDelegate();
				return;
			}
			return;
		}
		public void fromUIConsoleMessage(string a)
		{
			if (m_fromUIConsoleMessageDelegate != null)
			{
				m_fromUIConsoleMessageDelegate(a);
				return;
			}
			return;
		}
		public void fromUIProjectLoaded()
		{
			if (m_fromUIProjectLoadedDelegate != null)
			{
				m_fromUIProjectLoadedDelegate();
				return;
			}
			return;
		}
		public void fromUICurrentSelectedFunctionChanged(string a)
		{
			if (m_fromUICurrentSelectedFunctionChangedDelegate != null)
			{
				m_fromUICurrentSelectedFunctionChangedDelegate(a);
				return;
			}
			return;
		}
		/// <summary>
		/// Both arguments reach the handler in the same order, so ("x", 2) arrives as ("x", 2).
		/// </summary>
		public void fromUICurrentSelectedPageChanged(string a, int b)
		{
			if (m_fromUICurrentSelectedPageChangedDelegate != null)
			{
				m_fromUICurrentSelectedPageChangedDelegate(a, b);
				return;
			}
			return;
		}
		public void fromUISelectedObjectChanged(string a, int b, string c, bool d)
		{
			if (m_fromUISelectedObjectChangedDelegate != null)
			{
				m_fromUISelectedObjectChangedDelegate(a, b, c, d);
				return;
			}
			return;
		}
		public void fromUIObjectDeselected(string a, int b, string c)
		{
			if (m_fromUIObjectDeselectedDelegate != null)
			{
				m_fromUIObjectDeselectedDelegate(a, b, c);
				return;
			}
			return;
		}
		/// <summary>
		/// The four integers are passed on without any check on range or sign.
		/// </summary>
		public void fromUIObjectPositionChanged(string a, int b, int c, int d, int e)
		{
			if (m_fromUIObjectPositionChangedDelegate != null)
			{
				m_fromUIObjectPositionChangedDelegate(a, b, c, d, e);
				return;
			}
			return;
		}
		public void fromUIObjectSizeChanged(string a, int b, int c)
		{
			if (m_fromUIObjectSizeChangedDelegate != null)
			{
				m_fromUIObjectSizeChangedDelegate(a, b, c);
				return;
			}
			return;
		}
		/// <summary>
		/// The method returns void, so nothing a handler produces is sent back to the caller of
		/// this method.
		/// </summary>
		public void fromUIRequestProjectPath()
		{
			if (m_fromUIRequestProjectPathDelegate != null)
			{
				m_fromUIRequestProjectPathDelegate();
				return;
			}
			return;
		}
		public void allPopupsAreClosedAdvice()
		{
			if (m_allPopupsAreClosedAdviceDelegate != null)
			{
				m_allPopupsAreClosedAdviceDelegate();
				return;
			}
			return;
		}
		public void fromUICaptureScreenEndStatus(bool a)
		{
			if (m_fromUICaptureScreenEndStatusDelegate != null)
			{
				m_fromUICaptureScreenEndStatusDelegate(a);
				return;
			}
			return;
		}
		/// <summary>
		/// An exception thrown by the handler is not caught here and propagates to whoever invoked
		/// this method; the same holds for every event method.
		/// </summary>
		public void fromUIAdvicePageReady(bool a, string b, int c)
		{
			if (m_fromUIAdvicePageReadyDelegate != null)
			{
				m_fromUIAdvicePageReadyDelegate(a, b, c);
				return;
			}
			return;
		}
		/// <summary>
		/// The null and zero assignments match the defaults the fields already have. The new object
		/// can take calls at once but forwards nothing until its fields are set.
		/// </summary>
		internal IQElrivexAxEvents_SinkHelper() : base()
		{
			m_dwCookie = 0;
			this.m_valueChangedDelegate = null;
			this.m_fromUIConsoleMessageDelegate = null;
			this.m_fromUIProjectLoadedDelegate = null;
			this.m_fromUICurrentSelectedFunctionChangedDelegate = null;
			this.m_fromUICurrentSelectedPageChangedDelegate = null;
			this.m_fromUISelectedObjectChangedDelegate = null;
			this.m_fromUIObjectDeselectedDelegate = null;
			this.m_fromUIObjectPositionChangedDelegate = null;
			this.m_fromUIObjectSizeChangedDelegate = null;
			this.m_fromUIRequestProjectPathDelegate = null;
			this.m_allPopupsAreClosedAdviceDelegate = null;
			this.m_fromUICaptureScreenEndStatusDelegate = null;
			this.m_fromUIAdvicePageReadyDelegate = null;
			return;
		}
	}
}
