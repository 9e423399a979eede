/*
 * Reads the board serial number over the text protocol with the SYS:BSN mnemonic, delegating the
 * string read to a NodeString wrapped around this node.
 */
using System;

namespace Valberio.Equipment.SMD4Api
{
    class NodeBoardSerialNumber : NodeReadOnly<BoardSerialNumber>
    {
        NodeString node;

        public NodeBoardSerialNumber(ISendReceive coms) : base(coms) 
        {
            this.node = new NodeString(this);
        }

        public override string Mnemonic => "SYS:BSN";

        public override int ModbusAddress => 0;

        public override int RegisterCount => 0;

        /// <summary>
        /// An InvalidOperationException from the string read yields an empty BoardSerialNumber
        /// instead of propagating; other exceptions still propagate.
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
    }
}
