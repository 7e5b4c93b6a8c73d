/*
 * Runs an EasyModbus server whose holding registers carry values to and from the PLC. Event
 * handlers for target pressure, mission time, profile state and analyser readings only store
 * values in fields. A background thread started by StartServer copies those fields into registers
 * 1 to 20, reads registers 51 to 70, scales them into plcReadedDatas and publishes a
 * PLCReadDatasEvent about every 150 ms. The constructor throws when the PLC does not answer a
 * ping, unless simulation mode is on, and it listens for analyser readings only if an analyser was
 * already detected.
 */
using norletro.Classes;
using norletro.Classes.Utilities;
using norletro.EBus;
using norletro.EBus.Events.AnalyserEvents;
using norletro.EBus.Events.PLCEvents.ReadEvents;
using norletro.EBus.Events.PLCEvents.WriteEvents;
using System;
using System.Threading;
using HoldingRegisters = EasyModbus.ModbusServer.HoldingRegisters;


namespace norletro.PLC
{
    internal class ModbusServerConnection
    {
        private EasyModbus.ModbusServer mbusServer;
        Thread plcHaberlesmeThread;
        /// <summary>
        /// Refilled on every polling pass and exposed through PLCReadedDatas.
        /// </summary>
        PLCReadDatas plcReadedDatas;
        public PLCReadDatas PLCReadedDatas => plcReadedDatas;

        private string plcIP = "192.168.1.2";
        private short targetPressure = 0;
        /// <summary>
        /// Oxygen percentages are stored as hundredths in shorts, so 20.5 is kept as 2050.
        /// </summary>
        private short currentMainChamberOxygenPercent = 0;
        private short currentAnteChamberOxygenPercent = 0;
        private short currentMissionTimeHour = 0;
        private short currentMissionTimeMinute = 0;
        private short currentMissionTimeSecond = 0;
        /// <summary>
        /// Written to holding register 1 on every pass.
        /// </summary>
        private short profilYuklendiveYonetiyor = 0;
        /// <summary>
        /// PNP device ID of the main-chamber analyser, read from the registry. Readings from any
        /// other device are treated as ante-chamber readings.
        /// </summary>
        string mainChamberO2AnalyserDeviceID;

        bool checker = false;
        public ModbusServerConnection()
        {
            mbusServer = new EasyModbus.ModbusServer();

            // In simulation mode the ping is skipped and construction goes on without checking the
            // PLC.
            if (!SettingsManager.Instance.SettingsData.simmode)
            {
                if (!PingHost())
                {
                    throw new PLCCommunicationErrorException();
                }
            }

            
            plcReadedDatas = new PLCReadDatas();
            EventBus.Instance.Subscribe<PLCTargetPressureChangedEvent>(EventBus.EventBusChannelKeys.PLC_WRITE_CHANNEL, TargetPressureChanges);
            EventBus.Instance.Subscribe<PLCMissionTimeChanged>(EventBus.EventBusChannelKeys.PLC_WRITE_CHANNEL, MissionTimeChanges);
            EventBus.Instance.Subscribe<PLCProfileLoadedAndRunning>(EventBus.EventBusChannelKeys.PLC_WRITE_CHANNEL, PLCProfileLoadedAndrunningEvent);

            // Checked only once, here. If no analyser was detected at construction, this instance
            // never handles analyser readings, and the polling loop fixes both oxygen values
            // instead.
            if (MainForm.Instance.analyserDetected)
            {
                EventBus.Instance.Subscribe<AnalyserRawValueReadedEvent>(EventBus.EventBusChannelKeys.ANALYSER_CHANNEL, OnOxygenLevelChanges);
                mainChamberO2AnalyserDeviceID = Classes.Utilities.RegistryUtiliy.ReadRegistry("MCAnalyserId");
            }
        }

        private void PLCProfileLoadedAndrunningEvent(PLCProfileLoadedAndRunning val)
        {
            profilYuklendiveYonetiyor = val.data;
        }

        /// <summary>
        /// Converts the percent to hundredths, so 20.5 * 100 gives 2050. The cast truncates, so
        /// 20.999 gives 2099. A null or unmatched stored ID sends every reading to the ante-chamber
        /// field.
        /// </summary>
        private void OnOxygenLevelChanges(AnalyserRawValueReadedEvent value)
        {
            if (string.Equals(mainChamberO2AnalyserDeviceID, value.DeviceId))
            {
                //Main chamber analyser valueEvent
                currentMainChamberOxygenPercent = (short)(value.ReadedRawValues.percent * 100);

            }
            else
            {
                //Ante chamber analyser value event.
                currentAnteChamberOxygenPercent = (short)(value.ReadedRawValues.percent * 100);
            }




        }

        private void MissionTimeChanges(PLCMissionTimeChanged value)
        {
            currentMissionTimeHour = value.hour;
            currentMissionTimeMinute = value.minute;
            currentMissionTimeSecond = value.second;
        }



        private void TargetPressureChanges(PLCTargetPressureChangedEvent data)
        {
            this.targetPressure = data.targetPressure;
        }

        /// <summary>
        /// Starts the polling thread only once; later calls do nothing while a thread exists. As a
        /// background thread, it does not keep the process alive.
        /// </summary>
        public void StartServer()
        {
            if (plcHaberlesmeThread != null) return;
            plcHaberlesmeThread = new Thread(PlcCom);
            plcHaberlesmeThread.IsBackground = true;
            plcHaberlesmeThread.Start();

        }
        /// <summary>
        /// Call only after StartServer. It aborts the polling thread and stops the server, and
        /// clearing the field lets StartServer run again.
        /// </summary>
        public void StopServer()
        {
            plcHaberlesmeThread.Abort();
            plcHaberlesmeThread = null;
            mbusServer.StopListening();

        }

