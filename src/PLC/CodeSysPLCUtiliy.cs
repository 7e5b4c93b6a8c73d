/*
 * Talks to a PLC at the configured address over CODESYS network variables: one loop reads twenty
 * values and another writes twenty. The constructor pings the PLC and throws
 * PLCCommunicationErrorException if it gets no answer. StartReadWrite must be called before
 * startThreads, because each loop runs only while its flag is set. startThreads sets up the read
 * layout and starts the read thread. Each read pass stores the raw list, fills PLCReadDatas,
 * publishes it on the PLC read channel and starts the writer when needed; the writer sends the
 * current bool and real fields on every pass.
 */
using CodesysNetVars;
using System;
using System.Net.NetworkInformation;
using System.Collections;
using System.Threading;
using norletro.Classes;
using norletro.EBus.Events.PLCEvents.ReadEvents;
using norletro.EBus.Events;

namespace norletro.PLC
{
    class CodeSysPLCUtiliy
    {
        /// <summary>
        /// Set from EventBus.Instance in the constructor and used only to publish read results.
        /// </summary>
        EBus.EventBus eventBus;

        /// <summary>
        /// Both are created in startThreads; StartWriteThread replaces writeThread once it has
        /// ended.
        /// </summary>
        Thread readThread, writeThread;

        /// <summary>
        /// readObject is configured once in CodesysInitializer and polled by the read loop;
        /// writeObject is rebuilt on every write pass.
        /// </summary>
        SRCodesysNetVars readObject;
        SRCodesysNetVars writeObject;

        /// <summary>
        /// Created in the constructor, refilled on every read pass and returned as is by
        /// GetPLCReadedDatas.
        /// </summary>
        PLCReadDatas plcReadedDatas;

        /// <summary>
        /// Read from application settings when the object is built; the ping, the read object and
        /// the write object all use it.
        /// </summary>
        private  string plcIP = Properties.Settings.Default.plcIP;
        private  int plcPort = 1203;
        /// <summary>
        /// Used as the CobID of both the read object and the write object.
        /// </summary>
        private  int CobID_r = 2;

        /// <summary>
        /// Starts empty, so the getters return their fallbacks until the first read pass replaces
        /// it with the list from ReadValues. Indices follow CodesysInitializer: 0 to 9 are BOOL and
        /// 10 to 19 are REAL.
        /// </summary>
        ArrayList readValues = new ArrayList();
        /// <summary>
        /// Both are flipped by StartReadWrite and checked by the loops at the start of every pass.
        /// </summary>
        private bool isReadStarted = false, isWriteStarted = false;

        public PLCReadDatas GetPLCReadedDatas(){
            return plcReadedDatas;
        }

        /// <summary>
        /// Count &gt; 0 only tells whether a read has happened yet; after that the list is indexed
        /// directly.
        /// </summary>
        public bool GetAutomationStatus()
        {
            return readValues.Count > 0 ? (bool)readValues[0] : false;
        }

        /// <summary>
        /// Index 1 of the read layout; false before the first read.
        /// </summary>
        public bool GetFireAlarm()
        {
            return readValues.Count > 0 ? (bool)readValues[1] : false;
        }

        public float GetFireTankPressure()
        {
            return 0;
        }

        /// <summary>
        /// Main chamber values come from read indices 10 to 13 and front chamber values from 14 to
        /// 17. Before the first read these getters return -1.
        /// </summary>
        public float GetMainChamberDeepValue()
        {
            return readValues.Count > 0 ? (float)readValues[10] : -1;
        }

        public float GetMainChamberTemprature()
        {
            // Before the first read this returns 30, unlike the -1 of the other chamber getters.
            return readValues.Count > 0 ? (float)readValues[11] : 30;
        }

        public float GetMainChamberCO2()
        {
            return readValues.Count > 0 ? (float)readValues[12] : -1;
        }

        public float GetMainChamberHumdity()
        {
            return readValues.Count > 0 ? (float)readValues[13] : -1;
        }

        public float GetMainChamberO2()
        {
            return -1;
        }

        public float GetFrontChamberDeepValue()
        {
            return readValues.Count > 0 ? (float)readValues[14] : -1;
        }

