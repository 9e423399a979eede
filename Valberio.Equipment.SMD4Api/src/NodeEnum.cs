using EasyModbus;
using System;
using System.Globalization;
using System.Linq;

namespace Valberio.Equipment.SMD4Api
{
    /// <summary>
    /// Enum codec; one register, with Direction written as a sign in text mode.
    /// </summary>
    internal class NodeEnum : NodeCommon
    {
        public NodeEnum(Node node) : base(node)
        {
        }

        public override int RegisterCount => 1;

        /// <summary>
        /// Send a command to the module. Some enums are special in that the reply is different to the enum value. Depends on the Direction that is applied to a motion
        /// </summary>
        public void WriteTextProtocol<T>(T value) where T : Enum
        {
            // If you want to call another overload you must use the dynamic resolution as follows
            dynamic d = value;
            // Binding through dynamic selects the Direction overload at run time; a static call
            // would always pick the object overload.
            WriteTextProtocolSpecific(d);
        }

        private void WriteTextProtocolSpecific(Direction value)
        {
            // Clockwise goes out as "+" and counterclockwise as "-"; any other value goes out as
            // its name.
            var s = "";
            switch (value)
            {
                case Direction.Clockwise: 
                    s = "+"; 
                    break;
                case Direction.Counterclockwise: 
                    s = "-";
                    break;
                default: 
                    s = value.ToString(); 
                    break;
            }

            Coms.SendReceiveText(Mnemonic, s);
        }


        private void WriteTextProtocolSpecific(object value)
        {
            // Enums other than Direction are sent as their integer value, for example 3 sends "3".
            Coms.SendReceiveText(Mnemonic, Convert.ToInt32(value).ToString());
        }

        /// <summary>
        /// Overload to cope with differing reply formats than NodeTextReadWrite
        /// </summary>
        public T ReadTextProtocol<T>() where T: Enum
        {
            string arg = Coms.SendReceiveText(Mnemonic).Args.First().RemoveWhitespace();
            // The reply may add a bracketed label after the number, e.g. "2(Name)" reads as 2.
            int index = arg.IndexOf('(');
            if (index >= 0) 
                arg = arg.Substring(0, index);
            // The boxing round trip through object is how the int becomes T.
            return (T)(object)Convert.ToInt32(arg, CultureInfo.InvariantCulture);
        }

        public T ReadOnlyModbusProtocol<T>()
        {
            // Input-register read; takes only the first register.
            return (T)(object)Coms.ModbusReadInputRegisters(ModbusAddress, RegisterCount).First();
        }

        public T ReadModbusProtocol<T>()
        {
            return (T)(object)Coms.ModbusReadHoldingRegisters(ModbusAddress, RegisterCount).First();
        }

        public void WriteModbusProtocol<T>(T value)
        {
            // The unboxing cast needs the enum to have int as its underlying type.
            Coms.ModbusWriteSingleRegister(ModbusAddress, (int)(object)value);
        }
    }
}
