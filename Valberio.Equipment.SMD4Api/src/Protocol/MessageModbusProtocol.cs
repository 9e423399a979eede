/*
 * Describes Modbus requests as objects. Every message holds a zero-based start address; a write
 * message adds a typed payload, and a read message adds a register count. ToString on each gives a
 * one-line description.
 */
using System.Linq;

namespace Valberio.Equipment.SMD4Api.Protocol
{
    /// <summary>
    /// Abstract base for all protocol messages
    /// </summary>
    internal abstract class Message
    {
        public abstract override string ToString();
    }

    internal abstract class ModbusProtocolMessage: Message {
        /// <summary>
        /// Zero-based starting address to read
        /// </summary>
        public int StartingAddress { get; protected set; }
    }

   
    internal class ModbusProtocolWriteMessage<T>: ModbusProtocolMessage {
        
        public T Arg { get; private set; }
        
        public ModbusProtocolWriteMessage(int startingAddress, T arg) {
            StartingAddress = startingAddress;
            this.Arg = arg;
        }

        public override string ToString() {
            // An array payload is joined element by element, so a ushort array {1, 2} prints as
            // "1,2" rather than as its type name. A null Arg throws at GetType.
            return string.Format("MODBUS packet: Write to address {0}, Payload: {1}",
                    StartingAddress, (this.Arg.GetType().IsArray)
                    ? string.Join(",", ((System.Collections.IEnumerable)Arg).Cast<object>()) : Arg.ToString()
            );
        }
    }
    

    internal class ModbusProtocolReadMessage<T>: ModbusProtocolMessage {
        /// <summary>
        /// Number of registers to read
        /// </summary>
        public int Quantity { get; private set; }
        public ModbusProtocolReadMessage(int startingAddress, int quantity) {
            StartingAddress = startingAddress;
            Quantity = quantity;
        }
        public override string ToString() {
            return string.Format("MODBUS packet: Read from address {0}, Length {1}",
                     StartingAddress, Quantity);
        }
    }
}