        public float GetFrontChamberTemprature()
        {
            return readValues.Count > 0 ? (float)readValues[15] : -1;
        }

        public float GetFrontChamberCO2()
        {
            return readValues.Count > 0 ? (float)readValues[16] : -1;
        }

        public float GetFrontChamberHumdity()
        {
            return readValues.Count > 0 ? (float)readValues[17] : -1;
        }

        public float GetFrontChamberO2()
        {
            return -1;
        }

        /// <summary>
        /// Write-only. The float widens to double and is stored in real1, which the writer sends at
        /// index 10.
        /// </summary>
        public float HedefBasinc
        {
            set { this.real1 = value; }
        }

        /// <summary>
        /// Sets the same field as HedefBasinc; the new value goes out at write index 10 on the next
        /// write pass.
        /// </summary>
        public void onTargetPressureChanged(double targetPressure)
        {
            this.real1 = targetPressure;
        }
        #region "Variables"
        /// <summary>
        /// These are sent at write indices 0 to 9 in order; nothing in this class changes them from
        /// these starting values.
        /// </summary>
        bool bool1 = true;
        bool bool2 = true;
        bool bool3 = false;
        bool bool4 = true;
        bool bool5 = false;
        bool bool6 = false;
        bool bool7 = true;
        bool bool8 = false;
        bool bool9 = false;
        bool bool10 = false;


      /************************OTOMASYONA YAZDIKLARIMIZ*********************/
        double real1 = 0.0;

        /// <summary>
        /// real1 to real10 go to write indices 10 to 19. Only real1 is set anywhere in this class;
        /// the rest stay 0.0.
        /// </summary>
        double real2 = 0.0;
        double real3 = 0.0;
        double real4 = 0.0;

        double real5 = 0.0;
        double real6 = 0.0;

        double real7 = 0.0;
        double real8 = 0.0;
        double real9 = 0.0;

        double real10 = 0.0;
        /************************OTOMASYONA YAZDIKLARIMIZ SONU*********************/
        #endregion
        public CodeSysPLCUtiliy()
        {
            this.eventBus = EBus.EventBus.Instance;

            // The ping runs before anything else is set up, so an unreachable PLC aborts
            // construction and no threads or data object exist.
            if (!PingHost()) //plc ye bağlanılmıyorsa;
            {
                throw new PLCCommunicationErrorException();
            }

            this.plcReadedDatas = new PLCReadDatas();

        }

        //toggle methods
        public void StartReadWrite()
        {
            // Both flags flip together, so a second call turns reading and writing off, and each
            // loop stops once its current pass ends.
            ToggleReadOperations();
            ToggleWriteOperations();
        }

        private void ToggleReadOperations(){
            this.isReadStarted = !this.isReadStarted;
        }

        private void ToggleWriteOperations()
        {
            this.isWriteStarted = !this.isWriteStarted;
        }

        /// <summary>
        /// Must follow StartReadWrite, or the read thread sees isReadStarted false and ends at
        /// once. CodesysInitializer runs first because the read loop polls readObject.
        /// </summary>
        public void startThreads(){
            CodesysInitializer();

            this.readThread = new Thread(this.ReadValuesFromPLC);
            // The writer is only created here; the first read pass starts it through
            // StartWriteThread.
            this.writeThread = new Thread(this.WriteValuesToPLC);
            // Background threads, so they end with the program: nothing stops the loops at exit.
            this.readThread.IsBackground = true;
            this.writeThread.IsBackground = true;
            this.readThread.Start();
        }


