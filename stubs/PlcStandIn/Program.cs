// Stand-in: the chamber's controller (a CODESYS PLC), which can't be had here. It takes Norletro's
// write telegrams (COB-ID 2, port 1202; slot 10 is the target pressure in bar) and about every
// 100 ms sends read telegrams (COB-ID 2, port 1203) laid out as CodeSysPLCUtiliy reads them:
// 0 automatic mode, 1 fire alarm, 10 main-chamber pressure (the last target pressure), 11-19 the
// other chamber values as fixed figures. Lines on standard input switch the modes:
// "auto on", "auto off", "fire on", "fire off"; it ends when its standard input ends.
// Usage: mono PlcStandIn.exe [address to send to, default 127.0.0.1]
using System;
using System.Threading;
using CodesysNetVars;

namespace PlcStandIn
{
    class Program
    {
        static volatile bool automatic = true, fire = false;
        static volatile float pressure = 0;

        /// <summary>
        /// Slots 11-19: main-chamber temperature, CO2, humidity; front-chamber pressure,
        /// temperature, CO2, humidity; main-chamber O2; front-chamber O2.
        /// </summary>
        static readonly float[] figures = { 24.5f, 450f, 55f, 0.1f, 23.5f, 420f, 50f, 20.9f, 21f };

        static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : "127.0.0.1";
            new Thread(ReceiveTargetPressure) { IsBackground = true }.Start();
            new Thread(ReadCommands) { IsBackground = true }.Start();

            while (true)
            {
                SRCodesysNetVars telegram = new SRCodesysNetVars { IPAdress = address, CobID = 2, Port = 1203 };
                for (int i = 0; i < 10; i++)
                {
                    telegram.dataTypeCollection.Add(new CDataTypeCollection(i == 0 ? automatic : i == 1 && fire, DataTypes.BOOL));
                }
                telegram.dataTypeCollection.Add(new CDataTypeCollection(pressure, DataTypes.REAL));
                foreach (float figure in figures)
                {
                    telegram.dataTypeCollection.Add(new CDataTypeCollection(figure, DataTypes.REAL));
                }
                telegram.SendValues();
                Thread.Sleep(100);
            }
        }

        static void ReceiveTargetPressure()
        {
            SRCodesysNetVars writes = new SRCodesysNetVars { CobID = 2 };
            for (int i = 0; i < 20; i++)
            {
                writes.dataTypeCollection.Add(new CDataTypeCollection(i < 10 ? DataTypes.BOOL : DataTypes.REAL));
            }
            while (true)
            {
                pressure = (float)writes.ReadValues()[10];
            }
        }

        static void ReadCommands()
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                switch (line.Trim())
                {
                    case "auto on": automatic = true; break;
                    case "auto off": automatic = false; break;
                    case "fire on": fire = true; break;
                    case "fire off": fire = false; break;
                    default: Console.WriteLine("auto on | auto off | fire on | fire off"); break;
                }
            }
            Environment.Exit(0);
        }
    }
}