        /// <summary>
        /// Listens once, then loops forever; the loop ends only when StopServer aborts the thread.
        /// </summary>
        private void PlcCom()
        {
            mbusServer.Listen();
            while (true)
            {
                // Registers 1 to 20 are written for the PLC to read; registers 2 to 10 and 17 to
                // 20 get fixed values on every pass.
                HoldingRegisters hregs = mbusServer.holdingRegisters;

                hregs[1] = profilYuklendiveYonetiyor;
                hregs[2] = 0;
                hregs[3] = 1;
                hregs[4] = 0; //Fire1
                hregs[5] = 1;
                hregs[6] = 0;//Fire2
                hregs[7] = 1;
                hregs[8] = 0; //Fire4
                hregs[9] = 1;
                hregs[10] = 1;
                hregs[11] = targetPressure;
                hregs[12] = currentMainChamberOxygenPercent;
                hregs[13] = currentAnteChamberOxygenPercent;
                hregs[14] = currentMissionTimeHour;
                hregs[15] = currentMissionTimeMinute;
                hregs[16] = currentMissionTimeSecond;
                hregs[17] = 7;
                hregs[18] = 8;
                hregs[19] = 9;
                hregs[20] = 10;



                // Registers 51 to 70 are read back as raw integers, and only some of them feed
                // plcReadedDatas below.
                int automaticStatus = hregs[51]; //3001 
                int fireStatus = hregs[52];      //3002
                int prButton = hregs[53];        //3003
                int xButton = hregs[54];         //3004
                int oButton = hregs[55];          //3005
                int sButton = hregs[56];          //3006
                int camButton = hregs[57];        //3007
                int col8 = hregs[58];            //3008
                int col9 = hregs[59];            //3009
                int col10 = hregs[60];           //3010



                int mcTempVal = hregs[61];       //Main Chamber Temp Val   3011
                int fcTempVal = hregs[62];       // Front Chamber Temp Val 3012
                int mcO2AnalyserVal = hregs[63];
                int mcPressure = hregs[64];      //Mian Chamber Pressure Val  3014
                int fcPressure = hregs[65];      //Front Chamber Pressure Val 3015
                int col18 = hregs[66];           //Front Chamber Header - Nozzle Temp Val 3016
                int col19 = hregs[67];           //Front Chamber Header - Nozzle Pressure Val 3017
                int col20 = hregs[68];           //Fire Tank Pressure Val     3018
                int col21 = hregs[69];           //Fire Tank Temperature Val  3019
                int col22 = hregs[70];           //Oxygen 02




                // Without an analyser, both oxygen fields become 2100, which is 21.00 after the
                // division below. The registers written earlier in this pass still hold the
                // earlier values, so 2100 reaches registers 12 and 13 from the next pass on.
                if (!MainForm.Instance.analyserDetected)
                {
                    currentMainChamberOxygenPercent = 2100;
                    currentAnteChamberOxygenPercent = 2100;
                }




                // Status flags are true only for a register value of exactly 1. Temperatures are
                // divided by 100 and pressures by 10, so a raw 253 in register 64 becomes 25.3,
                // and the oxygen fields are divided by 100.
                plcReadedDatas
                .SetAutomationStatus(automaticStatus == 1 ? true : false, prButton == 1 ? true : false)
                .SetFireStatus(fireStatus == 1 ? true : false)
                .SetMainChamberValues(Convert.ToDouble(mcTempVal) / 100,
                Convert.ToDouble(col18) / 10,
                Convert.ToDouble(mcPressure) / 10,
                (float)currentMainChamberOxygenPercent / 100,
                0)
                .SetFrontChamberValues(Convert.ToDouble(fcTempVal) / 100,
                Convert.ToDouble(fcPressure) / 10,
                Convert.ToDouble(mcO2AnalyserVal) / 10,
                (float)currentAnteChamberOxygenPercent / 100,
                 0)
                .SetFireTankPressure(Convert.ToDouble(col20));




                // This sleep sets the pace at one register exchange and one published event
                // roughly every 150 ms.
                Thread.Sleep(150);


                // A new event object is built on each pass and published on the Modbus TCP channel
                // with plcReadedDatas.
                PLCReadDatasEvent pLCEvent = new PLCReadDatasEvent();
                pLCEvent.datas = plcReadedDatas;
                EventBus.Instance.Publish(EventBus.EventBusChannelKeys.PLC_MODBUSTCP_CHANNEL, pLCEvent);

            }

        }



        /// <summary>
        /// Sends a single ping to plcIP and returns true only on a Success reply; a PingException
        /// counts as false.
        /// </summary>
        private bool PingHost()
        {
            bool pingable = false;
            System.Net.NetworkInformation.Ping pinger = null;

            try
            {
                pinger = new System.Net.NetworkInformation.Ping();
                System.Net.NetworkInformation.PingReply reply = pinger.Send(plcIP);
                pingable = reply.Status == System.Net.NetworkInformation.IPStatus.Success;
            }
            catch (System.Net.NetworkInformation.PingException)
            {
                // Discard PingExceptions and return false;
            }
            finally
            {
                if (pinger != null)
                {
                    pinger.Dispose();
                }
            }

            return pingable;
        }
    }
}
