/*
 * Discovers Hue bridges over SSDP: the constructor subscribes the caller's sink and immediately
 * starts an asynchronous multicast search using the partial match filter. Each search response
 * reaches UPnPControlPointSearchSink, which keeps a table keyed by USN, builds a HueBridge for
 * each unseen USN, reads its description and raises OnAddedDevice only when it proves to be Hue.
 * EndSearch stops a running search early.
 */
using System;
using System.Collections;
using System.Net;
using System.Net.NetworkInformation;
using sysComponents.Support;

namespace sysComponents.Hue
{
    public class UPnPSmartControlPoint
    {
	    public delegate void DeviceHandler(UPnPSmartControlPoint sender, HueBridge device);
        public event DeviceHandler OnAddedDevice = null;
        public event DeviceHandler OnRemovedDevice = null;

        private SSDP ssdp = null;
        private object deviceTableLock;
        private Hashtable deviceTable = null;
        private SSDP.SearchHandler UPnPControlPointSearchSinkHandler;
        private string matchFilter;

        public UPnPSmartControlPoint(DeviceHandler OnAddedDeviceSink, string DevicePartialMatchFilter, SSDP.searchFinishedHandler OnSearchFinishedSink)
        {
			// The sink is attached before the search starts at the end of the constructor, so even
			// the earliest responses reach it.
			OnAddedDevice += OnAddedDeviceSink;
            matchFilter = DevicePartialMatchFilter;

            deviceTableLock = new object();
            deviceTable = new Hashtable();
            ssdp = new SSDP(60);

            ssdp.MX = 5;
            UPnPControlPointSearchSinkHandler = UPnPControlPointSearchSink;
            ssdp.OnSearch += UPnPControlPointSearchSinkHandler;
            if (OnSearchFinishedSink != null) {
                ssdp.OnSearchFinished += OnSearchFinishedSink.Invoke;
            }
            ssdp.FindDeviceAsync(matchFilter, new IPEndPoint(IPAddress.Parse(SSDP.MulticastLocalAdminAddressIPv4), SSDP.MulticastPort));
        }

        public void EndSearch()
        {

            if (ssdp != null)
            {
                // The is_searching check makes EndSearch a no-op once the search has already
                // finished.
                if (ssdp.is_searching)
                {
                    ssdp.searchExpired(null);
                }
            }

        }

        void UPnPControlPointSearchSink(IPEndPoint source, IPEndPoint local, Uri LocationURL, string USN, string SearchTarget, int MaxAge, string[] additional)
        {
            lock (deviceTableLock)
            {
                // Repeated responses for the same USN are ignored, and non-Hue devices stay in the
                // table too, so no device is read twice.
                if (!deviceTable.ContainsKey(USN))
                {
                    Console.WriteLine("New Device!!");
                    DeviceInfo info = default(DeviceInfo);
                    info.UDN = USN;
                    info.NotifyTime = DateTime.Now;
                    info.BaseURL = LocationURL;
                    info.MaxAge = MaxAge;
                    info.LocalEP = local;
                    info.SourceEP = source;
                    if ((additional != null) && (additional.Length > 0))
                    {
                        info.HouseholdID = additional[0];
                    }

					HueBridge device = new HueBridge();
                    device.devInfo = info;
                    device.connected = true;

                    // Stored before the description is read, so a later response with this USN is
                    // skipped whatever that read does.
                    deviceTable[USN] = device;

					device.ReadDeviceDescription();

                    // The event is raised while the lock is held, so other search results wait
                    // until handlers return.
                    if (device.isHue && (OnAddedDevice != null))
                        OnAddedDevice(this, device);
				
                }
            }
        }
    }
}
