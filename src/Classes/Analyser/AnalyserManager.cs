/*
 * Finds analyser boards among the machine's serial ports through WMI, opens them and turns each
 * JSON line they send into an AnalyserRawValueReadedEvent on the analyser channel. A DetectPort
 * overload must run first: it cancels any running readers, closes and forgets the old ports, then
 * fills analyserPorts and serialPorts with configured but unopened SerialPort objects.
 * StartComPorts then opens every stored port and starts one polling task per port, all sharing one
 * cancellation token. Each reader deserializes a line into AnalyserData and tags it with the port
 * name and the PNP device ID that FindDeviceID looks up again for every message.
 */
using norletro.EBus.Events.AnalyserEvents;
using norletro.EBus;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Management;
using System.Threading.Tasks;
using System.Threading;
using Newtonsoft.Json;


namespace norletro.Classes.Analyser
{
    internal class AnalyserManager
    {
        /// <summary>
        /// Created on first use of Instance.
        /// </summary>
        private static AnalyserManager instance;
        /// <summary>
        /// Port names (the WMI DeviceID, such as COM3) of the matched devices; DetectPort hands
        /// this list out directly.
        /// </summary>
        private List<string> analyserPorts = new List<string>();
        /// <summary>
        /// Configured SerialPort objects for the same devices in the same order; only StartComPorts
        /// opens them.
        /// </summary>
        private List<SerialPort> serialPorts = new List<SerialPort>();
        private SerialPort port1;
        /// <summary>
        /// Shared by every reader task from the last StartComPorts call; null before the first
        /// call, so DetectPort skips the cancel then.
        /// </summary>
        private CancellationTokenSource cts;


