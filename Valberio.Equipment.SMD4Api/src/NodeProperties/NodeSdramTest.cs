/*
 * Runs the device memory test over the text protocol and parses the reply into an SdramTestResult.
 * The serial receive timeout is extended for this one exchange and set back afterwards.
 */
using Valberio.Equipment.SMD4Api.Protocol;
using System;

namespace Valberio.Equipment.SMD4Api.NodeProperties
{
    internal class NodeSdramTest : NodeReadOnly<SdramTestResult>
    {
        public override string Mnemonic
        {
            get
            {
                return "XDBG:SDRAMTEST";
            }
        }

        public override int ModbusAddress => throw new NotImplementedException();

        public override int RegisterCount => throw new NotImplementedException();

        public NodeSdramTest(ISendReceive coms) : base(coms)
        {
        }

        public override SdramTestResult ReadModbusProtocol() => throw new NotImplementedException();

        public override SdramTestResult ReadTextProtocol()
        {
            Coms.ExtendSerialRxTimeout = true;
            TextProtocolReply reply;
            try
            {
                reply = Coms.SendReceiveText(Mnemonic);
            }
            finally
            {
                // Reset even when the send throws.
                Coms.ExtendSerialRxTimeout = false;
            }

            // The first value is true only when Args[0] parses as the decimal integer 0. Args[1]
            // and Args[2] are read as hexadecimal, so "1F" becomes 31. A reply with fewer than
            // three arguments throws IndexOutOfRangeException.
            return new SdramTestResult(
                  Convert.ToInt32(reply.Args[0]) == 0,
                  Convert.ToUInt32(reply.Args[1], 16),
                  Convert.ToUInt32(reply.Args[2], 16));
        }
    }
}