        /// <summary>
        /// There is no wait between passes, so the pace is set by how long ReadValues takes.
        /// </summary>
        private void ReadValuesFromPLC(){
            while (isReadStarted){

                
                      // Replaces the whole list, and the getters see the new list on their next
                      // call.
                      this.readValues = this.readObject.ReadValues();

                    // The chamber setters take indices out of order: main gets 10, 11, 13, 18 and
                    // 12, and front gets 14, 15, 17, 19 and 16. So indices 18 and 19 reach
                    // PLCReadDatas but have no getter here. Fire tank pressure is always set to
                    // 100.
                    plcReadedDatas.SetAutomationStatus(Convert.ToBoolean(this.readValues[0]))
                    .SetFireStatus((bool)this.readValues[1])
                    .SetMainChamberValues(Convert.ToDouble(this.readValues[10]), Convert.ToDouble(this.readValues[11]), Convert.ToDouble(this.readValues[13]), Convert.ToDouble(this.readValues[18]), Convert.ToDouble(this.readValues[12]))
                    .SetFrontChamberValues(Convert.ToDouble(this.readValues[14]), Convert.ToDouble(this.readValues[15]), Convert.ToDouble(this.readValues[17]), Convert.ToDouble(this.readValues[19]), Convert.ToDouble(this.readValues[16]))
                    .SetFireTankPressure(100);

                // A new event wrapping the data is published on every pass.
                PLCReadDatasEvent data = new PLCReadDatasEvent
                {
                    datas = plcReadedDatas
                };
                eventBus.Publish(EBus.EventBus.EventBusChannelKeys.PLC_READ_CHANNEL, data);

                // Called on every pass. The writer only starts while it is not alive and writing is
                // on, so it starts on the first pass, and again when StartReadWrite starts writing
                // after stopping it.
                StartWriteThread();
            }
        }


        private void StartWriteThread()
        {
            // IsAlive is false both for a thread that was never started and for one that has
            // ended.
            if (!this.writeThread.IsAlive && this.isWriteStarted)
            {
                // A writer that has ended can't be started again: a new one takes its place.
                if (this.writeThread.ThreadState.HasFlag(ThreadState.Stopped))
                    this.writeThread = new Thread(this.WriteValuesToPLC) { IsBackground = true };
                this.writeThread.Start();
            }
        }

        /// <summary>
        /// Registers twenty types in order, ten BOOL and then ten REAL. That order fixes the
        /// indices that the getters and the read loop use.
        /// </summary>
        private void CodesysInitializer(){
            this.readObject = new SRCodesysNetVars();
            this.readObject.IPAdress = plcIP;
            this.readObject.CobID = CobID_r;
            this.readObject.Port = plcPort;

            this.readObject.dataTypeCollection.Add(new CDataTypeCollection(DataTypes.BOOL));//------------------------0
            this.readObject.dataTypeCollection.Add(new CDataTypeCollection(DataTypes.BOOL));//--------------------------1
            this.readObject.dataTypeCollection.Add(new CDataTypeCollection(DataTypes.BOOL));//--------------------------2
            this.readObject.dataTypeCollection.Add(new CDataTypeCollection(DataTypes.BOOL));//--------------------------3
            this.readObject.dataTypeCollection.Add(new CDataTypeCollection(DataTypes.BOOL));//--------------------------4
            this.readObject.dataTypeCollection.Add(new CDataTypeCollection(DataTypes.BOOL));//--------------------------5
            this.readObject.dataTypeCollection.Add(new CDataTypeCollection(DataTypes.BOOL));//--------------------------6
            this.readObject.dataTypeCollection.Add(new CDataTypeCollection(DataTypes.BOOL));//--------------------------7
            this.readObject.dataTypeCollection.Add(new CDataTypeCollection(DataTypes.BOOL));//--------------------------8
            this.readObject.dataTypeCollection.Add(new CDataTypeCollection(DataTypes.BOOL));//--------------------------9
            this.readObject.dataTypeCollection.Add(new CDataTypeCollection(DataTypes.REAL));//--------------------10
            this.readObject.dataTypeCollection.Add(new CDataTypeCollection(DataTypes.REAL));//--------------------11
            this.readObject.dataTypeCollection.Add(new CDataTypeCollection(DataTypes.REAL));//--------------------12
            this.readObject.dataTypeCollection.Add(new CDataTypeCollection(DataTypes.REAL));//--------------------13
            this.readObject.dataTypeCollection.Add(new CDataTypeCollection(DataTypes.REAL));//--------------------14
            this.readObject.dataTypeCollection.Add(new CDataTypeCollection(DataTypes.REAL));//--------------------15
            this.readObject.dataTypeCollection.Add(new CDataTypeCollection(DataTypes.REAL));//--------------------16
            this.readObject.dataTypeCollection.Add(new CDataTypeCollection(DataTypes.REAL));//--------------------17
            this.readObject.dataTypeCollection.Add(new CDataTypeCollection(DataTypes.REAL));//--------------------18
            this.readObject.dataTypeCollection.Add(new CDataTypeCollection(DataTypes.REAL));//--------------------19
        }