        public static AnalyserManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AnalyserManager();
                }
                return instance;
            }
        }


        public AnalyserManager()
        {

        }


        /// <summary>
        /// When true, ReadFromPort does not print its IOException message.
        /// </summary>
        bool portClosing = false;

        /// <summary>
        /// Works only on ports stored by the last DetectPort call. If Open throws for one port, the
        /// exception leaves this loop and the ports after it stay unopened.
        /// </summary>
        public void StartComPorts()
        {
            // One token source for all the ports' readers, so cancelling it stops them all.
            cts = new CancellationTokenSource();
            CancellationToken token = cts.Token;
            foreach (SerialPort serialPort in serialPorts)
            {
                if (serialPort == null)
                {
                    Console.WriteLine("Serial Port is null!");
                    continue;
                }
                serialPort.Open();

                // Veri alma işlemini bir task olarak başlat
                _ = Task.Run(() => ReadFromPort(serialPort, token));
            }
        }

        /// <summary>
        /// Polls every 100 ms until the token is cancelled. It reads only when bytes are waiting,
        /// then waits on ReadLine on a pool thread until a newline arrives, so a partial line holds
        /// this loop until the rest comes in.
        /// </summary>
        private async Task ReadFromPort(SerialPort serialPort, CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                try
                {
                    if (serialPort.IsOpen && serialPort.BytesToRead > 0)
                    {
                        string incomingMsg = await Task.Run(() => serialPort?.ReadLine());


                        try
                        {
                            Console.WriteLine(incomingMsg);
                            // A line such as {"percent":20.9,"lowAlarm":19.5} fills those two
                            // fields, and fields absent from the JSON keep their defaults. A line
                            // that is not valid JSON lands in the catch below and is dropped.
                            AnalyserData data = JsonConvert.DeserializeObject<AnalyserData>(incomingMsg);
                            // DeviceId comes from a fresh WMI query per message and is "-1" when
                            // the port no longer appears there.
                            EventBus.Instance.Publish<AnalyserRawValueReadedEvent>(
                            EventBus.EventBusChannelKeys.ANALYSER_CHANNEL,
                            new AnalyserRawValueReadedEvent() { ReadedRawValues = data, ComPort = serialPort.PortName, DeviceId = FindDeviceID(serialPort.PortName) });
                        }
                        catch
                        {
                            Console.WriteLine("JSON Format Error");
                        }

                    }
                }
                catch (System.IO.IOException ex)
                {
                    // An IOException from the port is logged unless portClosing is set; the loop
                    // itself keeps running until the token is cancelled.
                    if (!portClosing)
                    {
                        Console.WriteLine("Veri alımı sırasında hata : " + ex.Message);
                    }
                }

                await Task.Delay(100); // Small delay added for reducing CPU load
            }
        }




        /// <summary>
        /// Rebuilds both port lists on each call; ports opened before are closed and their readers
        /// stopped first.
        /// </summary>
        public bool DetectPort(out List<string> detectedPorts)
        {

            // Cancelling first lets the readers stop polling before their ports are closed and
            // dropped from the lists.
            cts?.Cancel();
            foreach (SerialPort port in serialPorts) port.Close();
            analyserPorts.Clear();
            serialPorts.Clear();
            ManagementScope managementScope = new ManagementScope();
            SelectQuery query = new SelectQuery("SELECT * FROM Win32_SerialPort");
            ManagementObjectSearcher moSearcher = new ManagementObjectSearcher(
            managementScope,
            query);
            try
            {

                foreach (var item in moSearcher.Get())
                {
                    // Each WMI row is one serial port, and DeviceID is its port name. The match
                    // below tests Description and PNPDeviceID with case-sensitive Contains.
                    string desc = item["Description"].ToString();
                    string deviceId = item["DeviceID"].ToString();
                    string prodId = item["PNPDeviceID"].ToString();


                    Console.WriteLine("******************************************");
                    Console.WriteLine(desc);
                    Console.WriteLine(deviceId);
                    Console.WriteLine(prodId);
                    Console.WriteLine("******************************************");



                    //Arduino VID 2341
                    if (desc.Contains("Arduino") || prodId.Contains("VID_2341"))
                    {
                        Console.WriteLine("Arduino Detected!! PORT NUM = " + deviceId);
                        Console.WriteLine("******************************************");
                        analyserPorts.Add(deviceId);

                        // 9600 baud, 8 data bits, no parity, one stop bit, no flow control, RTS
                        // held on; the port is not opened here.
                        SerialPort sp = new SerialPort();

                        sp.PortName = deviceId;
                        sp.BaudRate = 9600;
                        sp.Parity = Parity.None;
                        sp.StopBits = StopBits.One;
                        sp.DataBits = 8;
                        sp.Handshake = Handshake.None;
                        sp.RtsEnable = true;

                        serialPorts.Add(sp);
                    }
                }
                // No match gives false with a null list rather than an empty one.
                if (analyserPorts.Count == 0)
                {
                    detectedPorts = null;
                    return false;
                }

                // This is the manager's own list, so the caller's reference is emptied by the next
                // DetectPort call.
                detectedPorts = analyserPorts;
                return true;


            }
            catch (ManagementException e)
            {
                //Component failure
                detectedPorts = null;
                // Ports matched before the query failed stay in serialPorts, so StartComPorts
                // would still open them.
                return false;
            }


        }

        /// <summary>
        /// Returns the PNPDeviceID of the port whose DeviceID equals comPort exactly, or "-1" when
        /// none matches or the WMI query fails. It runs a full Win32_SerialPort query on every
        /// call.
        /// </summary>
        public string FindDeviceID(string comPort)
        {

            ManagementScope managementScope = new ManagementScope();
            SelectQuery query = new SelectQuery("SELECT * FROM Win32_SerialPort");
            ManagementObjectSearcher moSearcher = new ManagementObjectSearcher(managementScope, query);
            try
            {



                foreach (var item in moSearcher.Get())
                {
                    if (item["DeviceID"].ToString() != comPort)
                        continue;
                    else return item["PNPDeviceID"].ToString();

                }
                return "-1";

            }
            catch (ManagementException e)
            {
                //Component failure
                return "-1";
            }
            finally
            {
                moSearcher.Dispose();
            }
        }
        /// <summary>
        /// Same reset and detection as the out overload, but it returns the internal list itself,
        /// or null when nothing matched or the query failed.
        /// </summary>
        public List<string> DetectPort()
        {

            cts?.Cancel();
            foreach (SerialPort port in serialPorts) port.Close();
            analyserPorts.Clear();
            serialPorts.Clear();
            ManagementScope managementScope = new ManagementScope();
            SelectQuery query = new SelectQuery("SELECT * FROM Win32_SerialPort");
            ManagementObjectSearcher moSearcher = new ManagementObjectSearcher(managementScope, query);
            try
            {

                foreach (var item in moSearcher.Get())
                {
                    string desc = item["Description"].ToString();
                    string deviceId = item["DeviceID"].ToString();
                    string prodId = item["PNPDeviceID"].ToString();


                    Console.WriteLine("******************************************");
                    Console.WriteLine(desc);
                    Console.WriteLine(deviceId);
                    Console.WriteLine(prodId);
                    Console.WriteLine("******************************************");



                    //Arduino VID 2341
                    if (desc.Contains("Arduino") || prodId.Contains("VID_2341"))
                    {

                        Console.WriteLine("Arduino Detected!! PORT NUM = " + deviceId);
                        Console.WriteLine("******************************************");
                        analyserPorts.Add(deviceId);

                        SerialPort sp = new SerialPort();

                        sp.PortName = deviceId;
                        sp.BaudRate = 9600;
                        sp.Parity = Parity.None;
                        sp.StopBits = StopBits.One;
                        sp.DataBits = 8;
                        sp.Handshake = Handshake.None;
                        sp.RtsEnable = true;

                        serialPorts.Add(sp);
                    }
                }
                if (analyserPorts.Count == 0)
                {
                    return null;
                }

                return analyserPorts;

            }
            catch (ManagementException e)
            {
                //Component failure
                return null;
            }
        }
    }
}
