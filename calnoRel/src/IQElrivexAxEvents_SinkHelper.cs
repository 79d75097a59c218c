/*
 * Receives callbacks through an event interface and hands each one to a matching delegate field,
 * so managed code can react to them. Each interface method reads its own public delegate field
 * and, when that field is non-null, invokes it with the arguments unchanged; when it is null the
 * call returns without doing anything. The fields are public and start out null, so the code that
 * creates the helper must assign the delegates it wants before callbacks arrive, and may combine
 * or clear them later. The int field starts at zero and no method here uses it.
 */
using System.Runtime.InteropServices;

namespace calnoRel
{
	/// <summary>
	/// FHidden hides the type from type-library browsers, and ClassInterfaceType.None means COM
	/// callers get no generated class interface, so they reach the object only through the event
	/// interface it implements.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
	public sealed class IQElrivexAxEvents_SinkHelper : IQElrivexAxEvents
	{
		/// <summary>
		/// The null check lets a subscriber listen to only some events: an unassigned field makes
		/// the callback a no-op instead of throwing a NullReferenceException.
		/// </summary>
		public void valueChanged()
		{
			if (this.m_valueChangedDelegate != null)
			{
				this.m_valueChangedDelegate();
			}
		}

		/// <summary>
		/// The message string is passed on exactly as received, so a null or empty string reaches
		/// the handler unchanged.
		/// </summary>
		public void fromUIConsoleMessage(string message)
		{
			if (this.m_fromUIConsoleMessageDelegate != null)
			{
				this.m_fromUIConsoleMessageDelegate(message);
			}
		}

		public void fromUIProjectLoaded()
		{
			if (this.m_fromUIProjectLoadedDelegate != null)
			{
				this.m_fromUIProjectLoadedDelegate();
			}
		}

		public void fromUICurrentSelectedFunctionChanged(string functionId)
		{
			if (this.m_fromUICurrentSelectedFunctionChangedDelegate != null)
			{
				this.m_fromUICurrentSelectedFunctionChangedDelegate(functionId);
			}
		}

		public void fromUICurrentSelectedPageChanged(string functionId, string pageGuid)
		{
			if (this.m_fromUICurrentSelectedPageChangedDelegate != null)
			{
				this.m_fromUICurrentSelectedPageChangedDelegate(functionId, pageGuid);
			}
		}

		/// <summary>
		/// addToSelection is forwarded as-is; whether the object joins the current selection or
		/// replaces it is decided by the handler, not here.
		/// </summary>
		public void fromUISelectedObjectChanged(string functionId, int pageIndex, string objectId, bool addToSelection)
		{
			if (this.m_fromUISelectedObjectChangedDelegate != null)
			{
				this.m_fromUISelectedObjectChangedDelegate(functionId, pageIndex, objectId, addToSelection);
			}
		}

		public void fromUIObjectDeselected(string functionId, int pageIndex, string objectId)
		{
			if (this.m_fromUIObjectDeselectedDelegate != null)
			{
				this.m_fromUIObjectDeselectedDelegate(functionId, pageIndex, objectId);
			}
		}

		/// <summary>
		/// Position values, index and item count go to the handler untouched, with no range check.
		/// </summary>
		public void fromUIObjectPositionChanged(string objectId, int x, int y, int index, int totalItems)
		{
			if (this.m_fromUIObjectPositionChangedDelegate != null)
			{
				this.m_fromUIObjectPositionChangedDelegate(objectId, x, y, index, totalItems);
			}
		}

		/// <summary>
		/// Only the object id and the new size arrive here; this callback carries no object index.
		/// </summary>
		public void fromUIObjectSizeChanged(string objectId, int width, int height)
		{
			if (this.m_fromUIObjectSizeChangedDelegate != null)
			{
				this.m_fromUIObjectSizeChangedDelegate(objectId, width, height);
			}
		}

