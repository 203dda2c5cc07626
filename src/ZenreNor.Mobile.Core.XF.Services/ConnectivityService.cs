/*
 * Tracks device network state from Xamarin.Essentials and reports changes as connectivity
 * messages. The access level and connection profiles are read once in the constructor and then
 * refreshed only by the ConnectivityChanged handler. Both query methods read these stored values,
 * not the live platform state.
 */
using ZenreNor.Mobile.Core.Messages.Connectivity;
using ZenreNor.Mobile.Core.Services.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;

namespace ZenreNor.Mobile.Core.XF.Services
{
    internal class ConnectivityService : IConnectivityService
    {
        private NetworkAccess _networkAccess;
        private IEnumerable<ConnectionProfile> _connectionProfiles;
        private bool IsConnected { get; set; }

        private IMessagingService MessagingService
        {
            get { return ServiceLocator.Default.GetOptionalService<IMessagingService>(); }
        }

        public ConnectivityService()
        {
            _connectionProfiles = Connectivity.ConnectionProfiles;
            _networkAccess = Connectivity.NetworkAccess;
            Connectivity.ConnectivityChanged += Connectivity_ConnectivityChanged;

        }

        public bool HasInternetConnection()
        {
            return _networkAccess == NetworkAccess.Internet;
        }

        public bool HasCellularOrWifiConnectivity()
        {
            // This is true only when the device has a WiFi, Ethernet or Cellular profile and also
            // full internet access. For example, WiFi with only local network access gives false.
            return (_connectionProfiles.Contains(ConnectionProfile.WiFi) || _connectionProfiles.Contains(ConnectionProfile.Ethernet) || _connectionProfiles.Contains(ConnectionProfile.Cellular)) && HasInternetConnection();
        }

        private void Connectivity_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            // The handler detaches itself while it updates the stored state and sends the message,
            // then attaches itself again at the end.
            Connectivity.ConnectivityChanged -= Connectivity_ConnectivityChanged;

            _networkAccess = e.NetworkAccess;
            _connectionProfiles = e.ConnectionProfiles;

            SendHasCellularOrWifiConnectivityMessage();

            Connectivity.ConnectivityChanged += Connectivity_ConnectivityChanged;
        }

        private void SendHasCellularOrWifiConnectivityMessage()
        {
            IsConnected = HasCellularOrWifiConnectivity();
            var message = new ConnectivityChangedMessage(IsConnected);
            // The messaging service is optional, so when it resolves to null nothing is sent.
            MessagingService?.Send(message, this);
        }
    }
}
