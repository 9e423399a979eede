/*
 * Read-write counterpart of the board serial number node, on the same SYS:BSN mnemonic. Reads go
 * through a NodeString wrapped around this node, and the text write comes from NodeReadWrite.
 */
using System;

namespace Valberio.Equipment.SMD4Api
{
    class NodeBoardSerialNumberPrivate : NodeReadWrite<BoardSerialNumber, BoardSerialNumber>
    {
        NodeString node;

        public NodeBoardSerialNumberPrivate(ISendReceive coms) : base(coms) 
        {
            this.node = new NodeString(this);

        }

        public override string Mnemonic => "SYS:BSN";

        public override int ModbusAddress => 0;

        public override int RegisterCount => 0;

        /// <summary>
        /// An InvalidOperationException during the read is caught and an empty BoardSerialNumber
        /// returned, so an empty result may mean the read failed.
        /// </summary>
        public override BoardSerialNumber ReadTextProtocol()
        {
            try
            { 
                return new BoardSerialNumber(this.node.ReadTextProtocol());
            }
            catch (InvalidOperationException)
            {
                return new BoardSerialNumber();
            }
        }

        public override BoardSerialNumber ReadModbusProtocol()
        {
            throw new NotImplementedException();
        }

        public override void WriteModbusProtocol(BoardSerialNumber value)
        {
            throw new NotImplementedException();
        }
    }
}
