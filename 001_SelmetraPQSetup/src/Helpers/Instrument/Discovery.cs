/*
 * Finds instruments on the local networks by sending a Whoami request over UDP and collecting the
 * identify replies. For each local IPv4 address it works out the subnet broadcast address, and for
 * each link-local IPv6 address it uses a multicast group. Each such interface gets its own
 * UdpClient, bound to port 18572, which sends the request and then listens until a timeout cancels
 * it. Each valid reply is decoded into a ConnectedInstrument, added to a list shared between
 * receivers under a lock, and announced through DiscoveryChanged. When the machine's addresses
 * change, the callback waits until every open client has closed, clears the list and starts a new
 * scan.
 */
using Selmetra.PQSetup.Helpers.Instrument.Ohco;
using Selmetra.PQSetup.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace Selmetra.PQSetup.Helpers.Instrument
{
    internal class Discovery : ExtendedINotifyPropertyChanged
    {
        #region

        /// <summary>
        /// Raised with "StartIpAddressesScan" when a rescan begins and with "UpdateInstrumentsList"
        /// after each instrument is added. These strings are event keys, not real property names.
        /// </summary>
        public event PropertyChangedEventHandler DiscoveryChanged;
        #endregion

        #region Variables 
        /// <summary>
        /// Written by the async receive loops and cleared by the address-change callback, so every
        /// access in this class locks it.
        /// </summary>
        private List<ConnectedInstrument> _connectedInstrumentList;
        /// <summary>
        /// Holds only the clients whose send/receive loop is still running. Each loop adds its
        /// client before sending and removes it in its finally block, so a count of zero means no
        /// scan is active.
        /// </summary>
        private List<UdpClient> _udpClientsList;
        /// <summary>
        /// How long, in milliseconds, each client keeps listening for replies after it sends its
        /// request.
        /// </summary>
        private int _networkConnectionTimeOut;
        /// <summary>
        /// Nothing in this class changes this flag, so the receive loops end only through an
        /// exception, normally the timeout cancellation.
        /// </summary>
        private bool _canReceived = true;
        /// <summary>
        /// The serialized Whoami request. Its length also gives the offset where the table data
        /// starts in a reply.
        /// </summary>
        private byte[] _sendBytes;
        #endregion

        #region Constructor
        internal Discovery(int networkConnectionTimeOut
            , [CallerMemberName] string memberName = ""
            , [CallerFilePath] string fileName = ""
            , [CallerLineNumber] int lineNumber = 0)
        {
            Messages.Log(ENUM_Log.info, DateTime.Now.ToString(@"o") + "\t" + Path.GetFileName(fileName) + "\t" + memberName
                + "\t" + lineNumber + "\t" + "Instrument.Discovery.Initialize()" + "\t\t\t\t\t");

            // The request is built once here and reused for every interface and rescan.
            _networkConnectionTimeOut = networkConnectionTimeOut;
            OhcoMessageWhoami request = new OhcoMessageWhoami();
            _sendBytes = OhcoMessageMarshaller.GetBytes(request);

            _connectedInstrumentList = new List<ConnectedInstrument>();
            _udpClientsList = new List<UdpClient>();
            // From here on, any change to the machine's addresses starts a fresh scan on a
            // thread-pool thread.
            NetworkChange.NetworkAddressChanged += new NetworkAddressChangedEventHandler(AddressChangedCallback);
        }
        #endregion

        #region Private Methods
        internal void AddressChangedCallback(object sender, EventArgs e)
        {
            // Busy-waits until each running receive loop has reached its finally block and left
            // the client list, so that a running scan is not mixed with the new one.
            while (_udpClientsList != null && HasOpenUdpClients()) // wait to all udpClients to be closed
            {
            }
            lock (_connectedInstrumentList)
            {
                _connectedInstrumentList.Clear();
            }

            var broadcastingInterfaces = new List<BroadcastingInterface>();
            // Builds a new interface list each time, so interfaces that have disappeared are no
            // longer used.
            SearchForBroadcastAddresses(broadcastingInterfaces);
            // Listeners hear about the new scan before any replies can arrive.
            NotifyPropertyChanged("StartIpAddressesScan");
            BroadcastingNetwork(broadcastingInterfaces);
        }

        internal void SearchForBroadcastAddresses(List<BroadcastingInterface> broadcastingInterfacesList
            , [CallerMemberName] string memberName = ""
            , [CallerFilePath] string fileName = ""
            , [CallerLineNumber] int lineNumber = 0)
        {
            try
            {
                // Uses the addresses that DNS reports for the local host name. Addresses of any
                // other family, and IPv6 addresses that are not link-local, are ignored.
                foreach (var ip in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
                {
                    if (ip.AddressFamily.Equals(AddressFamily.InterNetwork))
                    {
                        // The mask comes from the network interface that owns this exact address.
                        // Without a mask no broadcast address can be worked out, so the address is
                        // skipped.
                        var mask = FindSubnetMask(ip);
                        if (mask != null)
                        {
                            var broadcast = FindBroadcastAddress(ip, mask);
                            if (broadcast != null)
                            {
                                broadcastingInterfacesList.Add(new BroadcastingInterface(ip, broadcast));
                            }
                            else
                            {
                                Messages.Log(ENUM_Log.error, DateTime.Now.ToString(@"o") + "\t" + Path.GetFileName(fileName) + "\t" + memberName + "\t" + lineNumber + "\t" + nameof(SearchForBroadcastAddresses) + "()" + "\t" + "Cannot find broadcast IP for subnet mask." + "\t\t\t\t");
                            }
                        }
                    }
                    else if (ip.AddressFamily.Equals(AddressFamily.InterNetworkV6) && ip.IsIPv6LinkLocal) // Link Local IP v6 Address
                    {
                        // A link-local IPv6 address has no subnet broadcast, so the constructor
                        // assigns the multicast group.
                        broadcastingInterfacesList.Add(new BroadcastingInterface(ip));
                    }
                }
            }
            catch (Exception exception)
            {
                Messages.Log(ENUM_Log.error, DateTime.Now.ToString(@"o") + "\t" + exception.ToString() + "\t\t\t\t\t\t\t\t");
            }
        }

        private IPAddress FindSubnetMask(IPAddress ipAddress)
        {
            foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                UnicastIPAddressInformationCollection networkAddresses = networkInterface.GetIPProperties().UnicastAddresses;
                foreach (UnicastIPAddressInformation networkAddress in networkAddresses)
                {
                    var nw2 = networkAddress.Address.AddressFamily;
                    if (nw2.Equals(AddressFamily.InterNetwork))
                    {
                        if (ipAddress.Equals(networkAddress.Address))
                        {
                            // Returns the mask of the first IPv4 unicast entry whose address
                            // matches.
                            return networkAddress.IPv4Mask;
                        }
                    }
                }
            }
            Messages.Log(ENUM_Log.warning, DateTime.Now.ToString(@"o") + "\t" + typeof(Discovery).Namespace + "\tCannot find subnet mask for IP address" + "\t\t\t\t\t\t\t");
            return null;
        }

        /// <summary>
        /// Computes the directed broadcast address as ip OR (NOT mask), byte by byte.
        /// </summary>
        private IPAddress FindBroadcastAddress(IPAddress ipAddress, IPAddress subnetMask)
        {
            byte[] ipAdressBytes = ipAddress.GetAddressBytes();
            byte[] subnetMaskBytes = subnetMask.GetAddressBytes();
            if (ipAdressBytes.Length != subnetMaskBytes.Length)
            {
                Messages.Log(ENUM_Log.error, DateTime.Now.ToString(@"o") + "\t" + Path.GetFileName("Discovery.cs") + "\t" + nameof(FindBroadcastAddress) + "()\t" + "cca 139" + "\t"
                      + string.Empty + "\t" + "IP address and subnet mash has different length" + "\t" + string.Empty + "\t" + string.Empty + "\t" + string.Empty + "\t" + "null");
                return null;
            }

            byte[] broadcastAddress = new byte[ipAdressBytes.Length]; // create array of correct length
            for (int i = 0; i < broadcastAddress.Length; i++)
            {
                broadcastAddress[i] = (byte)(ipAdressBytes[i] | subnetMaskBytes[i] ^ byte.MaxValue);
            }
            return new IPAddress(broadcastAddress);
        }

        /// <summary>
        /// Starts one send/listen task per interface and returns without waiting for them.
        /// </summary>
        internal void BroadcastingNetwork(List<BroadcastingInterface> broadcastingInterfacesList)
        {
            if (broadcastingInterfacesList != null)
            {
                foreach (var broadcastingInterface in broadcastingInterfacesList)
                {
                    var isSendRequired = true;
                    lock (_udpClientsList)
                    {
                        foreach (var udpClient in _udpClientsList)
                        {
                            // An interface whose local address already has a running client is
                            // skipped, so a repeated call does not try to bind port 18572 on that
                            // address a second time.
                            if (((IPEndPoint)udpClient.Client.LocalEndPoint).Address.Equals(broadcastingInterface.IpAddress))
                            {
                                isSendRequired = false;
                                break;
                            }
                        }
                    }
                    if (isSendRequired)
                    {
                        if (broadcastingInterface.IsIpv4)
                        {
                            Ipv4SendWhonmiMessage(broadcastingInterface);
                        }
                        if (broadcastingInterface.IsIpv6)
                        {
                            Ipv6SendWhoamiMessage(broadcastingInterface);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs as async void: the caller cannot await it, so all failures are caught and logged
        /// here.
        /// </summary>
        private async void Ipv4SendWhonmiMessage(BroadcastingInterface broadcastingInterface)
        {
            UdpClient udpClient = null;

            try
            {
                // The token source starts counting when it is created, so the timeout covers
                // binding, sending and all receiving together.
                using (var cts = new CancellationTokenSource(TimeSpan.FromMilliseconds(_networkConnectionTimeOut)))
                {
                    udpClient = new UdpClient(AddressFamily.InterNetwork);
                    // Binding to the interface address and port 18572 ties the request to that
                    // network. Replies sent back to that port arrive on this client.
                    udpClient.Client.Bind(new IPEndPoint(broadcastingInterface.IpAddress, 18572));
                    lock (_udpClientsList)
                    {
                        _udpClientsList.Add(udpClient);
                    }

                    // The request goes to the subnet broadcast address computed earlier.
                    await udpClient.SendAsync(_sendBytes, _sendBytes.Length, broadcastingInterface.BroadcastIpAddress.ToString(), 18572);
                    while (_canReceived)
                    {
                        // Keeps collecting replies from any number of instruments until the token
                        // cancels. The resulting OperationCanceledException is the normal way the
                        // scan ends.
                        var result = await udpClient.ReceiveAsync(cts.Token);
                        ProcessResponseMessage(result.Buffer, result.RemoteEndPoint.Address);
                    }
                }
            }
            catch (OperationCanceledException)
            {
                Messages.Log(ENUM_Log.info, DateTime.Now.ToString(@"o") + "\t" + typeof(Discovery).Namespace + "\tIpv4SendWhonmiMessage()\tExpired listener's timeout" + "\t\t\t\t\t\t");
            }
            catch (Exception ex)
            {
                Messages.Log(ENUM_Log.error, DateTime.Now.ToString(@"o") + "\t" + typeof(Discovery).Namespace + "\tException inside Ipv4SendWhonmiMessage()\t" + ex.Message + "\t\t\t\t\t\t");
            }
            finally
            {
                // The client leaves the list before it is closed. This is what lets
                // HasOpenUdpClients report false once all scans are done.
                lock (_udpClientsList)
                {
                    if (_udpClientsList != null && _udpClientsList.Contains(udpClient))
                    {
                        _udpClientsList.Remove(udpClient);
                    }
                }
                udpClient?.Client?.Close();
                udpClient?.Close();
                udpClient?.Dispose();
            }
        }

        /// <summary>
        /// Works like the IPv4 version, except that the socket is IPv6 and the request goes to the
        /// fixed multicast group.
        /// </summary>
        private async void Ipv6SendWhoamiMessage(BroadcastingInterface broadcastingInterface)
        {
            UdpClient udpClient = null;

            try
            {
                using (var cts = new CancellationTokenSource(TimeSpan.FromMilliseconds(_networkConnectionTimeOut)))
                {
                    udpClient = new UdpClient(AddressFamily.InterNetworkV6);
                    udpClient.Client.Bind(new IPEndPoint(broadcastingInterface.IpAddress, 18572));
                    lock (_udpClientsList)
                    {
                        _udpClientsList.Add(udpClient);
                    }

                    await udpClient.SendAsync(_sendBytes, _sendBytes.Length, "FF12::0F7E:BA0B", 18572);
                    while (_canReceived)
                    {
                        var result = await udpClient.ReceiveAsync(cts.Token);
                        ProcessResponseMessage(result.Buffer, result.RemoteEndPoint.Address);
                    }
                }
            }
            catch (OperationCanceledException)
            {
                Messages.Log(ENUM_Log.info, DateTime.Now.ToString(@"o") + "\t" + typeof(Discovery).Namespace + "\tIpv6SendWhonmiMessage()\tExpired listener's timeout" + "\t\t\t\t\t\t");
            }
            catch (Exception ex)
            {
                Messages.Log(ENUM_Log.error, DateTime.Now.ToString(@"o") + "\t" + typeof(Discovery).Namespace + "\tException inside Ipv6SendWhoamiMessage()\t" + ex.Message + "\t\t\t\t\t\t");
            }
            finally
            {
                lock (_udpClientsList)
                {
                    if (_udpClientsList != null && _udpClientsList.Contains(udpClient))
                    {
                        _udpClientsList.Remove(udpClient);
                    }
                }
                udpClient?.Client?.Close();
                udpClient?.Close();
                udpClient?.Dispose();
            }
        }

        /// <summary>
        /// Parses an identify reply. It starts with a header shaped like the request, followed by
        /// tables, each made of an OhcoTableHeader and a UTF-16 string.
        /// </summary>
        private void ProcessResponseMessage(byte[] receivedBytes, IPAddress remoteIpAddress)
        {
            OhcoMessageWhoami response = OhcoMessageMarshaller.GetObject<OhcoMessageWhoami>(receivedBytes);
            OhcoTableHeader tableHeader = new OhcoTableHeader();
            // The tables start right after a block as long as the request.
            int requestLength = _sendBytes.Length;
            int remainingLength = receivedBytes.Length - requestLength;
            var tableheaderLength = Marshal.SizeOf(tableHeader);
            var pos = requestLength;
            var decodedStringInfoList = new List<string>();
            // Replies too short to hold the header and at least one table header are dropped. So
            // are replies whose message type is not CmdIdentify.
            if (receivedBytes.Length >= requestLength + tableheaderLength)
            {
                if (response.OhcoCommonHeader.MessageType.Equals((ushort)EnumMessageType.CmdIdentify))
                {
                    // Stops when at most one table header's worth of bytes is left.
                    while (remainingLength - tableheaderLength > 0)
                    {
                        tableHeader = OhcoMessageMarshaller.GetObject<OhcoTableHeader>(receivedBytes.Skip(pos).ToArray());
                        // A TableLength no larger than the header would not advance pos, so
                        // parsing stops there rather than loop.
                        if (tableHeader.TableLength > tableheaderLength)
                        {
                            // The string is the table minus its header and minus 2 bytes, taken
                            // here to be the UTF-16 terminator. For example, with a 4-byte header
                            // and a TableLength of 14, 8 bytes are read (4 characters) and pos
                            // moves on by 14.
                            var currentString = Encoding.Unicode.GetString(receivedBytes, pos + tableheaderLength, tableHeader.TableLength - tableheaderLength - 2);
                            pos += tableHeader.TableLength;
                            remainingLength -= tableHeader.TableLength;
                            decodedStringInfoList.Add(currentString);
                        }
                        else
                        {
                            break;
                        }
                    }
                    AddIpAddressIntoConnectedInstrumentList(remoteIpAddress, decodedStringInfoList);
                }
            }
        }

        /// <summary>
        /// Every reply adds an entry, even one from an address already in the list.
        /// </summary>
        private void AddIpAddressIntoConnectedInstrumentList(IPAddress remoteIpAddress, List<string> decodedInfoList)
        {
            lock (_connectedInstrumentList)
            {
                _connectedInstrumentList.Add(new ConnectedInstrument(remoteIpAddress, decodedInfoList));
            }
            // Raised after the lock is released, so handlers can read ActiveInstruments without
            // the receive path still holding the lock.
            NotifyPropertyChanged("UpdateInstrumentsList");
            string instrumentInfo = string.Empty;
            if (decodedInfoList != null)
            {
                foreach (var i in decodedInfoList)
                {
                    if (!string.IsNullOrEmpty(i))
                    {
                        instrumentInfo += i + " ";
                    }
                }
            }
            Messages.Log(ENUM_Log.info, DateTime.Now.ToString(@"o") + "\t" + typeof(Discovery).Namespace + $"\tDiscovered instrument: {instrumentInfo} on {remoteIpAddress.AddressFamily}" + "\t\t\t\t\t\t\t");
        }
        #endregion

        #region Proporties
        /// <summary>
        /// Returns the live list, not a copy. Its contents can change while a scan runs and are
        /// cleared on a rescan.
        /// </summary>
        internal List<ConnectedInstrument> ActiveInstruments { get { return _connectedInstrumentList; } }
        #endregion

        #region Private Helpers
        /// <summary>
        /// Used by the address-change callback to wait until every receive loop has finished.
        /// </summary>
        private bool HasOpenUdpClients()
        {
            lock (_udpClientsList)
            {
                return _udpClientsList.Count > 0;
            }
        }

        private void NotifyPropertyChanged(string propertyName)
        {
            DiscoveryChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
