/*
 * Read-write encoder board serial number on ENC:BSN, reading its text through a NodeString bound
 * to this node.
 */
using System;

namespace Valberio.Equipment.SMD4Api
{
    class NodeEncoderBoardSerialNumberPrivate : NodeReadWrite<BoardSerialNumber, BoardSerialNumber>
    {
        NodeString node;

        public NodeEncoderBoardSerialNumberPrivate(ISendReceive coms) : base(coms)
        {
            this.node = new NodeString(this);
        }

        public override string Mnemonic => "ENC:BSN";

        public override int ModbusAddress => throw new NotImplementedException();

        /// <summary>
        /// One register here, where the SYS:BSN nodes report zero.
        /// </summary>
        public override int RegisterCount => 1;

        /// <summary>
        /// An InvalidOperationException from the read gives an empty BoardSerialNumber rather than
        /// an exception.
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
