// Stand-in for the beacon SDK's BeaconManager and the phone's Bluetooth radio with the beacons
// around it: a beacon comes into or goes out of range when BeaconInRange or BeaconOutOfRange is
// called, and each connected manager raises its region events for it.
using System;
using System.Collections.Generic;
using Android.Content;

namespace EstimoteSdk
{
    public class BeaconManager
    {
        static readonly List<BeaconManager> connected = new List<BeaconManager>();

        readonly List<Region> monitored = new List<Region>();
        readonly HashSet<Region> entered = new HashSet<Region>();

        public BeaconManager(Context context)
        {
        }

        public interface IServiceReadyCallback
        {
            void OnServiceReady();
        }

        public class RegionEventArgs : EventArgs
        {
            public RegionEventArgs(Region region)
            {
                Region = region;
            }

            public Region Region { get; }
        }

        public event EventHandler<RegionEventArgs> EnteredRegion;

        public event EventHandler<RegionEventArgs> ExitedRegion;

        public void Connect(IServiceReadyCallback callback)
        {
            connected.Add(this);
            callback.OnServiceReady();
        }

        public void SetBackgroundScanPeriod(long scanPeriodMillis, long waitTimeMillis)
        {
            // The stand-in's radio reports a beacon at once, with no scan period.
        }

        public void StartMonitoring(Region region)
        {
            monitored.Add(region);
        }

        public void Disconnect()
        {
            connected.Remove(this);
        }

        public static void BeaconInRange(string proximityUUID, int major, int minor)
        {
            foreach (var manager in connected.ToArray())
                foreach (var region in manager.monitored.FindAll(r => r.Matches(proximityUUID, major, minor)))
                    if (manager.entered.Add(region))
                        manager.EnteredRegion?.Invoke(manager, new RegionEventArgs(region));
        }

        public static void BeaconOutOfRange(string proximityUUID, int major, int minor)
        {
            foreach (var manager in connected.ToArray())
                foreach (var region in manager.monitored.FindAll(r => r.Matches(proximityUUID, major, minor)))
                    if (manager.entered.Remove(region))
                        manager.ExitedRegion?.Invoke(manager, new RegionEventArgs(region));
        }
    }
}