        /// <summary>
        /// Each pass builds a new object from the current field values, so a change to real1 goes
        /// out on the next send. There is no wait between sends.
        /// </summary>
        private void WriteValuesToPLC(){

            while (isWriteStarted)
            {
                this.writeObject = new SRCodesysNetVars();
                this.writeObject.IPAdress = this.plcIP;
                this.writeObject.CobID = this.CobID_r;

                // The write order mirrors the read layout, with bools at 0 to 9 and reals at 10 to
                // 19.
                this.writeObject.dataTypeCollection.Add(new CDataTypeCollection(this.bool1, DataTypes.BOOL));//------------------------0
                this.writeObject.dataTypeCollection.Add(new CDataTypeCollection(this.bool2, DataTypes.BOOL));//--------------------------1
                this.writeObject.dataTypeCollection.Add(new CDataTypeCollection(this.bool3, DataTypes.BOOL));//--------------------------2
                this.writeObject.dataTypeCollection.Add(new CDataTypeCollection(this.bool4, DataTypes.BOOL));//--------------------------3
                this.writeObject.dataTypeCollection.Add(new CDataTypeCollection(this.bool5, DataTypes.BOOL));//--------------------------4
                this.writeObject.dataTypeCollection.Add(new CDataTypeCollection(this.bool6, DataTypes.BOOL));//--------------------------5
                this.writeObject.dataTypeCollection.Add(new CDataTypeCollection(this.bool7, DataTypes.BOOL));//--------------------------6
                this.writeObject.dataTypeCollection.Add(new CDataTypeCollection(this.bool8, DataTypes.BOOL));//--------------------------7
                this.writeObject.dataTypeCollection.Add(new CDataTypeCollection(this.bool9, DataTypes.BOOL));//--------------------------8
                this.writeObject.dataTypeCollection.Add(new CDataTypeCollection(this.bool10, DataTypes.BOOL));//--------------------------9
                

                this.writeObject.dataTypeCollection.Add(new CDataTypeCollection(this.real1, DataTypes.REAL));//------------------------10
                this.writeObject.dataTypeCollection.Add(new CDataTypeCollection(this.real2, DataTypes.REAL));
                this.writeObject.dataTypeCollection.Add(new CDataTypeCollection(this.real3, DataTypes.REAL));//------------------------12
                this.writeObject.dataTypeCollection.Add(new CDataTypeCollection(this.real4, DataTypes.REAL));
                this.writeObject.dataTypeCollection.Add(new CDataTypeCollection(this.real5, DataTypes.REAL));//------------------------14
                this.writeObject.dataTypeCollection.Add(new CDataTypeCollection(this.real6, DataTypes.REAL));
                this.writeObject.dataTypeCollection.Add(new CDataTypeCollection(this.real7, DataTypes.REAL));//------------------------16
                this.writeObject.dataTypeCollection.Add(new CDataTypeCollection(this.real8, DataTypes.REAL));
                this.writeObject.dataTypeCollection.Add(new CDataTypeCollection(this.real9, DataTypes.REAL));//------------------------18
                this.writeObject.dataTypeCollection.Add(new CDataTypeCollection(this.real10, DataTypes.REAL));
                

                this.writeObject.SendValues();
            }
        }

        /// <summary>
        /// Returns true only for a Success reply; a PingException gives false. The Ping is disposed
        /// in finally whenever it was created.
        /// </summary>
        private bool PingHost()
        {
            bool pingable = false;
            Ping pinger = null;

            try
            {
                pinger = new Ping();
                PingReply reply = pinger.Send(plcIP);
                pingable = reply.Status == IPStatus.Success;
            }
            catch (PingException)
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

        public bool CheckReadThreadIsRunning()
        {
            // Only valid after startThreads. Before that, readThread is null.
            return readThread.IsAlive;
        }
    }
}