		/// <summary>
		/// The method is void and takes no arguments, so nothing the handler computes flows back to
		/// the caller through this call.
		/// </summary>
		public void fromUIRequestProjectPath()
		{
			if (this.m_fromUIRequestProjectPathDelegate != null)
			{
				this.m_fromUIRequestProjectPathDelegate();
			}
		}

		public void allPopupsAreClosedAdvice()
		{
			if (this.m_allPopupsAreClosedAdviceDelegate != null)
			{
				this.m_allPopupsAreClosedAdviceDelegate();
			}
		}

		public void fromUICaptureScreenEndStatus(bool success)
		{
			if (this.m_fromUICaptureScreenEndStatusDelegate != null)
			{
				this.m_fromUICaptureScreenEndStatusDelegate(success);
			}
		}

		/// <summary>
		/// The three values go to the handler in the same order they arrive, with no check that
		/// pageIndex is in range or that functionId is non-empty.
		/// </summary>
		public void fromUIAdvicePageReady(bool ready, string functionId, int pageIndex)
		{
			if (this.m_fromUIAdvicePageReadyDelegate != null)
			{
				this.m_fromUIAdvicePageReadyDelegate(ready, functionId, pageIndex);
			}
		}

		public void changingLineEnded(string lineName)
		{
			if (this.m_changingLineEndedDelegate != null)
			{
				this.m_changingLineEndedDelegate(lineName);
			}
		}

		public void fromUIfuncDeleted(bool success, string functionId)
		{
			if (this.m_fromUIfuncDeletedDelegate != null)
			{
				this.m_fromUIfuncDeletedDelegate(success, functionId);
			}
		}

		public void fromUIfuncCreated(string functionId)
		{
			if (this.m_fromUIfuncCreatedDelegate != null)
			{
				this.m_fromUIfuncCreatedDelegate(functionId);
			}
		}

		/// <summary>
		/// Coordinates here are doubles, unlike the int positions and sizes in the object
		/// callbacks, and they are forwarded without rounding.
		/// </summary>
		public void fromUImouseMoved(double x, double y)
		{
			if (this.m_fromUImouseMovedDelegate != null)
			{
				this.m_fromUImouseMovedDelegate(x, y);
			}
		}

		public void fromUIFontInstalledStatus(bool installed)
		{
			if (this.m_fromUIFontInstalledStatusDelegate != null)
			{
				this.m_fromUIFontInstalledStatusDelegate(installed);
			}
		}

		/// <summary>
		/// Being internal, the helper can only be created from this assembly. Setting every field
		/// again repeats the defaults a new object already has, so a fresh helper ignores every
		/// callback until a delegate is assigned.
		/// </summary>
		internal IQElrivexAxEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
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
			this.m_changingLineEndedDelegate = null;
			this.m_fromUIfuncDeletedDelegate = null;
			this.m_fromUIfuncCreatedDelegate = null;
			this.m_fromUImouseMovedDelegate = null;
			this.m_fromUIFontInstalledStatusDelegate = null;
		}

		/// <summary>
		/// Each delegate field is public so the owner can set, combine or clear handlers directly;
		/// if a multicast delegate is stored, invoking it calls all its targets in order.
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

		public IQElrivexAxEvents_changingLineEndedEventHandler m_changingLineEndedDelegate;

		public IQElrivexAxEvents_fromUIfuncDeletedEventHandler m_fromUIfuncDeletedDelegate;

		public IQElrivexAxEvents_fromUIfuncCreatedEventHandler m_fromUIfuncCreatedDelegate;

		public IQElrivexAxEvents_fromUImouseMovedEventHandler m_fromUImouseMovedDelegate;

		public IQElrivexAxEvents_fromUIFontInstalledStatusEventHandler m_fromUIFontInstalledStatusDelegate;

		/// <summary>
		/// Set to 0 in the constructor; no method in this class reads or changes it afterward.
		/// </summary>
		public int m_dwCookie;
	}
}
