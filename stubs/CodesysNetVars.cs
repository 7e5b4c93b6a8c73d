// Stub: stands in for the CODESYS network-variable library CodesysNetVars, which can't be had
// here. Only the members Norletro calls. A variable list travels as one UDP telegram in this
// stub's own layout (little-endian): the COB-ID (int), the number of values (int), then each
// value in list order, one byte for a BOOL and a 4-byte float for a REAL.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace CodesysNetVars
{
    public enum DataTypes
    {
        BOOL,
        REAL
    }

    /// <summary>
    /// One slot of a variable list: its type and, on the sending side, its value.
    /// </summary>
    public class CDataTypeCollection
    {
        public object Value;
        public DataTypes DataType;

        public CDataTypeCollection(DataTypes dataType) : this(null, dataType)
        {
        }

        public CDataTypeCollection(object value, DataTypes dataType)
        {
            this.Value = value;
            this.DataType = dataType;
        }
    }

    /// <summary>
    /// A variable list exchanged with the controller over UDP.
    /// </summary>
    public class SRCodesysNetVars
    {
        public string IPAdress;
        public int CobID;
        public int Port = 1202;
        public List<CDataTypeCollection> dataTypeCollection = new List<CDataTypeCollection>();

        /// <summary>
        /// Waits for the next telegram of this COB-ID on Port and returns its values typed by
        /// dataTypeCollection: bool for BOOL, float for REAL.
        /// </summary>
        public ArrayList ReadValues()
        {
            using (UdpClient receiver = new UdpClient(Port))
            {
                while (true)
                {
                    IPEndPoint sender = null;
                    BinaryReader telegram = new BinaryReader(new MemoryStream(receiver.Receive(ref sender)));
                    if (telegram.BaseStream.Length < 8 || telegram.ReadInt32() != CobID || telegram.ReadInt32() != dataTypeCollection.Count)
                    {
                        continue;
                    }

                    ArrayList values = new ArrayList();
                    foreach (CDataTypeCollection slot in dataTypeCollection)
                    {
                        values.Add(slot.DataType == DataTypes.BOOL ? (object)telegram.ReadBoolean() : telegram.ReadSingle());
                    }
                    return values;
                }
            }
        }

        /// <summary>
        /// Sends the values of dataTypeCollection as one telegram to IPAdress on Port.
        /// </summary>
        public void SendValues()
        {
            MemoryStream telegram = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(telegram);
            writer.Write(CobID);
            writer.Write(dataTypeCollection.Count);
            foreach (CDataTypeCollection slot in dataTypeCollection)
            {
                if (slot.DataType == DataTypes.BOOL)
                {
                    writer.Write(Convert.ToBoolean(slot.Value));
                }
                else
                {
                    writer.Write(Convert.ToSingle(slot.Value));
                }
            }

            using (UdpClient sender = new UdpClient())
            {
                sender.Send(telegram.ToArray(), (int)telegram.Length, IPAdress, Port);
            }
        }
    }
}
