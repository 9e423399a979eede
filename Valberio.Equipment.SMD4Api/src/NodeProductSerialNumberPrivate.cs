/*
 * Reads and writes the product serial number through SYS:SER. A read fetches the first reply
 * argument through a NodeString helper and wraps it in a ProductSerialNumber. If that read or wrap
 * raises InvalidOperationException, the read returns an empty ProductSerialNumber instead of
 * propagating the error.
 */
using System;

namespace Valberio.Equipment.SMD4Api
{
    internal class NodeProductSerialNumberPrivate : NodeReadWrite<ProductSerialNumber, ProductSerialNumber>
    {
        private NodeString node;
        public NodeProductSerialNumberPrivate(ISendReceive coms) : base(coms)
        {
            node = new NodeString(this);
        }

        public override string Mnemonic => "SYS:SER";

        public override int ModbusAddress => 0x0;

        public override int RegisterCount => 0;

        public override ProductSerialNumber ReadTextProtocol()
        {
            // An empty reply argument list makes First() throw InvalidOperationException, so a
            // device that returns no serial number yields a default ProductSerialNumber instead of
            // an exception.
            try
            {
                return new ProductSerialNumber(node.ReadTextProtocol());
            }
            catch (InvalidOperationException)
            {
                return new ProductSerialNumber();
            }
        }

        public override ProductSerialNumber ReadModbusProtocol() => throw new NotImplementedException();

        public override void WriteModbusProtocol(ProductSerialNumber value) => throw new NotImplementedException();
    }
}
